/*
 * Declares the managed view of a COM component. The AtlasMobileIdent interface is bound by CoClass
 * to AtlasMobileIdentClass, so constructing the interface creates the COM object. Every class
 * member is an extern InternalCall stub with no managed body, which the runtime forwards to the
 * matching method of that COM object.
 */
namespace AtlasServerLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// CoClass lets callers write new AtlasMobileIdent() even though this is an interface; the Guid
    /// is the interface identifier used when the object is queried.
    /// </summary>
    [CoClass(typeof(AtlasMobileIdentClass))]
    [Guid("09002195-53AB-47A7-84D9-C6246C5C08E8")]
    [ComImport]
    public interface AtlasMobileIdent : IAtlasMobileIdent
    {
    }

    /// <summary>
    /// FCanCreate marks the class as creatable, its Guid is the class identifier handed to COM on
    /// construction, and ClassInterfaceType.None exposes members only through the listed
    /// interfaces.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("3F7AB888-8B55-46B7-A99B-E61BE0BA6214")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class AtlasMobileIdentClass : IAtlasMobileIdent, AtlasMobileIdent, IAtlasComponent
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDeviceMobileId([In] uint extMobileId, [In] uint Esn, [In] uint copyFlags, [ComAliasName("AtlasServerLib.MobileId")] out MobileId pID);
        /// <summary>
        /// SizeParamIndex = 1 sizes the marshalled array from the second parameter, nEntries, so
        /// the array passed in should hold at least nEntries elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CoBulkStructCopy([In] uint iStart, [In] uint nEntries, [Out, ComAliasName("AtlasServerLib.MobileId"), MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] MobileId[] pIDs, out uint pnFetched, [In] uint copyFlags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFlashPrgDescList([ComAliasName("AtlasServerLib.StringVector")] out StringVector pList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFlashPrgName([In] uint fpEnum, [MarshalAs(UnmanagedType.BStr)] out string pFpName);
        /// <summary>
        /// Both the argument and the result cross as BSTRs, and the marshaler converts the returned
        /// BSTR into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Authenticate([MarshalAs(UnmanagedType.BStr), In] string InValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetVersion(out short VersionMajor, out short VersionMinor, out short VersionRevision, out short VersionBuild);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Start();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Stop();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int TestComponent([In, ComAliasName("AtlasServerLib.enTestComponent")] enTestComponent TestNumber, [In] int TestData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ThreadProcedure([In] short ThreadIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TimerProcedure([In] short TimerIndex, [In] int TimeSinceLastCall);
    }

 
}
