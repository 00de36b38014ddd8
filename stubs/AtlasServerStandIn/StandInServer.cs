// Stand-in for the native AtlasServer COM server, which commands phones on serial ports and can't
// be had here. It keeps its state in memory; Register() plugs it into Mono's table of creation
// callbacks, so that `new AtlasServer()` reaches it (see ../shared/MONO-COM.md, point 2).
namespace AtlasServerStandIn
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;
    using AtlasServerLib;

    public class StandInServer : IAtlasServer, IAtlasComponent, IAtlasServerInternal, IThreadDebug, IConnectionPointContainer
    {
        internal const int E_FAIL = unchecked((int)0x80004005);

        sealed class Client
        {
            internal short Id;
            internal string Name, Machine;
            internal int ProcessId;
        }

        internal const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        /// <summary>A phone plugged into a serial port, by the port's name.</summary>
        internal sealed class AttachedPhone
        {
            internal uint Esn;
            internal int Model;
        }

        /// <summary>The one lock over all of the stand-in's state.</summary>
        internal readonly object Gate = new object();
        readonly List<Client> clients = new List<Client>();
        readonly StandInConnectionPoint connectionPoint;
        internal readonly StandInPortConfig PortConfig;
        internal readonly StandInResources Resources;
        internal readonly Dictionary<string, AttachedPhone> Attached = new Dictionary<string, AttachedPhone>();
        /// <summary>The list of active objects, by object id.</summary>
        internal readonly SortedDictionary<short, StandInComponent> Objects = new SortedDictionary<short, StandInComponent>();
        List<PortEntry> savedConfiguration;
        bool running = true;
        short lastClientId, lastObjectId;

        StandInServer()
        {
            connectionPoint = new StandInConnectionPoint(this);
            PortConfig = new StandInPortConfig(this);
            Resources = new StandInResources(this);
        }

        /// <summary>
        /// Makes a new stand-in server and puts creation callbacks for the coclasses into Mono's
        /// table, so that every later `new AtlasServer()` returns a wrapper of it.
        /// </summary>
        public static StandInServer Register()
        {
            StandInServer server = new StandInServer();
            Hashtable table = (Hashtable)typeof(ExtensibleClassFactory)
                .GetField("hashtable", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            lock (table)
            {
                table[typeof(AtlasServerClass)] = Creation(() => server);
                table[typeof(AtlasPortConfigClass)] = Creation(() => server.PortConfig);
                table[typeof(AtlasResourcesClass)] = Creation(() => server.Resources);
                table[typeof(AtlasServerFactoryClass)] = Creation(() => server.Resources);
            }
            return server;
        }

        static ObjectCreationDelegate Creation(Func<object> create) => aggregator => Marshal.GetIUnknownForObject(create());

        /// <summary>
        /// Stands for plugging a phone into a serial port. The phone appears when that port next
        /// starts.
        /// </summary>
        public void AttachPhone(string portName, uint esn, int model)
        {
            lock (Gate) Attached[portName] = new AttachedPhone { Esn = esn, Model = model };
        }

        internal PortEntry Port(short PortId)
        {
            if (!PortConfig.Ports.TryGetValue(PortId, out PortEntry port))
                throw new ArgumentException("No port has this id.", nameof(PortId));
            return port;
        }

        internal StandInComponent Object(short ObjectId)
        {
            if (!Objects.TryGetValue(ObjectId, out StandInComponent component))
                throw new ArgumentException("No active object has this id.", nameof(ObjectId));
            return component;
        }

        internal void List(StandInComponent component)
        {
            component.ObjectId = ++lastObjectId;
            Objects.Add(component.ObjectId, component);
        }

        internal void Unlist(short ObjectId, bool stop)
        {
            StandInComponent component = Object(ObjectId);
            if (stop) component.Stop();
            Objects.Remove(ObjectId);
        }

        #region IAtlasServer

        public void WaitForServerRunning(int nMillSeconds = 0)
        {
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(nMillSeconds);
            lock (Gate)
            {
                while (!running)
                {
                    TimeSpan left = deadline - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero) throw new COMException("The server is not running.", E_FAIL);
                    Monitor.Wait(Gate, left);
                }
            }
        }

        public short ClientRegister(string ClientName, string MachineName, int ProcessId, int bShowOnClientListView)
        {
            lock (Gate)
            {
                Client client = new Client { Id = ++lastClientId, Name = ClientName, Machine = MachineName, ProcessId = ProcessId };
                clients.Add(client);
                return client.Id;
            }
        }

        public void ClientUnregister(short ClientInstanceId)
        {
            lock (Gate)
            {
                if (clients.RemoveAll(c => c.Id == ClientInstanceId) == 0)
                    throw new ArgumentException("No client has this instance id.", nameof(ClientInstanceId));
            }
        }

        public IAtlasComponent ComponentCreate(string ClassName, short PortId, out short ActiveObjectListId)
        {
            lock (Gate)
            {
                PortEntry port = Port(PortId);
                StandInComponent component;
                if (ClassName == typeof(StandInPort).FullName)
                    component = new StandInPort(this, PortId);
                else if (ClassName == typeof(StandInPhone).FullName)
                {
                    Attached.TryGetValue(port.Name, out AttachedPhone attached);
                    component = new StandInPhone(this, PortId, attached?.Esn ?? 0, attached?.Model ?? 0);
                }
                else
                    throw new COMException("The stand-in has no component class of this name.", REGDB_E_CLASSNOTREG);
                List(component);
                ActiveObjectListId = component.ObjectId;
                return component;
            }
        }

        public void ComponentRemove(short ObjectId)
        {
            lock (Gate) Unlist(ObjectId, true);
        }

        public void RequestServerShutdown()
        {
            RequestEvent(enServerEvent.serverEventServerStopping, 0, 0);
            Stop();
        }

        public void SendTextMessage(string Message)
        {
            foreach (IAtlasServerEvents sink in connectionPoint.Sinks) sink.TextMessage(Message);
        }

        public AtlasResources GetIAtlasResources() => Resources;

        public object get_Phone(short PortId) => Resources.GetPhoneByPortId(PortId);

        public AtlasSecurity GetIAtlasSecurity() => throw new NotImplementedException();

        #endregion

        #region IAtlasComponent

        public string Authenticate(string InValue) => throw new NotImplementedException();

        public void GetVersion(out short VersionMajor, out short VersionMinor, out short VersionRevision, out short VersionBuild)
        {
            Version version = typeof(StandInServer).Assembly.GetName().Version;
            VersionMajor = (short)version.Major;
            VersionMinor = (short)version.Minor;
            VersionRevision = (short)version.Revision;
            VersionBuild = (short)version.Build;
        }

        public void Start()
        {
            lock (Gate)
            {
                running = true;
                Monitor.PulseAll(Gate);
            }
        }

        public void Stop()
        {
            lock (Gate) running = false;
        }

        public int TestComponent(enTestComponent TestNumber, int TestData)
        {
            if (TestNumber == enTestComponent.testNumConnectionPointClients) return connectionPoint.Sinks.Length;
            return TestData;
        }

        public void ThreadProcedure(short ThreadIndex) => throw new NotImplementedException();

        public void TimerProcedure(short TimerIndex, int TimeSinceLastCall) => throw new NotImplementedException();

        #endregion

        #region IAtlasServerInternal

        /// <summary>
        /// Puts the saved copy of the port configuration back: ports added since are removed, and
        /// removed ones return, stopped.
        /// </summary>
        public void ConfigurationLoad()
        {
            lock (Gate)
            {
                if (savedConfiguration == null) throw new COMException("No configuration was saved.", E_FAIL);
                foreach (short id in PortConfig.Ports.Keys.Where(id => !savedConfiguration.Any(p => p.Id == id)).ToList())
                    PortConfig.Remove(id);
                foreach (PortEntry saved in savedConfiguration)
                {
                    PortEntry port = saved.Copy();
                    port.Running = PortConfig.Ports.TryGetValue(port.Id, out PortEntry current) && current.Running;
                    PortConfig.Ports[port.Id] = port;
                }
            }
        }

        /// <summary>Keeps a copy of the port configuration.</summary>
        public void ConfigurationSave()
        {
            lock (Gate) savedConfiguration = PortConfig.Ports.Values.Select(p => p.Copy()).ToList();
        }

        public void RequestEvent(enServerEvent Event, short PortId, short Data)
        {
            foreach (IAtlasServerEvents sink in connectionPoint.Sinks) sink.ServerEvent(Event, PortId, Data);
        }

        public void ThreadStart(short ComponentInstanceId, short ThreadIndex) => throw new NotImplementedException();

        public void TimerStart(short TimerIndex, int IntervalMilliseconds, IAtlasComponent pComp) => throw new NotImplementedException();

        public void TimerStop(short TimerIndex, IAtlasComponent pComp) => throw new NotImplementedException();

        public int IsPhoneAuthorized(short PortId) => throw new NotImplementedException();

        #endregion

        public void GetThreadSnapshot(out object pUnkSnapshot) => throw new NotImplementedException();

        #region IConnectionPointContainer

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotImplementedException();

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(IAtlasServerEvents).GUID)
                throw new COMException("The server has no connection point for this interface.", StandInConnectionPoint.CONNECT_E_NOCONNECTION);
            ppCP = connectionPoint.Wrapper;
        }

        #endregion
    }
}
