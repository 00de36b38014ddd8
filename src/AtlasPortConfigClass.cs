/*
 * Declares the managed view of a port configuration COM component, reached through the
 * AtlasPortConfig interface, whose CoClass binding makes new AtlasPortConfig() create an
 * AtlasPortConfigClass object. Ports are addressed by a short PortId, and GetPortIdByPortName
 * turns a name into that id. The class implements IAtlasPortConfig2 with public virtual members
 * and IAtlasPortConfig3 with explicit members of the same signatures, so the reference type a
 * caller holds decides which COM interface serves the call. Every member is an extern InternalCall
 * stub with no managed body, forwarded by the runtime to the COM object.
 */
namespace AtlasServerLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// CoClass lets callers write new AtlasPortConfig(); this Guid identifies the interface, not
    /// the class.
    /// </summary>
    [CoClass(typeof(AtlasPortConfigClass))]
    [Guid("2E49BF64-B006-4CF8-AC8A-A3C407D61D56")]
    [ComImport]
    public interface AtlasPortConfig : IAtlasPortConfig2
    {
    }

    /// <summary>
    /// The Guid is the class identifier used to create the COM object, and ClassInterfaceType.None
    /// means members are reached only through the implemented interfaces.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("73E70499-EED3-11D3-A096-00805F9B0C38")]
    [ComImport]
    public class AtlasPortConfigClass : IAtlasPortConfig2, AtlasPortConfig, IAtlasPortConfig3, IThreadDebug
    {
        /// <summary>
        /// These public virtual members serve IAtlasPortConfig2 and AtlasPortConfig; identically
        /// named calls made through IAtlasPortConfig3 go to the explicit members further down
        /// instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short Add([In, MarshalAs(UnmanagedType.BStr)] string bstrPortName, [In, MarshalAs(UnmanagedType.BStr)] string bstrLabel, [In] int PortRate);
        /// <summary>
        /// The handle enumerator comes back as an out interface pointer wrapped by the runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short GetPortIds([MarshalAs(UnmanagedType.Interface)] out IEnumAtlasHandles ppHandles);
        /// <summary>
        /// The parameter name __MIDL_0015 is used as it stands; the enPortStateType value is passed
        /// by value alongside the out enumerator of names.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPortNames([In, ComAliasName("AtlasServerLib.enPortStateType")] enPortStateType __MIDL_0015, [MarshalAs(UnmanagedType.Interface)] out IEnumAtlasNames ppPortNames);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPortClassName([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPortLabel([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPortName([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetPortRate([In] short PortId);
        /// <summary>
        /// Takes a BSTR name and returns the short PortId that the other members take.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short GetPortIdByPortName([In, MarshalAs(UnmanagedType.BStr)] string bstrName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove(short PortId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Enable(short PortId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Disable(short PortId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPortRate([In] short PortId, [In] int PortRate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPortLabel([In] short PortId, [In, MarshalAs(UnmanagedType.BStr)] string Label);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartPort([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StopPort([In] short PortId);
        /// <summary>
        /// Explicit IAtlasPortConfig3 implementations are reachable only through an
        /// IAtlasPortConfig3 reference and are dispatched on that interface, separately from the
        /// public members with the same signatures.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern short IAtlasPortConfig3.Add([In, MarshalAs(UnmanagedType.BStr)] string bstrPortName, [In, MarshalAs(UnmanagedType.BStr)] string bstrLabel, [In] int PortRate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern short IAtlasPortConfig3.GetPortIds([MarshalAs(UnmanagedType.Interface)] out IEnumAtlasHandles ppHandles);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAtlasPortConfig3.GetPortNames([In, ComAliasName("AtlasServerLib.enPortStateType")] enPortStateType __MIDL_0015, [MarshalAs(UnmanagedType.Interface)] out IEnumAtlasNames ppPortNames);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string IAtlasPortConfig3.GetPortClassName([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string IAtlasPortConfig3.GetPortLabel([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string IAtlasPortConfig3.GetPortName([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern int IAtlasPortConfig3.GetPortRate([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern short IAtlasPortConfig3.GetPortIdByPortName([In, MarshalAs(UnmanagedType.BStr)] string bstrName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAtlasPortConfig3.Remove(short PortId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAtlasPortConfig3.Enable(short PortId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAtlasPortConfig3.Disable(short PortId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAtlasPortConfig3.SetPortRate([In] short PortId, [In] int PortRate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAtlasPortConfig3.SetPortLabel([In] short PortId, [In, MarshalAs(UnmanagedType.BStr)] string Label);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAtlasPortConfig3.StartPort([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAtlasPortConfig3.StopPort([In] short PortId);
        /// <summary>
        /// Count and the indexer exist only as explicit IAtlasPortConfig3 members, so a caller
        /// needs an IAtlasPortConfig3 reference to read them.
        /// </summary>
        extern short IAtlasPortConfig3.Count { [MethodImpl(MethodImplOptions.InternalCall)]get; }
        /// <summary>
        /// Indexing by a short PortId returns an enPortConfigStatus value; there is no setter.
        /// </summary>
        [ComAliasName("AtlasServerLib.enPortConfigStatus")]
        extern enPortConfigStatus IAtlasPortConfig3.this[[In] short PortId] { [MethodImpl(MethodImplOptions.InternalCall)][return: ComAliasName("AtlasServerLib.enPortConfigStatus")]get; }
        /// <summary>
        /// SendStreamCloseLog is declared twice: here for IAtlasPortConfig3 and publicly further
        /// down for the class's other interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAtlasPortConfig3.SendStreamCloseLog([In] short PortId);
        /// <summary>
        /// SpecialName get_/set_ pairs stand for COM properties that take a PortId argument, which
        /// C# cannot declare as named properties, so callers invoke them as ordinary methods, for
        /// example get_CTSRTSFlowControl(id).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_CTSRTSFlowControl([In] short PortId);
        /// <summary>
        /// The flag travels as an int rather than a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_CTSRTSFlowControl([In] short PortId, [In] int pEnable);
        /// <summary>
        /// Reads the per-port mobileDetect mode, with set_MobileDetection as its write side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: ComAliasName("AtlasServerLib.mobileDetect")]
        public virtual extern mobileDetect get_MobileDetection([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_MobileDetection([In] short PortId, [In, ComAliasName("AtlasServerLib.mobileDetect")] mobileDetect pMode);
        /// <summary>
        /// The trace category is a plain int per port.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_TraceCategory([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_TraceCategory([In] short PortId, [In] int pTrace);
        /// <summary>
        /// Per-port portShutdown option, read and written through this pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: ComAliasName("AtlasServerLib.portShutdown")]
        public virtual extern portShutdown get_PortShutdownOption([In] short PortId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_PortShutdownOption([In] short PortId, [In, ComAliasName("AtlasServerLib.portShutdown")] portShutdown pOption);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SendStreamCloseLog([In] short PortId);
        /// <summary>
        /// Both the address and the port are passed as BSTR strings, not numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartServer([In, MarshalAs(UnmanagedType.BStr)] string serverIp, [In, MarshalAs(UnmanagedType.BStr)] string ServerPort);
        /// <summary>
        /// The snapshot arrives as a raw IUnknown, so the runtime hands back a generic COM object
        /// that the caller casts to whatever interface it expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetThreadSnapshot([MarshalAs(UnmanagedType.IUnknown)] out object pUnkSnapshot);
    }

   
}
