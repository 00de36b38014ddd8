/*
 * Declares .NET views of COM interfaces and creatable COM classes so managed code can call into
 * the Atlas server library. Each [ComImport] interface carries the IID the runtime uses with
 * QueryInterface. Each [ComImport] class carries the CLSID the runtime uses when it is created
 * with new. Every extern member has no managed body: the runtime forwards the call to the native
 * object through the matching COM interface and converts BSTRs, interface pointers, enums and
 * arrays as the MarshalAs attributes say.
 */
namespace AtlasServerLib
{
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

	/// <summary>
	/// Because of [CoClass], writing new AtlasResources() in C# creates an AtlasResourcesClass and
	/// hands it back typed as this interface; the interface declares nothing itself and takes all
	/// its members from IAtlasResources.
	/// </summary>
	[CoClass(typeof(AtlasResourcesClass))]
	[Guid("73E70483-EED3-11D3-A096-00805F9B0C38")]
	[ComImport]
	public interface AtlasResources : IAtlasResources
	{
	}
	
	/// <summary>
	/// On a [ComImport] class, each call goes to the native object through the interface the member
	/// implements, so the explicit IAtlasResources2 members further down are reached only through
	/// an IAtlasResources2 reference, never through these public members.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("73E70493-EED3-11D3-A096-00805F9B0C38")]
	[ComImport]
	
