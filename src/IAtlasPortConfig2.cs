/*
 * Extends the port configuration interface with per-port settings for CTS/RTS flow control, mobile
 * detection, trace category and shutdown option. It also adds a call that takes a port id and
 * sends a stream close log. Each setting is a get_/set_ method pair keyed by the port id.
 */
namespace AtlasServerLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A COM interface declared in .NET does not inherit its base's vtable layout. Every
    /// IAtlasPortConfig member is therefore redeclared here with new, in the same order, to fill
    /// the first slots. Adding, removing or reordering any of them shifts the later members onto
    /// the wrong native methods.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("2E49BF64-B006-4CF8-AC8A-A3C407D61D56")]
    public interface IAtlasPortConfig2 : IAtlasPortConfig
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new short Add([In, MarshalAs(UnmanagedType.BStr)] string bstrPortName, [In, MarshalAs(UnmanagedType.BStr)] string bstrLabel, [In] int PortRate);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new short GetPortIds([MarshalAs(UnmanagedType.Interface)] out IEnumAtlasHandles ppHandles);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void GetPortNames([In, ComAliasName("AtlasServerLib.enPortStateType")] enPortStateType __MIDL_0015, [MarshalAs(UnmanagedType.Interface)] out IEnumAtlasNames ppPortNames);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        new string GetPortClassName([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        new string GetPortLabel([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        new string GetPortName([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new int GetPortRate([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new short GetPortIdByPortName([In, MarshalAs(UnmanagedType.BStr)] string bstrName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Remove(short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Enable(short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Disable(short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetPortRate([In] short PortId, [In] int PortRate);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetPortLabel([In] short PortId, [In, MarshalAs(UnmanagedType.BStr)] string Label);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void StartPort([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void StopPort([In] short PortId);

        /// <summary>
        /// Each setting takes a port id, which a C# property cannot, so it is declared as get_ and
        /// set_ methods marked SpecialName. The getter precedes its setter because each pair
        /// occupies two adjacent vtable slots in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        int get_CTSRTSFlowControl([In] short PortId);
        /// <summary>
        /// pEnable is a plain int, so the value is passed exactly as given with no bool conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_CTSRTSFlowControl([In] short PortId, [In] int pEnable);
        /// <summary>
        /// mobileDetect and portShutdown are enums passed by value as their underlying integer;
        /// ComAliasName only records the type library alias and does not change marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName] [return: ComAliasName("AtlasServerLib.mobileDetect")]
        mobileDetect get_MobileDetection([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_MobileDetection([In] short PortId, [In, ComAliasName("AtlasServerLib.mobileDetect")] mobileDetect pMode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        int get_TraceCategory([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_TraceCategory([In] short PortId, [In] int pTrace);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName] [return: ComAliasName("AtlasServerLib.portShutdown")]
        portShutdown get_PortShutdownOption([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_PortShutdownOption([In] short PortId, [In, ComAliasName("AtlasServerLib.portShutdown")] portShutdown pOption);
        /// <summary>
        /// Declared last, so it holds the final slot; new members belong after it to keep existing
        /// slots in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendStreamCloseLog([In] short PortId);
    }
}
