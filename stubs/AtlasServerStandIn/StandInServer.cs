// Stand-in for the native AtlasServer COM server, which commands phones on serial ports and can't
// be had here. It keeps its state in memory; Register() plugs it into Mono's table of creation
// callbacks, so that `new AtlasServer()` reaches it (see ../shared/MONO-COM.md, point 2).
namespace AtlasServerStandIn
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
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
        readonly StandInSecurity security = new StandInSecurity();
        readonly StandInEmptyList keyList = new StandInEmptyList(), scriptObjectList = new StandInEmptyList();
        readonly StandInClientList clientList;
        readonly StandInFactory factory;
        internal readonly StandInMobileIdent MobileIdent;
        /// <summary>The threads and timers running now, by their names.</summary>
        readonly List<Worker> workers = new List<Worker>();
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
            clientList = new StandInClientList(this);
            factory = new StandInFactory(this);
            MobileIdent = new StandInMobileIdent(this);
        }

        /// <summary>A thread or timer that the server runs for a component.</summary>
        sealed class Worker
        {
            internal string Name;
            internal short Index;
            internal IAtlasComponent Component;
            internal Timer Timer;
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
                table[typeof(AtlasServerFactoryClass)] = Creation(() => server.factory);
                table[typeof(AtlasSecurityClass)] = Creation(() => server.security);
                table[typeof(AtlasMobileIdentClass)] = Creation(() => server.MobileIdent);
                table[typeof(AtlasServerListClientsClass)] = Creation(() => server.clientList);
                table[typeof(AtlasServerListKeysClass)] = Creation(() => server.keyList);
                table[typeof(AtlasServerListScriptObjectsClass)] = Creation(() => server.scriptObjectList);
                table[typeof(ThreadTraceSnapshotClass)] = Creation(() => new StandInSnapshot());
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

        /// <summary>The instance id of the client registered Index-th among those still registered.</summary>
        internal short ClientIdAt(short Index)
        {
            lock (Gate)
            {
                if (Index < 0 || Index >= clients.Count) throw new ArgumentException("No client is at this index.", nameof(Index));
                return clients[Index].Id;
            }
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

        public AtlasSecurity GetIAtlasSecurity() => security;

        #endregion

        #region IAtlasComponent

        public string Authenticate(string InValue) => throw new UnauthorizedAccessException("The stand-in authorizes nothing.");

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
            lock (Gate)
            {
                running = false;
                Monitor.PulseAll(Gate);
            }
        }

        public int TestComponent(enTestComponent TestNumber, int TestData)
        {
            if (TestNumber == enTestComponent.testNumConnectionPointClients) return connectionPoint.Sinks.Length;
            return TestData;
        }

        /// <summary>Runs until the server stops.</summary>
        public void ThreadProcedure(short ThreadIndex)
        {
            lock (Gate)
                while (running) Monitor.Wait(Gate);
        }

        /// <summary>The stand-in server has no periodic work of its own.</summary>
        public void TimerProcedure(short TimerIndex, int TimeSinceLastCall) { }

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

        /// <summary>Calls the component's ThreadProcedure on a thread of its own.</summary>
        public void ThreadStart(short ComponentInstanceId, short ThreadIndex)
        {
            lock (Gate)
            {
                StandInComponent component = Object(ComponentInstanceId);
                Worker worker = new Worker { Name = $"thread {ComponentInstanceId}.{ThreadIndex}", Index = ThreadIndex, Component = component };
                workers.Add(worker);
                new Thread(() =>
                {
                    try { component.ThreadProcedure(ThreadIndex); }
                    finally { lock (Gate) workers.Remove(worker); }
                }) { Name = worker.Name, IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Calls pComp.TimerProcedure each interval, with the milliseconds since the last call, until
        /// TimerStop. The timer is named after the id that the component reports for testInstanceId.
        /// </summary>
        public void TimerStart(short TimerIndex, int IntervalMilliseconds, IAtlasComponent pComp)
        {
            int id = pComp.TestComponent(enTestComponent.testInstanceId, 0);
            Worker worker = new Worker { Name = $"timer {id}.{TimerIndex}", Index = TimerIndex, Component = pComp };
            Stopwatch sinceLastCall = Stopwatch.StartNew();
            lock (Gate)
            {
                workers.Add(worker);
                // One call at a time, so that each gets the time since the one before.
                worker.Timer = new Timer(state =>
                {
                    lock (worker)
                    {
                        int elapsed = (int)sinceLastCall.ElapsedMilliseconds;
                        sinceLastCall.Restart();
                        pComp.TimerProcedure(TimerIndex, elapsed);
                    }
                }, null, IntervalMilliseconds, IntervalMilliseconds);
            }
        }

        public void TimerStop(short TimerIndex, IAtlasComponent pComp)
        {
            lock (Gate)
            {
                Worker worker = workers.FirstOrDefault(w => w.Timer != null && w.Index == TimerIndex && w.Component == pComp)
                    ?? throw new ArgumentException("No timer runs with this index and component.", nameof(TimerIndex));
                worker.Timer.Dispose();
                workers.Remove(worker);
            }
        }

        /// <summary>The stand-in authorizes no phone.</summary>
        public int IsPhoneAuthorized(short PortId)
        {
            lock (Gate) Port(PortId);
            return 0;
        }

        #endregion

        /// <summary>A new snapshot that names each thread and timer running now.</summary>
        public void GetThreadSnapshot(out object pUnkSnapshot)
        {
            StandInSnapshot snapshot = new StandInSnapshot();
            lock (Gate)
                foreach (Worker worker in workers) snapshot.AddThread(0, worker.Name);
            pUnkSnapshot = snapshot;
        }

        #region IConnectionPointContainer

        /// <summary>
        /// This throws, so a COM caller gets E_NOTIMPL, while a COM connection point container
        /// hands out an enumerator over its connection points (here only the one for
        /// IAtlasServerEvents that FindConnectionPoint serves).
        /// </summary>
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