	public class AtlasResourcesClass : IAtlasResources, AtlasResources, IAtlasResources2
	{
		/// <summary>
		/// ComAliasName only records the type-library name of the parameter's type; the
		/// enComponentCat value is passed as a plain enum and the attribute does not change how it
		/// is marshaled.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern short GetCategoryCount([In][ComAliasName("AtlasServerLib.enComponentCat")] enComponentCat Cat);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern short GetActivePhoneCount();
		/// <summary>
		/// The enumerator comes back through the out parameter as a runtime-wrapped COM object,
		/// separate from the short that the method returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern short GetPhones([MarshalAs(UnmanagedType.Interface)]out IEnumAtlasPhones ppPhones);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern short GetPorts([MarshalAs(UnmanagedType.Interface)]out IEnumAtlasPorts ppPorts);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern short GetComponents([In][ComAliasName("AtlasServerLib.enComponentCat")] enComponentCat type, [MarshalAs(UnmanagedType.Interface)]out IEnumAtlasComponents ppComp);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern short GetHandles([In][ComAliasName("AtlasServerLib.enComponentCat")] enComponentCat type, [MarshalAs(UnmanagedType.Interface)]out IEnumAtlasHandles ppHandles);
		/// <summary>
		/// A native null interface pointer comes back as null here, so check the result before
		/// calling through it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAtlasPhone GetPhone([In] short hd);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAtlasPort GetPort([In] short hd);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAtlasComponent GetComponent([In] short hd);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAtlasPortConfig GetIAtlasPortConfig();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern short GetPhoneHandleByPortId([In] short PortId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern short GetPortHandleByPortId([In] short PortId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern short GetPortId([In] short ObjectId);
		/// <summary>
		/// The Guid is returned by value as a struct, so no native memory is left for the caller to
		/// free.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern Guid GetClassId([In] short ObjectId);
		/// <summary>
		/// The runtime copies the returned BSTR into a managed string and frees the native BSTR, so
		/// the caller owns nothing native afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetClassName([In] short ObjectId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: ComAliasName("AtlasServerLib.enComponentCat")]
		public virtual extern enComponentCat GetCategory([In] short ObjectId);
		/// <summary>
		/// Returns a uint, the same type that GetPortIdFromEsn takes as input.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint GetEsnByPortId([In] short PortId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAtlasPhone GetPhoneByPortId([In] short PortId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAtlasPort GetPortByPortId([In] short PortId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern short GetPortIdFromEsn([In] uint Esn);
		/// <summary>
		/// bCallStop is optional and defaults to 0; a C# call that leaves it out still passes 0 to
		/// the native method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Remove([In] short ObjectId, [In] short bCallStop = 0);
		/// <summary>
		/// Explicit implementations: these run only when the object is held as IAtlasResources2,
		/// and they use that interface's layout rather than the public members above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern short IAtlasResources2.GetCategoryCount([In][ComAliasName("AtlasServerLib.enComponentCat")] enComponentCat Cat);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern short IAtlasResources2.GetActivePhoneCount();
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern short IAtlasResources2.GetPhones([MarshalAs(UnmanagedType.Interface)]out IEnumAtlasPhones ppPhones);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern short IAtlasResources2.GetPorts([MarshalAs(UnmanagedType.Interface)]out IEnumAtlasPorts ppPorts);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern short IAtlasResources2.GetComponents([In][ComAliasName("AtlasServerLib.enComponentCat")] enComponentCat type, [MarshalAs(UnmanagedType.Interface)]out IEnumAtlasComponents ppComp);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern short IAtlasResources2.GetHandles([In][ComAliasName("AtlasServerLib.enComponentCat")] enComponentCat type, [MarshalAs(UnmanagedType.Interface)]out IEnumAtlasHandles ppHandles);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern IAtlasPhone IAtlasResources2.GetPhone([In] short hd);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern IAtlasPort IAtlasResources2.GetPort([In] short hd);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern IAtlasComponent IAtlasResources2.GetComponent([In] short hd);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern IAtlasPortConfig IAtlasResources2.GetIAtlasPortConfig();
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern short IAtlasResources2.GetPhoneHandleByPortId([In] short PortId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern short IAtlasResources2.GetPortHandleByPortId([In] short PortId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern short IAtlasResources2.GetPortId([In] short ObjectId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern Guid IAtlasResources2.GetClassId([In] short ObjectId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		extern string IAtlasResources2.GetClassName([In] short ObjectId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: ComAliasName("AtlasServerLib.enComponentCat")]
		extern enComponentCat IAtlasResources2.GetCategory([In] short ObjectId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern uint IAtlasResources2.GetEsnByPortId([In] short PortId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern IAtlasPhone IAtlasResources2.GetPhoneByPortId([In] short PortId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern IAtlasPort IAtlasResources2.GetPortByPortId([In] short PortId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern short IAtlasResources2.GetPortIdFromEsn([In] uint Esn);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IAtlasResources2.Remove([In] short ObjectId, [In] short bCallStop = 0);
		/// <summary>
		/// Public and without an IAtlasResources2 counterpart in this class, so it is reachable
		/// through a class reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern AtlasMobileIdent GetIAtlasMobileIdent();
	}
	
	[CoClass(typeof(AtlasSecurityClass))]
	[Guid("73E7048C-EED3-11D3-A096-00805F9B0C38")]
	[ComImport]
	public interface AtlasSecurity : IAtlasSecurity
	{
	}
	
	/// <summary>
	/// ClassInterfaceType.None means no class interface is generated, so the object is reached only
	/// through the listed COM interfaces. The same applies to every coclass in this file.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("73E70494-EED3-11D3-A096-00805F9B0C38")]
	[ComImport]
	
	public class AtlasSecurityClass : IAtlasSecurity, AtlasSecurity
	{
		/// <summary>
		/// The marshaling fixes the buffer length at 256 elements, so pass a byte array of that
		/// length. Because of [Out], the native side's writes are visible in the caller's array
		/// after the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AuthorizedModels([Out][MarshalAs(UnmanagedType.LPArray, SizeConst=256)] byte[] modelArray);
	}
	
	/// <summary>
	/// Combines IAtlasServer with IAtlasServerEvents_Event, so one reference gives both the method
	/// calls and the ServerEvent and TextMessage events; new AtlasServer() creates an
	/// AtlasServerClass through [CoClass].
	/// </summary>
	[CoClass(typeof(AtlasServerClass))]
	[Guid("73E7048D-EED3-11D3-A096-00805F9B0C38")]
	[ComImport]
	public interface AtlasServer : IAtlasServer, IAtlasServerEvents_Event
	{
	}
	
	/// <summary>
	/// The ComSourceInterfaces string is the runtime's list format: interface names split by one
	/// null character and ended by two. FCanCreate marks the class as one that can be created.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("73E70492-EED3-11D3-A096-00805F9B0C38")]
	[ComImport]
	[ComSourceInterfaces("AtlasServerLib.IAtlasServerEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	
	public class AtlasServerClass : IAtlasServer, AtlasServer, IAtlasServerEvents_Event, IAtlasComponent, IAtlasServerInternal, IThreadDebug
	{
		/// <summary>
		/// nMillSeconds is optional and defaults to 0 when a C# caller leaves it out.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void WaitForServerRunning([In] int nMillSeconds = 0);
		/// <summary>
		/// Returns a short, the same type ClientUnregister takes. Both names are passed as BSTRs
		/// that the runtime builds from the managed strings.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern short ClientRegister([In][MarshalAs(UnmanagedType.BStr)] string ClientName, [In][MarshalAs(UnmanagedType.BStr)] string MachineName, [In] int ProcessId, [In] int bShowOnClientListView);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ClientUnregister([In] short ClientInstanceId);
		/// <summary>
		/// Returns the new component as an interface and sets ActiveObjectListId through an out
		/// short, the same type ComponentRemove takes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAtlasComponent ComponentCreate([In][MarshalAs(UnmanagedType.BStr)] string ClassName, [In] short PortId, out short ActiveObjectListId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ComponentRemove([In] short ObjectId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RequestServerShutdown();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SendTextMessage([MarshalAs(UnmanagedType.BStr)] string Message);
		/// <summary>
		/// Returns the interface that carries [CoClass(typeof(AtlasResourcesClass))], so the caller
		/// gets the members of IAtlasResources.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern AtlasResources GetIAtlasResources();
		/// <summary>
		/// SpecialName marks this as the getter of a Phone property that takes a port id. The
		/// result is marshaled as IDispatch and typed object, so callers must cast it or use it
		/// late-bound.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object get_Phone([In] short PortId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern AtlasSecurity GetIAtlasSecurity();
		/// <summary>
		/// Authenticate through TimerProcedure match the members of IAtlasComponent declared below.
		/// So this server object can itself be passed wherever an IAtlasComponent is expected, for
		/// example to TimerStart.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string Authenticate([In][MarshalAs(UnmanagedType.BStr)] string InValue);
		/// <summary>
		/// All four version parts come back through out parameters, so the caller must supply four
		/// short variables.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVersion(out short VersionMajor, out short VersionMinor, out short VersionRevision, out short VersionBuild);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Start();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Stop();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int TestComponent([In][ComAliasName("AtlasServerLib.enTestComponent")] enTestComponent TestNumber, [In] int TestData);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ThreadProcedure([In] short ThreadIndex);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void TimerProcedure([In] short TimerIndex, [In] int TimeSinceLastCall);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConfigurationLoad();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConfigurationSave();
		/// <summary>
		/// Takes an enServerEvent value plus two shorts. As with the other enums here, ComAliasName
		/// does not change how the value is marshaled.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RequestEvent([In][ComAliasName("AtlasServerLib.enServerEvent")] enServerEvent Event, [In] short PortId, [In] short Data);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ThreadStart([In] short ComponentInstanceId, [In] short ThreadIndex);
		/// <summary>
		/// Takes the timer index, the interval in milliseconds and the component as an interface
		/// pointer; TimerStop takes the same index and component.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void TimerStart([In] short TimerIndex, [In] int IntervalMilliseconds, [In][MarshalAs(UnmanagedType.Interface)] IAtlasComponent pComp);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void TimerStop([In] short TimerIndex, [In][MarshalAs(UnmanagedType.Interface)] IAtlasComponent pComp);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int IsPhoneAuthorized([In] short PortId);
		/// <summary>
		/// The snapshot is marshaled as a bare IUnknown and typed object. Casting it to a specific
		/// COM interface makes the runtime call QueryInterface, and that cast fails if the object
		/// does not support the interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetThreadSnapshot([MarshalAs(UnmanagedType.IUnknown)] out object pUnkSnapshot);
		/// <summary>
		/// The event accessors are extern like the methods, so adding or removing a handler is
		/// forwarded through IAtlasServerEvents_Event instead of a managed delegate field.
		/// </summary>
		[method: MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern event IAtlasServerEvents_ServerEventEventHandler ServerEvent;
		[method: MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern event IAtlasServerEvents_TextMessageEventHandler TextMessage;
	}
	
	/// <summary>
	/// Through [CoClass], new AtlasServerFactory() creates an AtlasServerFactoryClass typed as this
	/// interface.
	/// </summary>
	[CoClass(typeof(AtlasServerFactoryClass))]
	[Guid("73E70482-EED3-11D3-A096-00805F9B0C38")]
	[ComImport]
	public interface AtlasServerFactory : IAtlasServerFactory
	{
	}
	
	[Guid("73E70495-EED3-11D3-A096-00805F9B0C38")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	
	public class AtlasServerFactoryClass : IAtlasServerFactory, AtlasServerFactory
	{
		/// <summary>
		/// Sets pObjectId through an out short, the same type that GetComponent and RemoveComponent
		/// take.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAtlasComponent CreateComponent([In][MarshalAs(UnmanagedType.BStr)] string ClassName, [In] short PortId, out short pObjectId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAtlasComponent GetComponent([In] short ObjectId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveComponent([In] short ObjectId);
	}
	
	/// <summary>
	/// This interface has the same GUID as IAtlasListClients below, so both resolve to one IID when
	/// the runtime queries the native object.
	/// </summary>
	[CoClass(typeof(AtlasServerListClientsClass))]
	[Guid("73E70485-EED3-11D3-A096-00805F9B0C38")]
	[ComImport]
	public interface AtlasServerListClients : IAtlasListClients
	{
	}
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("73E70497-EED3-11D3-A096-00805F9B0C38")]
	[ComImport]
	
	public class AtlasServerListClientsClass : IAtlasListClients, AtlasServerListClients
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern short GetListIdFromIndex([In] short Index);
	}
	
	/// <summary>
	/// Shares its GUID with IAtlasListKeys, so both resolve to one IID.
	/// </summary>
	[CoClass(typeof(AtlasServerListKeysClass))]
	[Guid("73E70486-EED3-11D3-A096-00805F9B0C38")]
	[ComImport]
	public interface AtlasServerListKeys : IAtlasListKeys
	{
	}
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("73E70498-EED3-11D3-A096-00805F9B0C38")]
	[ComImport]
	
	public class AtlasServerListKeysClass : IAtlasListKeys, AtlasServerListKeys
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern short GetListIdFromIndex([In] short Index);
	}
	
	/// <summary>
	/// Shares its GUID with IAtlasListScriptObjects, so both resolve to one IID.
	/// </summary>
	[CoClass(typeof(AtlasServerListScriptObjectsClass))]
	[Guid("73E70488-EED3-11D3-A096-00805F9B0C38")]
	[ComImport]
	public interface AtlasServerListScriptObjects : IAtlasListScriptObjects
	{
	}
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("73E7049A-EED3-11D3-A096-00805F9B0C38")]
	[ComImport]
	
	public class AtlasServerListScriptObjectsClass : IAtlasListScriptObjects, AtlasServerListScriptObjects
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern short GetListIdFromIndex([In] short Index);
	}
	
	/// <summary>
	/// InterfaceIsIUnknown means the interface is called only by vtable slot, not through
	/// IDispatch. The order of members here must match the native vtable, and reordering, adding or
	/// removing a member shifts every later call to the wrong slot.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("73E7047A-EED3-11D3-A096-00805F9B0C38")]
	[ComImport]
	public interface IAtlasComponent
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string Authenticate([In][MarshalAs(UnmanagedType.BStr)] string InValue);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetVersion(out short VersionMajor, out short VersionMinor, out short VersionRevision, out short VersionBuild);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Start();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Stop();
		[MethodImpl(MethodImplOptions.InternalCall)]
		int TestComponent([In][ComAliasName("AtlasServerLib.enTestComponent")] enTestComponent TestNumber, [In] int TestData);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ThreadProcedure([In] short ThreadIndex);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void TimerProcedure([In] short TimerIndex, [In] int TimeSinceLastCall);
	}
	
	/// <summary>
	/// Same vtable-order rule as IAtlasComponent: this single member must stay in the first slot
	/// after the IUnknown methods.
	/// </summary>
	[Guid("73E70485-EED3-11D3-A096-00805F9B0C38")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAtlasListClients
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		short GetListIdFromIndex([In] short Index);
	}

	/// <summary>
	/// Same layout as IAtlasListClients under its own IID; the member order must keep matching the
	/// native vtable.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	[Guid("73E70486-EED3-11D3-A096-00805F9B0C38")]
	public interface IAtlasListKeys
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		short GetListIdFromIndex([In] short Index);
	}
	
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("73E70488-EED3-11D3-A096-00805F9B0C38")]
	[ComImport]
	public interface IAtlasListScriptObjects
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		short GetListIdFromIndex([In] short Index);
	}

	/// <summary>
	/// Called by vtable slot, like the other IUnknown interfaces here, so the four members must
	/// stay in their declared order.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("09002195-53AB-47A7-84D9-C6246C5C08E8")]
	[ComImport]
	public interface IAtlasMobileIdent
	{
		/// <summary>
		/// MobileId is named only through ComAliasName here; the struct comes back through the out
		/// parameter and is copied into the caller's variable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetDeviceMobileId([In] uint extMobileId, [In] uint Esn, [In] uint copyFlags, [ComAliasName("AtlasServerLib.MobileId")] out MobileId pID);
		/// <summary>
		/// SizeParamIndex=1 tells the marshaler that the array's length is nEntries, the parameter
		/// at zero-based index 1, so pIDs must hold at least nEntries items. The native side
		/// returns a count through pnFetched.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CoBulkStructCopy([In] uint iStart, [In] uint nEntries, [Out][ComAliasName("AtlasServerLib.MobileId")][MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] MobileId[] pIDs, out uint pnFetched, [In] uint copyFlags);
		/// <summary>
		/// The StringVector value is returned through an out parameter typed by its type-library
		/// alias.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFlashPrgDescList([ComAliasName("AtlasServerLib.StringVector")] out StringVector pList);
		/// <summary>
		/// The name comes back as an out BSTR that the runtime turns into a managed string and
		/// frees.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFlashPrgName([In] uint fpEnum, [MarshalAs(UnmanagedType.BStr)] out string pFpName);
	}
}
