/*
 * Declares a COM interface that manages a set of ports addressed by short ids. Add takes a port
 * name, label and rate and returns a short. The Get methods look ports up by id or name, and the
 * remaining methods change, enable, disable, start, stop or remove a port given its id. Lists of
 * ids and names come back as interface pointers that the runtime wraps.
 */
namespace AtlasServerLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("73E70487-EED3-11D3-A096-00805F9B0C38"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAtlasPortConfig
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short Add([In, MarshalAs(UnmanagedType.BStr)] string bstrPortName, [In, MarshalAs(UnmanagedType.BStr)] string bstrLabel, [In] int PortRate);
        /// <summary>
        /// ppHandles is an out interface pointer that the runtime wraps; the short return value is
        /// a separate result alongside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetPortIds([MarshalAs(UnmanagedType.Interface)] out IEnumAtlasHandles ppHandles);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetPortNames([In, ComAliasName("AtlasServerLib.enPortStateType")] enPortStateType __MIDL_0015, [MarshalAs(UnmanagedType.Interface)] out IEnumAtlasNames ppPortNames);
        /// <summary>
        /// Returned BSTRs are copied into managed strings and the native strings are freed by the
        /// runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetPortClassName([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetPortLabel([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetPortName([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetPortRate([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetPortIdByPortName([In, MarshalAs(UnmanagedType.BStr)] string bstrName);
        /// <summary>
        /// Remove, Enable and Disable lack [In] on PortId, which makes no difference because a
        /// short passed by value is only marshaled inward.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove(short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Enable(short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Disable(short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPortRate([In] short PortId, [In] int PortRate);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPortLabel([In] short PortId, [In, MarshalAs(UnmanagedType.BStr)] string Label);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartPort([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StopPort([In] short PortId);
    }
}
