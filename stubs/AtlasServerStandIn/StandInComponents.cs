// Stand-in for the native server's components: the port and phone objects of its list of active
// objects, and the phone modules. No device is behind them; they keep their state in memory.
namespace AtlasServerStandIn
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;
    using AtlasServerLib;

    /// <summary>An object of the server's list of active objects.</summary>
    [ComVisible(true)]
    public abstract class StandInComponent : IAtlasComponent
    {
        internal readonly StandInServer Server;
        internal readonly short PortId;
        internal short ObjectId;
        internal bool Running;

        internal StandInComponent(StandInServer server, short portId)
        {
            Server = server;
            PortId = portId;
        }

        internal abstract enComponentCat Category { get; }

        internal string ClassName => GetType().FullName;

        public string Authenticate(string InValue) => throw new UnauthorizedAccessException("The stand-in authorizes nothing.");

        public void GetVersion(out short VersionMajor, out short VersionMinor, out short VersionRevision, out short VersionBuild) =>
            Server.GetVersion(out VersionMajor, out VersionMinor, out VersionRevision, out VersionBuild);

        public void Start()
        {
            lock (Server.Gate) Running = true;
        }

        public void Stop()
        {
            lock (Server.Gate)
            {
                Running = false;
                Monitor.PulseAll(Server.Gate);
            }
        }

        public int TestComponent(enTestComponent TestNumber, int TestData) =>
            TestNumber == enTestComponent.testInstanceId ? ObjectId : TestData;

        /// <summary>Runs until the component stops.</summary>
        public void ThreadProcedure(short ThreadIndex)
        {
            lock (Server.Gate)
                while (Running) Monitor.Wait(Server.Gate);
        }

        /// <summary>A stand-in component has no periodic work of its own.</summary>
        public void TimerProcedure(short TimerIndex, int TimeSinceLastCall) { }
    }

    /// <summary>The port object of a running port.</summary>
    [Guid("AE63659D-E9B2-4164-B29A-438A6A908ED7")]
    public sealed class StandInPort : StandInComponent, IAtlasPort
    {
        bool open;
        string name;

        internal StandInPort(StandInServer server, short portId) : base(server, portId) { }

        internal override enComponentCat Category => enComponentCat.accPort;

        public void PortOpen(string bstrPortName)
        {
            lock (Server.Gate)
            {
                name = bstrPortName;
                open = true;
            }
        }

        public void PortClose()
        {
            lock (Server.Gate) open = false;
        }

        public void PortReset()
        {
            lock (Server.Gate)
                if (!open) throw new COMException("The port is not open.", StandInServer.E_FAIL);
        }

        internal enPhoneMode Mode { get; private set; }

        public void SetPortMode(enPhoneMode mode) => Mode = mode;

        public int bPortActive => Running ? 1 : 0;

        public int bPortOpen => open ? 1 : 0;

        public string PortName => name ?? Server.Port(PortId).Name;

        public int PortRate
        {
            get { lock (Server.Gate) return Server.Port(PortId).Rate; }
            set { lock (Server.Gate) Server.Port(PortId).Rate = value; }
        }

        public short WriteQueueCount => 0;

        public int IsUSBPort => 0;
    }

    /// <summary>
    /// The phone object on a port. get_Phone hands it out as IDispatch, which Mono marshals only
    /// for a public class with a dual class interface.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), Guid("29C8011E-4270-4750-A23F-8F4AD1CA76FE")]
    public sealed class StandInPhone : StandInComponent, IAtlasPhone
    {
        readonly uint esn;
        readonly int model;
        IAtlasPort port;
        bool locked;

        internal StandInPhone(StandInServer server, short portId, uint esn, int model) : base(server, portId)
        {
            this.esn = esn;
            this.model = model;
        }

        internal override enComponentCat Category => enComponentCat.accPhone;

        public void ConnectToPort(IAtlasComponent pPort)
        {
            lock (Server.Gate) port = (IAtlasPort)pPort;
        }

        public void DisconnectFromPort()
        {
            lock (Server.Gate) port = null;
        }

        public IAtlasPhoneModule GetPhoneModule(enPhoneModule Mod, int Mod2) => new StandInPhoneModule(Mod);

        public IAtlasPhoneModule GetPhoneModuleFromClassId(Guid clsid) =>
            throw new ArgumentException("The stand-in has no phone module of this class.", nameof(clsid));

        public uint Esn => esn;

        public string EsnAsString => esn.ToString("X8");

        public enPhoneStatus PhoneStatus
        {
            get
            {
                lock (Server.Gate)
                    return Server.Port(PortId).Running ? enPhoneStatus.phoneStatusReady : enPhoneStatus.phoneStatusPortNotPresent;
            }
        }

        public IAtlasPort Port => port;

        public void LockPhone(enLockMode mode)
        {
            lock (Server.Gate)
            {
                while (locked)
                {
                    if (mode == enLockMode.lockModeFail) throw new COMException("The phone is locked.", StandInServer.E_FAIL);
                    Monitor.Wait(Server.Gate);
                }
                locked = true;
            }
        }

        public void UnlockPhone()
        {
            lock (Server.Gate)
            {
                locked = false;
                Monitor.PulseAll(Server.Gate);
            }
        }

        public int IsPhoneLocked => locked ? 1 : 0;

        public void PingPhone(int useTunnelingDiag)
        {
            if (PhoneStatus != enPhoneStatus.phoneStatusReady) throw new COMException("The phone is not ready.", StandInServer.E_FAIL);
        }

        public void SetPhoneMode(enPhoneMode newMode, int lTimeout, int useTunnelingDiag) => PhoneMode = newMode;

        public enPhoneMode PhoneMode { get; set; }

        public IntPtr FeatureQueryMask => IntPtr.Zero;

        public ushort FeatureQueryMaskSize => 0;

        public short get_FeatureMask(short size, ref byte Response) => 0;

        public int IsPhoneAuthorized => 0;

        public int MobileModel => model;

        public enPhoneStatus MspStatus => enPhoneStatus.phoneStatusMspNotPresent;

        public enPhoneMode MspMode => enPhoneMode.modeNone;
    }

    /// <summary>A module of a phone, of the type asked for.</summary>
    internal sealed class StandInPhoneModule : IAtlasPhoneModule
    {
        internal StandInPhoneModule(enPhoneModule type)
        {
            ModuleType = type;
        }

        public enPhoneModule ModuleType { get; }

        public IAtlasPort Port { set; internal get; }

        internal bool Running { get; private set; }

        public void PhoneResponse(int PacketSize, ref byte Data) { }

        public void Start() => Running = true;

        public void Stop() => Running = false;
    }
}
