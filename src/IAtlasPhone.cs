/*
 * Declares a COM interface that managed code calls through a runtime-callable wrapper. Each member
 * is a slot in an IUnknown vtable, taken in declaration order. The runtime converts strings to and
 * from BSTR and wraps returned interface pointers, and a failing HRESULT surfaces as an exception
 * rather than a return value. Its members hand out the IAtlasPort and IAtlasPhoneModule interfaces
 * declared alongside, so one object reached here leads to the others.
 */
namespace AtlasServerLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With InterfaceIsIUnknown the DispId values below do not route calls; only member order does,
    /// so properties and methods must keep their present sequence.
    /// </summary>
    [ComImport, Guid("73E70489-EED3-11D3-A096-00805F9B0C38"), ComConversionLoss, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAtlasPhone
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConnectToPort([In, MarshalAs(UnmanagedType.Interface)] IAtlasComponent pPort);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DisconnectFromPort();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        IAtlasPhoneModule GetPhoneModule([In, ComAliasName("AtlasServerLib.enPhoneModule")] enPhoneModule Mod, [In] int Mod2);
        /// <summary>
        /// Guid is a plain value struct and crosses as the native GUID value, with no string form
        /// involved.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        IAtlasPhoneModule GetPhoneModuleFromClassId([In] Guid clsid);

        [DispId(0x60010004)]
        uint Esn { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(0x60010005)]
        string EsnAsString { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x60010006)]
        [ComAliasName("AtlasServerLib.enPhoneStatus")]
        enPhoneStatus PhoneStatus { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: ComAliasName("AtlasServerLib.enPhoneStatus")] get; }

        [DispId(0x60010007)]
        IAtlasPort Port { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LockPhone([In, ComAliasName("AtlasServerLib.enLockMode")] enLockMode mode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UnlockPhone();

        /// <summary>
        /// Returned as a plain 32-bit int with no bool conversion, so callers get the raw value the
        /// object reports.
        /// </summary>
        [DispId(0x6001000a)]
        int IsPhoneLocked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PingPhone([In] int useTunnelingDiag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPhoneMode([In, ComAliasName("AtlasServerLib.enPhoneMode")] enPhoneMode newMode, [In] int lTimeout, [In] int useTunnelingDiag);

        /// <summary>
        /// PhoneMode has both accessors, which take two consecutive vtable slots with the getter
        /// first; SetPhoneMode is a separate slot with its own arguments.
        /// </summary>
        [ComAliasName("AtlasServerLib.enPhoneMode"), DispId(0x6001000d)]
        enPhoneMode PhoneMode
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: ComAliasName("AtlasServerLib.enPhoneMode")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, ComAliasName("AtlasServerLib.enPhoneMode")]
            set;
        }

        /// <summary>
        /// nint is passed through as a raw pointer-sized value with no marshaling, so this call
        /// copies nothing into managed memory.
        /// </summary>
        [DispId(0x6001000f)]
        nint FeatureQueryMask { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(0x60010010)]
        ushort FeatureQueryMaskSize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Declared as a method because it takes arguments. The callee receives only the address of
        /// Response, so nothing but the size argument tells it how far that buffer reaches. Pass a
        /// reference into an array that is long enough, for example ref buffer[0].
        /// </summary>
        [DispId(0x60010011)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        short get_FeatureMask([In] short size, [In, Out] ref byte Response);

        [DispId(0x60010012)]
        int IsPhoneAuthorized { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(0x60010013)]
        int MobileModel { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(0x60010014)]
        [ComAliasName("AtlasServerLib.enPhoneStatus")]
        enPhoneStatus MspStatus { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: ComAliasName("AtlasServerLib.enPhoneStatus")] get; }

        [ComAliasName("AtlasServerLib.enPhoneMode"), DispId(0x60010015)]
        enPhoneMode MspMode
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: ComAliasName("AtlasServerLib.enPhoneMode")]
            get;
        }
    }
}
