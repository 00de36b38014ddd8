/*
 * Declares the managed COM interop interfaces through which .NET code calls the AtlasServerLib
 * server: port configuration, resource lookup, security, the server and its factory, its events,
 * and an internal control interface. Every method is a runtime-implemented stub, so a call passes
 * straight to the COM object. Strings cross as BSTRs, enums as their integer values, and returned
 * objects as interface references. Members return further interfaces, so callers move from the
 * server to its resources and on to a port configuration. Ports and objects are addressed by short
 * keys and a uint Esn, which IAtlasResources converts between.
 */
namespace AtlasServerLib
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// Dual COM interface, so it can be called through its vtable or late-bound through IDispatch.
    /// No method here sets PreserveSig, so a failing HRESULT from the server is thrown as an
    /// exception, and each declared return type is the method's retval rather than the HRESULT.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("09CA94BD-042F-4C08-887B-5CC09BB08BCF")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IAtlasPortConfig3 : IAtlasPortConfig2
    {
        
        /// <summary>
        /// Name and label go over as BSTRs and PortRate as a 32-bit int. The returned short is the
        /// server's retval and not a success code, because failures arrive as exceptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short Add([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrPortName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrLabel, [InAttribute()] int PortRate);
        
        /// <summary>
        /// The short comes back as the retval, while the enumerator comes back through the out
        /// parameter as a COM interface reference wrapped by the runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetPortIds([MarshalAs(UnmanagedType.Interface)] out IEnumAtlasHandles ppHandles);
        
        /// <summary>
        /// The port-state enum crosses as its underlying integer. ComAliasName only records the
        /// type-library alias and does not change marshalling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetPortNames([InAttribute()] [ComAliasName("AtlasServerLib.enPortStateType")] enPortStateType __MIDL_0015, [MarshalAs(UnmanagedType.Interface)] out IEnumAtlasNames ppPortNames);
        
        /// <summary>
        /// These string getters take a PortId and return a BSTR, which the marshaller converts to a
        /// managed string and then frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPortClassName([InAttribute()] short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPortLabel([InAttribute()] short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPortName([InAttribute()] short PortId);
        
        /// <summary>
        /// The rate is a 32-bit int, the same type that Add and SetPortRate accept.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetPortRate([InAttribute()] short PortId);
        
        /// <summary>
        /// This is the only lookup here keyed by a name string instead of a PortId; it returns a
        /// short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetPortIdByPortName([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrName);
        
        /// <summary>
        /// A short passed by value is an in-parameter whether or not InAttribute is present, so
        /// Remove, Enable and Disable marshal the same way as the attributed methods. Their void
        /// signatures report nothing, so any failure shows up only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove(short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Enable(short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Disable(short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPortRate([InAttribute()] short PortId, [InAttribute()] int PortRate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPortLabel([InAttribute()] short PortId, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Label);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartPort([InAttribute()] short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StopPort([InAttribute()] short PortId);
        
        /// <summary>
        /// Read-only COM property. The DispId lets late-bound callers reach the same member by
        /// number.
        /// </summary>
        [DispIdAttribute(1610678287)]
        short Count {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Parameterized COM property exposed to C# as an indexer, so callers read it as
        /// config[portId]. IndexerName gives the compiled property the name status, and there is no
        /// setter.
        /// </summary>
        [IndexerName("status")]
        [DispIdAttribute(1610678288)]
        [ComAliasName("AtlasServerLib.enPortConfigStatus")]
        enPortConfigStatus this[[InAttribute()] short PortId] { 
            [return: ComAliasName("AtlasServerLib.enPortConfigStatus")]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// CTSRTSFlowControl is a parameterized property with both get and set, which C# cannot
        /// declare as a property. Its accessors therefore appear as SpecialName methods that
        /// callers invoke directly. For example, set_CTSRTSFlowControl(3, 1) writes the int 1 for
        /// PortId 3, and get_CTSRTSFlowControl(3) reads it back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        int get_CTSRTSFlowControl([InAttribute()] short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        void set_CTSRTSFlowControl([InAttribute()] short PortId, [InAttribute()] int pEnable);
        
        /// <summary>
        /// This uses the same get_/set_ pairing, with the mobileDetect enum crossing as its integer
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        [return: ComAliasName("AtlasServerLib.mobileDetect")]
        mobileDetect get_MobileDetection([InAttribute()] short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        void set_MobileDetection([InAttribute()] short PortId, [InAttribute()] [ComAliasName("AtlasServerLib.mobileDetect")] mobileDetect pMode);
        
        /// <summary>
        /// TraceCategory follows the same pattern, keyed by PortId and carried as a plain 32-bit
        /// int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        int get_TraceCategory([InAttribute()] short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        void set_TraceCategory([InAttribute()] short PortId, [InAttribute()] int pTrace);
        
        /// <summary>
        /// This get_/set_ pair carries a portShutdown enum value for one PortId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        [return: ComAliasName("AtlasServerLib.portShutdown")]
        portShutdown get_PortShutdownOption([InAttribute()] short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        void set_PortShutdownOption([InAttribute()] short PortId, [InAttribute()] [ComAliasName("AtlasServerLib.portShutdown")] portShutdown pOption);
        
        /// <summary>
        /// A void call keyed by PortId; as elsewhere, any failure surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendStreamCloseLog([InAttribute()] short PortId);
        
        /// <summary>
        /// Both the address and the port are BSTR strings. A numeric port is therefore passed as
        /// text, such as "5000", not as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartServer([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string serverIp, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string ServerPort);
    }
    
    /// <summary>
    /// Lookup interface over the server's objects. Objects are reached by the hd values taken by
    /// GetPhone, GetPort and GetComponent, by ObjectId, by PortId, and by a uint Esn. For example,
    /// GetPortIdFromEsn followed by GetPortByPortId reaches a port from an Esn.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("73E70483-EED3-11D3-A096-00805F9B0C38")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IAtlasResources
    {
        
        /// <summary>
        /// The category enum crosses as its integer value, and the count comes back as a short
        /// retval.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetCategoryCount([InAttribute()] [ComAliasName("AtlasServerLib.enComponentCat")] enComponentCat Cat);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetActivePhoneCount();
        
        /// <summary>
        /// GetPhones and GetPorts each return a short retval and pass an enumerator back through
        /// the out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetPhones([MarshalAs(UnmanagedType.Interface)] out IEnumAtlasPhones ppPhones);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetPorts([MarshalAs(UnmanagedType.Interface)] out IEnumAtlasPorts ppPorts);
        
        /// <summary>
        /// GetComponents and GetHandles take a category value and pass their enumerators back
        /// through the out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetComponents([InAttribute()] [ComAliasName("AtlasServerLib.enComponentCat")] enComponentCat type, [MarshalAs(UnmanagedType.Interface)] out IEnumAtlasComponents ppComp);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetHandles([InAttribute()] [ComAliasName("AtlasServerLib.enComponentCat")] enComponentCat type, [MarshalAs(UnmanagedType.Interface)] out IEnumAtlasHandles ppHandles);
        
        /// <summary>
        /// Each of these three getters takes an hd and returns an interface reference wrapped by
        /// the runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAtlasPhone GetPhone([InAttribute()] short hd);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAtlasPort GetPort([InAttribute()] short hd);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAtlasComponent GetComponent([InAttribute()] short hd);
        
        /// <summary>
        /// A cast from the returned object to IAtlasPortConfig3 triggers a QueryInterface. That
        /// cast throws InvalidCastException if the object does not support the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAtlasPortConfig GetIAtlasPortConfig();
        
        /// <summary>
        /// These converters map a PortId to a short for its phone or port entry. GetPortId maps an
        /// ObjectId back to a PortId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetPhoneHandleByPortId([InAttribute()] short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetPortHandleByPortId([InAttribute()] short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetPortId([InAttribute()] short ObjectId);
        
        /// <summary>
        /// The Guid return is marshalled by value as a 16-byte GUID structure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        System.Guid GetClassId([InAttribute()] short ObjectId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetClassName([InAttribute()] short ObjectId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: ComAliasName("AtlasServerLib.enComponentCat")]
        enComponentCat GetCategory([InAttribute()] short ObjectId);
        
        /// <summary>
        /// Esn is an unsigned 32-bit value, and GetPortIdFromEsn accepts the same type back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint GetEsnByPortId([InAttribute()] short PortId);
        
        /// <summary>
        /// Like GetPhone and GetPort, but keyed by PortId instead of by hd.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAtlasPhone GetPhoneByPortId([InAttribute()] short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAtlasPort GetPortByPortId([InAttribute()] short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetPortIdFromEsn([InAttribute()] uint Esn);
        
        /// <summary>
        /// bCallStop is an optional C# parameter defaulting to 0. The default is compiled into each
        /// call site, so Remove(id) sends 0 for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([InAttribute()] short ObjectId, [InAttribute()] short bCallStop = 0);
    }
    
    /// <summary>
    /// Extends IAtlasResources by a single method. COM interop does not place a base interface's
    /// slots in a derived interface's vtable, so each base member is redeclared with new, in the
    /// original order, ahead of GetIAtlasMobileIdent. Dropping or reordering any of them shifts the
    /// vtable, and calls would land on the wrong native method.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("FADB0DD8-D66D-4125-9415-A0A0D2F03F99")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IAtlasResources2 : IAtlasResources
    {
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new short GetCategoryCount([InAttribute()] [ComAliasName("AtlasServerLib.enComponentCat")] enComponentCat Cat);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new short GetActivePhoneCount();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new short GetPhones([MarshalAs(UnmanagedType.Interface)] out IEnumAtlasPhones ppPhones);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new short GetPorts([MarshalAs(UnmanagedType.Interface)] out IEnumAtlasPorts ppPorts);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new short GetComponents([InAttribute()] [ComAliasName("AtlasServerLib.enComponentCat")] enComponentCat type, [MarshalAs(UnmanagedType.Interface)] out IEnumAtlasComponents ppComp);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new short GetHandles([InAttribute()] [ComAliasName("AtlasServerLib.enComponentCat")] enComponentCat type, [MarshalAs(UnmanagedType.Interface)] out IEnumAtlasHandles ppHandles);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IAtlasPhone GetPhone([InAttribute()] short hd);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IAtlasPort GetPort([InAttribute()] short hd);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IAtlasComponent GetComponent([InAttribute()] short hd);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IAtlasPortConfig GetIAtlasPortConfig();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new short GetPhoneHandleByPortId([InAttribute()] short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new short GetPortHandleByPortId([InAttribute()] short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new short GetPortId([InAttribute()] short ObjectId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new System.Guid GetClassId([InAttribute()] short ObjectId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetClassName([InAttribute()] short ObjectId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: ComAliasName("AtlasServerLib.enComponentCat")]
        new enComponentCat GetCategory([InAttribute()] short ObjectId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new uint GetEsnByPortId([InAttribute()] short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IAtlasPhone GetPhoneByPortId([InAttribute()] short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IAtlasPort GetPortByPortId([InAttribute()] short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new short GetPortIdFromEsn([InAttribute()] uint Esn);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Remove([InAttribute()] short ObjectId, [InAttribute()] short bCallStop = 0);
        
        /// <summary>
        /// The one member that is not inherited, placed in the slot after the redeclared base
        /// members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AtlasMobileIdent GetIAtlasMobileIdent();
    }
    
    [ComImportAttribute()]
    [GuidAttribute("73E7048C-EED3-11D3-A096-00805F9B0C38")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IAtlasSecurity
    {
        
        /// <summary>
        /// The caller allocates the array, and Out with LPArray hands it to the native side to
        /// fill. SizeConst sets 256 elements as the marshalled length. For a byte array the
        /// marshaller can pin the managed buffer so the native side writes into it directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AuthorizedModels([Out()] [MarshalAs(UnmanagedType.LPArray, SizeConst=256)] byte[] modelArray);
    }
    
    /// <summary>
    /// The main server interface. It covers client registration, creating and removing components
    /// by class name and PortId, shutdown and text messages, and handing out the resources and
    /// security interfaces.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("73E7048D-EED3-11D3-A096-00805F9B0C38")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IAtlasServer
    {
        
        /// <summary>
        /// nMillSeconds is optional and defaults to 0, compiled in at the call site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void WaitForServerRunning([InAttribute()] int nMillSeconds = 0);
        
        /// <summary>
        /// Takes the client's name, machine name and process id, plus an int flag. The short it
        /// returns matches the type of the ClientInstanceId that ClientUnregister takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short ClientRegister([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string ClientName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string MachineName, [InAttribute()] int ProcessId, [InAttribute()] int bShowOnClientListView);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClientUnregister([InAttribute()] short ClientInstanceId);
        
        /// <summary>
        /// Returns the new component's interface, and through the out parameter its
        /// ActiveObjectListId. ComponentRemove takes a short ObjectId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAtlasComponent ComponentCreate([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string ClassName, [InAttribute()] short PortId, out short ActiveObjectListId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ComponentRemove([InAttribute()] short ObjectId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RequestServerShutdown();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendTextMessage([MarshalAs(UnmanagedType.BStr)] string Message);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AtlasResources GetIAtlasResources();
        
        /// <summary>
        /// SpecialName accessor for a parameterized Phone property. The result is marshalled as
        /// IDispatch and typed as object, so callers either cast it to a known interface, which
        /// triggers a QueryInterface, or use it late-bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Phone([InAttribute()] short PortId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AtlasSecurity GetIAtlasSecurity();
    }
    
    /// <summary>
    /// Component lifecycle in three calls. CreateComponent returns the component and passes back
    /// pObjectId, and GetComponent and RemoveComponent take a short ObjectId. The shape matches
    /// IAtlasServer's ComponentCreate and ComponentRemove.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("73E70482-EED3-11D3-A096-00805F9B0C38")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IAtlasServerFactory
    {
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAtlasComponent CreateComponent([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string ClassName, [InAttribute()] short PortId, out short pObjectId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAtlasComponent GetComponent([InAttribute()] short ObjectId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveComponent([InAttribute()] short ObjectId);
    }
    
    /// <summary>
    /// Source interface: the server calls these methods on a connected sink. Managed code
    /// subscribes through IAtlasServerEvents_Event rather than calling this interface.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("73E70490-EED3-11D3-A096-00805F9B0C38")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IAtlasServerEvents
    {
        
        /// <summary>
        /// pVal gives the event kind, and PortId and Data arrive as plain shorts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ServerEvent([ComAliasName("AtlasServerLib.enServerEvent")] enServerEvent pVal, short PortId, short Data);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void TextMessage([MarshalAs(UnmanagedType.BStr)] string Message);
    }
    
    /// <summary>
    /// Both delegates mirror the parameter lists of the source methods exactly, so each argument
    /// can be forwarded unchanged. ComVisible(false) keeps them out of any exported type library.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void IAtlasServerEvents_ServerEventEventHandler([ComAliasName("AtlasServerLib.enServerEvent")] enServerEvent pVal, short PortId, short Data);
    
    [ComVisibleAttribute(false)]
    public delegate void IAtlasServerEvents_TextMessageEventHandler([MarshalAs(UnmanagedType.BStr)] string Message);
    
    /// <summary>
    /// The managed face of the server's events. The runtime builds the provider named here, passing
    /// it the server object, and calls that provider's event accessors.
    /// </summary>
    [ComEventInterfaceAttribute(typeof(IAtlasServerEvents), typeof(IAtlasServerEvents_EventProvider))]
    [ComVisibleAttribute(false)]
    public interface IAtlasServerEvents_Event
    {
        
        /// <summary>
        /// Handlers use the delegate types declared above, one event per source method.
        /// </summary>
        event IAtlasServerEvents_ServerEventEventHandler ServerEvent;
        
        event IAtlasServerEvents_TextMessageEventHandler TextMessage;
    }
    
    /// <summary>
    /// Internal control interface: configuration load and save, event requests, thread start,
    /// timers, and a per-port authorization query.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("73E7048F-EED3-11D3-A096-00805F9B0C38")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IAtlasServerInternal
    {
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConfigurationLoad();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConfigurationSave();
        
        /// <summary>
        /// Takes the same three values, an enServerEvent, a PortId and a Data short, that
        /// IAtlasServerEvents.ServerEvent delivers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RequestEvent([InAttribute()] [ComAliasName("AtlasServerLib.enServerEvent")] enServerEvent Event, [InAttribute()] short PortId, [InAttribute()] short Data);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ThreadStart([InAttribute()] short ComponentInstanceId, [InAttribute()] short ThreadIndex);
        
        /// <summary>
        /// TimerStop takes the same TimerIndex and component arguments as TimerStart, minus the
        /// interval in milliseconds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void TimerStart([InAttribute()] short TimerIndex, [InAttribute()] int IntervalMilliseconds, [InAttribute()] [MarshalAs(UnmanagedType.Interface)] IAtlasComponent pComp);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void TimerStop([InAttribute()] short TimerIndex, [InAttribute()] [MarshalAs(UnmanagedType.Interface)] IAtlasComponent pComp);
        
        /// <summary>
        /// Returns a 32-bit int rather than a bool. Nothing here limits the result to 0 or 1, so
        /// callers compare it with zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int IsPhoneAuthorized([InAttribute()] short PortId);
    }
}
