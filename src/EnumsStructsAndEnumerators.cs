#pragma warning disable 1591

namespace AtlasServerLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #region Enumerations

    /// <summary>
    /// Values 1 through 32 and 268435456 (0x10000000) each occupy a single distinct bit, so
    /// categories combine with bitwise OR; accPort | accPhone gives 3. There is no [Flags]
    /// attribute, so ToString on a combined value such as 3 prints the number rather than member
    /// names.
    /// </summary>
    public enum enComponentCat
    {
        /// <summary>
        /// accAll is -1, which has every bit set, so masking any category value with it leaves that
        /// value unchanged; accNone (0) matches nothing under a bitwise test.
        /// </summary>
        accAll = -1,
        accNone = 0,
        accDisabled = 268435456,
        accPort = 1,
        accPhone = 2,
        accFilter = 4,
        accAgent = 8,
        accServer = 16,
        accClient = 32
    }

    /// <summary>
    /// Only 0 and 1 are defined, and they travel as plain int values when marshalled.
    /// </summary>
    public enum enLockMode
    {
        lockModeBlock = 0,
        lockModeFail = 1
    }

    /// <summary>
    /// Sequential values, not bits, so a variable holds one mode at a time. Each Msp mode sits five
    /// above the mode with the same suffix: modeDownload 2 pairs with modeMspDownload 7, and
    /// modeReset 5 pairs with modeMspReset 10.
    /// </summary>
    public enum enPhoneMode
    {
        modeNone = 0,
        modeDataServices = 1,
        modeDownload = 2,
        modeDiagnostic = 3,
        modeDiagnosticOffline = 4,
        modeReset = 5,
        modeStreamDownload = 6,
        modeMspDownload = 7,
        modeMspDiagnostic = 8,
        modeMspDiagnosticOffline = 9,
        modeMspReset = 10,
        modeMspStreamDownload = 11
    }

    /// <summary>
    /// Every member has an explicit value, so a new member needs an unused number; 0 to 19 are
    /// taken, and the same numbers are repeated in __MIDL___MIDL_itf_AtlasServer_0209_0004.
    /// </summary>
    public enum enPhoneModule
    {
        pmNone = 0,
        pmAddressBook = 1,
        pmAudio = 2,
        pmCustom = 3,
        pmDiag = 4,
        pmDisplay = 5,
        pmKeys = 6,
        pmPhoneInfo = 7,
        pmSoftwareDownload = 8,
        pmUserInfo = 9,
        pmVocoder = 10,
        pmStats = 11,
        pmServiceProgramming = 12,
        pmStreamingDownload = 13,
        pmEfs = 14,
        pmMspSoftwareDownload = 15,
        pmMspStreamingDownload = 16,
        pmEfsV2 = 17,
        pmEfsPrimary = 18,
        pmEfsAlternate = 19
    }

    /// <summary>
    /// Holds one status at a time, 0 to 7; the two Msp states (6 and 7) come after the phone states
    /// and are separate values.
    /// </summary>
    public enum enPhoneStatus
    {
        phoneStatusNone = 0,
        phoneStatusInitializationInProgress = 1,
        phoneStatusPortNotPresent = 2,
        phoneStatusPhoneNotPresent = 3,
        phoneStatusPhoneNotSupported = 4,
        phoneStatusReady = 5,
        phoneStatusMspNotPresent = 6,
        phoneStatusMspReady = 7
    }

    /// <summary>
    /// Like enComponentCat, the positive values 1, 2, 4, 8 and 0x10 are single bits that can be
    /// OR'ed; portConfigStopped | portConfigDisabled is 9. portConfigAll (-1) covers every bit and
    /// portConfigNone (0) covers none.
    /// </summary>
    public enum enPortConfigStatus
    {
        portConfigAll = -1,
        portConfigNone = 0,
        portConfigStopped = 1,
        portConfigRunning = 2,
        portConfigPendingDisable = 4,
        portConfigDisabled = 8,
        portConfigWaitForPort = 0x10
    }

    public enum enPortStateType
    {
        ALL_PORTS = 0,
        DISABLED_PORTS = 1
    }

    /// <summary>
    /// Event codes 0 to 12 with one value each; they are not bit flags, so compare them for
    /// equality rather than with masks.
    /// </summary>
    public enum enServerEvent
    {
        serverEventServerStarting = 0,
        serverEventServerRunning = 1,
        serverEventServerStopping = 2,
        serverEventUpdatePhoneStatus = 3,
        serverEventUpdatePortStatus = 4,
        serverEventUpdateListActiveObjects = 5,
        serverEventUpdateListPortConfigs = 6,
        serverEventPhoneEvent = 7,
        serverEventCount = 8,
        serverEventPhoneLockStatus = 9,
        serverEventPhoneAuthStatus = 10,
        serverEventUpdateMspStatus = 11,
        serverEventApsUseOnly = 12
    }

    public enum enServerStatus
    {
        serverStatusStarting = 0,
        serverStatusRunning = 1,
        serverStatusStopping = 2
    }

    public enum enTestComponent
    {
        testCustom = 0,
        testLowDataGuard = 1,
        testHighDataGuard = 2,
        testReferenceCount = 3,
        testInstanceId = 4,
        testNumConnectionPointClients = 5
    }

    public enum enThreadModel
    {
        threadModelSingle = 0,
        threadModelMultiple = 1
    }

    /// <summary>
    /// mobileDetectPollDSR (2) is its own value and is not mobileDetectPoll | mobileDetectDSR,
    /// because 0 | 1 is 1, so this enum cannot be treated as flags.
    /// </summary>
    public enum mobileDetect
    {
        mobileDetectPoll = 0,
        mobileDetectDSR = 1,
        mobileDetectPollDSR = 2
    }

    /// <summary>
    /// Three exclusive choices, 0 to 2, compared for equality.
    /// </summary>
    public enum portShutdown
    {
        portShutdownNothing = 0,
        portShutdownRelease = 1,
        portShutdownDataMode = 2
    }

    /// <summary>
    /// Zero is the stopped state; the remaining members are distinct codes 1 to 4 and are compared
    /// for equality, not combined.
    /// </summary>
    public enum TcpIpUiRndr
    {
        tcpipUiRndrStopped = 0,
        tcpIpUiRndrPwAw = 1,
        tcpIpUiRndrPuAw = 2,
        tcpIpUiRndrPwAu = 3,
        tcpIpUiRndrPuAu = 4
    }

    /// <summary>
    /// Same members and values as enComponentCat, so a value converts between the two with a plain
    /// cast: (enComponentCat)__MIDL___MIDL_itf_AtlasServer_0209_0002.accPhone is accPhone. Changing
    /// one without the other breaks that match, and each enum below pairs the same way with a named
    /// enum above.
    /// </summary>
    public enum __MIDL___MIDL_itf_AtlasServer_0209_0002
    {
        accAll = -1,
        accNone = 0,
        accDisabled = 268435456,
        accPort = 1,
        accPhone = 2,
        accFilter = 4,
        accAgent = 8,
        accServer = 16,
        accClient = 32
    }

    /// <summary>
    /// Mirrors enPhoneModule member for member, values 0 to 19.
    /// </summary>
    public enum __MIDL___MIDL_itf_AtlasServer_0209_0004
    {
        pmNone = 0,
        pmAddressBook = 1,
        pmAudio = 2,
        pmCustom = 3,
        pmDiag = 4,
        pmDisplay = 5,
        pmKeys = 6,
        pmPhoneInfo = 7,
        pmSoftwareDownload = 8,
        pmUserInfo = 9,
        pmVocoder = 10,
        pmStats = 11,
        pmServiceProgramming = 12,
        pmStreamingDownload = 13,
        pmEfs = 14,
        pmMspSoftwareDownload = 15,
        pmMspStreamingDownload = 16,
        pmEfsV2 = 17,
        pmEfsPrimary = 18,
        pmEfsAlternate = 19
    }

    public enum __MIDL___MIDL_itf_AtlasServer_0209_0005
    {
        modeNone = 0,
        modeDataServices = 1,
        modeDownload = 2,
        modeDiagnostic = 3,
        modeDiagnosticOffline = 4,
        modeReset = 5,
        modeStreamDownload = 6,
        modeMspDownload = 7,
        modeMspDiagnostic = 8,
        modeMspDiagnosticOffline = 9,
        modeMspReset = 10,
        modeMspStreamDownload = 11
    }

    public enum __MIDL___MIDL_itf_AtlasServer_0209_0006
    {
        lockModeBlock = 0,
        lockModeFail = 1
    }

    public enum __MIDL___MIDL_itf_AtlasServer_0209_0007
    {
        serverStatusStarting = 0,
        serverStatusRunning = 1,
        serverStatusStopping = 2
    }

    public enum __MIDL___MIDL_itf_AtlasServer_0209_0008
    {
        phoneStatusNone = 0,
        phoneStatusInitializationInProgress = 1,
        phoneStatusPortNotPresent = 2,
        phoneStatusPhoneNotPresent = 3,
        phoneStatusPhoneNotSupported = 4,
        phoneStatusReady = 5,
        phoneStatusMspNotPresent = 6,
        phoneStatusMspReady = 7
    }

    public enum __MIDL___MIDL_itf_AtlasServer_0209_0009
    {
        portConfigAll = -1,
        portConfigNone = 0,
        portConfigStopped = 1,
        portConfigRunning = 2,
        portConfigPendingDisable = 4,
        portConfigDisabled = 8,
        portConfigWaitForPort = 0x10
    }

    public enum __MIDL___MIDL_itf_AtlasServer_0209_0010
    {
        ALL_PORTS = 0,
        DISABLED_PORTS = 1
    }

    public enum __MIDL___MIDL_itf_AtlasServer_0209_0011
    {
        serverEventServerStarting = 0,
        serverEventServerRunning = 1,
        serverEventServerStopping = 2,
        serverEventUpdatePhoneStatus = 3,
        serverEventUpdatePortStatus = 4,
        serverEventUpdateListActiveObjects = 5,
        serverEventUpdateListPortConfigs = 6,
        serverEventPhoneEvent = 7,
        serverEventCount = 8,
        serverEventPhoneLockStatus = 9,
        serverEventPhoneAuthStatus = 10,
        serverEventUpdateMspStatus = 11,
        serverEventApsUseOnly = 12
    }

    public enum __MIDL___MIDL_itf_AtlasServer_0209_0013
    {
        threadModelSingle = 0,
        threadModelMultiple = 1
    }

    public enum __MIDL___MIDL_itf_AtlasServer_0209_0014
    {
        testCustom = 0,
        testLowDataGuard = 1,
        testHighDataGuard = 2,
        testReferenceCount = 3,
        testInstanceId = 4,
        testNumConnectionPointClients = 5
    }

    public enum __MIDL___MIDL_itf_AtlasServer_0209_0016
    {
        mobileDetectPoll = 0,
        mobileDetectDSR = 1,
        mobileDetectPollDSR = 2
    }

    public enum __MIDL___MIDL_itf_AtlasServer_0209_0017
    {
        portShutdownNothing = 0,
        portShutdownRelease = 1,
        portShutdownDataMode = 2
    }

    /// <summary>
    /// Mirrors TcpIpUiRndr, including the lower-case tcpip in its first member name.
    /// </summary>
    public enum __MIDL___MIDL_itf_AtlasServer_0225_0001
    {
        tcpipUiRndrStopped = 0,
        tcpIpUiRndrPwAw = 1,
        tcpIpUiRndrPuAw = 2,
        tcpIpUiRndrPwAu = 3,
        tcpIpUiRndrPuAu = 4
    }

    #endregion

    #region Structs

    /// <summary>
    /// Pack=4 caps field alignment at four bytes: in a 32-bit process the struct is 8 bytes, and in
    /// a 64-bit process the IntPtr sits at offset 4 with no padding, giving 12 bytes.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=4)]
    [ComConversionLoss]
    public struct stBannedCmdList
    {
        /// <summary>
        /// nEntries is a count kept beside the raw pointer; nothing here ties the two together, so
        /// code walking the memory at entries has to rely on the count.
        /// </summary>
        public uint nEntries;
        [ComConversionLoss]
        public System.IntPtr entries;
    }

    /// <summary>
    /// Field for field the same layout as MobileId. Name is a BSTR converted to a managed string,
    /// while the five IntPtr fields are copied as bare addresses and the memory they point to is
    /// not marshalled.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=4)]
    [ComConversionLoss]
    public struct __MIDL___MIDL_itf_AtlasServer_0209_0019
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
    /// Same count-plus-pointer shape as stBannedCmdList and stSPProperties.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=4)]
    [ComConversionLoss]
    public struct stDLProperties
    {
        public uint nEntries;
        [ComConversionLoss]
        public System.IntPtr entries;
    }

    /// <summary>
    /// Pack=2 with byte, byte, ushort puts cmdCode at offset 0, subsysId at 1 and subsysCmdCode at
    /// 2, 4 bytes in total; the ushort already falls on a two-byte boundary, so no padding is
    /// added.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=2)]
    public struct stDiagCmdDefine
    {
        public byte cmdCode;
        public byte subsysId;
        public ushort subsysCmdCode;
    }

    /// <summary>
    /// A count paired with a pointer named pair; the address is copied without marshalling, so
    /// reading the items at it needs manual Marshal calls.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=4)]
    [ComConversionLoss]
    public struct stESNRangeList
    {
        public uint nEntries;
        [ComConversionLoss]
        public System.IntPtr pair;
    }

    /// <summary>
    /// Same layout as StringVector: a count and a raw pointer named text.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=4)]
    [ComConversionLoss]
    public struct __MIDL___MIDL_itf_AtlasServer_0209_0020
    {
        public uint nEntries;
        [ComConversionLoss]
        public System.IntPtr text;
    }

    /// <summary>
    /// Two uints at offsets 0 and 4, 8 bytes in all; nothing in the struct enforces esnLow being at
    /// most esnHigh.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=4)]
    public struct stEsnRangePair
    {
        public uint esnLow;
        public uint esnHigh;
    }

    /// <summary>
    /// devType and imgType sit at offsets 0 and 4, followed by the BSTR pointer: 12 bytes in a
    /// 32-bit process and 16 in a 64-bit one under Pack=4.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=4)]
    public struct stFlashDefine
    {
        public uint devType;
        public uint imgType;
        /// <summary>
        /// A null string is marshalled as a null BSTR.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string flashPrgName;
    }

    [StructLayoutAttribute(LayoutKind.Sequential, Pack=4)]
    [ComConversionLoss]
    public struct stSPProperties
    {
        public uint nEntries;
        [ComConversionLoss]
        public System.IntPtr entries;
    }

    #endregion

    #region Interfaces

    /// <summary>
    /// Dual interface, reachable through both the vtable and IDispatch; the GUID is the interface
    /// identifier used in QueryInterface, so it must equal the one the server implements.
    /// </summary>
    [ComImportAttribute]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("73E70481-EED3-11D3-A096-00805F9B0C38")]
    public interface IEnumAtlasNames
    {
        /// <summary>
        /// Fetches from the current cursor position; by the COM enumerator convention pcFetched
        /// reports how many items were returned, and a value below cNames means the end was
        /// reached.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Next([In] uint cNames, [MarshalAs(UnmanagedType.BStr)] out string pNames, out uint pcFetched);
        /// <summary>
        /// Advances the cursor by cNames without returning any items.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Skip([In] uint cNames);
        /// <summary>
        /// Puts the cursor back at the first item, so the next Next starts over.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Reset();
        /// <summary>
        /// By the COM enumerator convention the clone starts at the same position but moves
        /// independently of this enumerator.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumAtlasNames ppEnum);
    }

    /// <summary>
    /// Same four-call cursor pattern as IEnumAtlasNames, yielding 16-bit short handles.
    /// </summary>
    [ComImportAttribute]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("73E70480-EED3-11D3-A096-00805F9B0C38")]
    public interface IEnumAtlasHandles
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Next([In] uint cHandles, out short pHandles, out uint pcFetched);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Skip([In] uint cHandles);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Reset();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumAtlasHandles ppEnum);
    }

    /// <summary>
    /// Same cursor pattern, yielding IAtlasPhone pointers marshalled as interfaces and wrapped for
    /// managed use.
    /// </summary>
    [ComImportAttribute]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("73E7047D-EED3-11D3-A096-00805F9B0C38")]
    public interface IEnumAtlasPhones
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Next([In] uint cPhones, [MarshalAs(UnmanagedType.Interface)] out IAtlasPhone ppPhones, out uint pcFetched);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Skip([In] uint cPhones);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Reset();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumAtlasPhones ppEnum);
    }

    /// <summary>
    /// Same cursor pattern, yielding IAtlasPort pointers.
    /// </summary>
    [ComImportAttribute]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("73E7047E-EED3-11D3-A096-00805F9B0C38")]
    public interface IEnumAtlasPorts
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Next([In] uint cPorts, [MarshalAs(UnmanagedType.Interface)] out IAtlasPort ppPorts, out uint pcFetched);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Skip([In] uint cPorts);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Reset();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumAtlasPorts ppEnum);
    }

    /// <summary>
    /// Same cursor pattern, yielding IAtlasComponent pointers.
    /// </summary>
    [ComImportAttribute]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("73E7047F-EED3-11D3-A096-00805F9B0C38")]
    public interface IEnumAtlasComponents
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Next([In] uint cComponents, [MarshalAs(UnmanagedType.Interface)] out IAtlasComponent ppComponents, out uint pcFetched);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Skip([In] uint cComponents);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Reset();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumAtlasComponents ppEnum);
    }

    #endregion
}
