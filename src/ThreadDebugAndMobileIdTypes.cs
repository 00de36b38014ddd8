/*
 * Declares COM interop types for thread tracing and for a mobile identity record.
 * IThreadDebug.GetThreadSnapshot hands back a snapshot as IUnknown, while the snapshot interface
 * records thread ids with names through AddThread and returns a name for an int through
 * get_ThreadName. The ThreadTraceSnapshot interface carries a CoClass attribute, so C# code can
 * write new ThreadTraceSnapshot() and get a ThreadTraceSnapshotClass instance.
 */
#pragma warning disable 1591

namespace AtlasServerLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImportAttribute]
    [GuidAttribute("C6DE491A-3804-41EB-B60A-996AEBD4328B")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IThreadTraceSnapshot
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ThreadName([In] int i);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddThread([In] int ThreadId, [In, MarshalAs(UnmanagedType.BStr)] string ThreadName);
    }

    /// <summary>
    /// Shares the GUID of IThreadTraceSnapshot, so a cast to either resolves to the same COM
    /// interface; CoClassAttribute is what lets new be applied to this interface type.
    /// </summary>
    [ComImportAttribute]
    [CoClassAttribute(typeof(ThreadTraceSnapshotClass))]
    [GuidAttribute("C6DE491A-3804-41EB-B60A-996AEBD4328B")]
    public interface ThreadTraceSnapshot : IThreadTraceSnapshot
    {
    }

    /// <summary>
    /// Members are extern InternalCall, so every call goes to the COM object behind the runtime
    /// wrapper; FCanCreate marks the class as creatable.
    /// </summary>
    [ComImportAttribute]
    [GuidAttribute("A2F017B6-F0B8-4B7D-90F9-D84D3961AABF")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class ThreadTraceSnapshotClass : IThreadTraceSnapshot, ThreadTraceSnapshot
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ThreadName([In] int i);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddThread([In] int ThreadId, [In, MarshalAs(UnmanagedType.BStr)] string ThreadName);
    }

    [ComImportAttribute]
    [GuidAttribute("38576D8B-BB10-4D52-A824-CA4842F82C08")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IThreadDebug
    {
        /// <summary>
        /// The snapshot arrives as a bare object; casting it to an interface performs a
        /// QueryInterface and throws InvalidCastException if that interface is not supported.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetThreadSnapshot([MarshalAs(UnmanagedType.IUnknown)] out object pUnkSnapshot);
    }

    /// <summary>
    /// Same fields and layout as __MIDL___MIDL_itf_AtlasServer_0209_0019, so the two describe the
    /// same memory.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=4)]
    [ComConversionLossAttribute]
    public struct MobileId
    {
        public uint nID;
        [MarshalAs(UnmanagedType.BStr)]
        public string Name;
        public uint msmType;
        public uint form;
        [ComConversionLoss]
        public System.IntPtr pESN;
        [ComConversionLoss]
        public System.IntPtr pSP;
        [ComConversionLoss]
        public System.IntPtr pDL;
        [ComConversionLoss]
        public System.IntPtr pFlash;
        [ComConversionLoss]
        public System.IntPtr pBanned;
    }

    /// <summary>
    /// Same layout as __MIDL___MIDL_itf_AtlasServer_0209_0020; nEntries sits beside a text pointer
    /// that is copied as a bare address.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=4)]
    [ComConversionLossAttribute]
    public struct StringVector
    {
        public uint nEntries;
        [ComConversionLoss]
        public System.IntPtr text;
    }
}
