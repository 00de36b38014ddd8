/*
 * Declares a COM interface for a module object that takes raw packets, can be started and stopped,
 * reports its type and is handed a port; calls go through IUnknown vtable slots in declaration
 * order.
 */
namespace AtlasServerLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("73E7048A-EED3-11D3-A096-00805F9B0C38"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAtlasPhoneModule
    {
        /// <summary>
        /// Data is passed by reference to its first byte, so the callee sees only an address and
        /// depends on PacketSize for the length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PhoneResponse([In] int PacketSize, [In] ref byte Data);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Start();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Stop();

        [DispId(0x60010003)]
        [ComAliasName("AtlasServerLib.enPhoneModule")]
        enPhoneModule ModuleType
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: ComAliasName("AtlasServerLib.enPhoneModule")]
            get;
        }

        /// <summary>
        /// Port has only a setter, so a module's port cannot be read back through this interface.
        /// </summary>
        [DispId(0x60010004)]
        IAtlasPort Port
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: In]
                set;
        }
    }
}
