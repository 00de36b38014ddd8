/*
 * Declares the COM interface for a port object: open and close it by BSTR name, reset it, set its
 * mode, and read its state, name, rate and write-queue count. IAtlasPhone.Port returns this
 * interface and IAtlasPhoneModule.Port takes it.
 */
namespace AtlasServerLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The interface is IUnknown-based, so calls go through the vtable in
    /// declaration order; reordering or inserting members here shifts every slot after it.
    /// </summary>
    [ComImport, Guid("73E7048B-EED3-11D3-A096-00805F9B0C38"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAtlasPort
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PortClose();
        /// <summary>
        /// The name is converted to a BSTR for the call and freed by the runtime afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PortOpen([In, MarshalAs(UnmanagedType.BStr)] string bstrPortName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PortReset();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPortMode([In, ComAliasName("AtlasServerLib.enPhoneMode")] enPhoneMode mode);

        /// <summary>
        /// bPortActive, bPortOpen and IsUSBPort come back as raw 32-bit ints with no bool
        /// conversion.
        /// </summary>
        [DispId(0x60010004)]
        int bPortActive { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(0x60010005)]
        int bPortOpen { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(0x60010006)]
        string PortName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// PortRate has both accessors, which take two adjacent vtable slots with the getter first,
        /// so neither can be moved on its own.
        /// </summary>
        [DispId(0x60010007)]
        int PortRate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        [DispId(0x60010009)]
        short WriteQueueCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(0x6001000a)]
        int IsUSBPort { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
}
