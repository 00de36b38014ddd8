// Stand-in for the native AtlasServer COM server, which commands phones on serial ports and can't
// be had here. It keeps its state in memory; Register() plugs it into Mono's table of creation
// callbacks, so that `new AtlasServer()` reaches it (see ../shared/MONO-COM.md, point 2).
namespace AtlasServerStandIn
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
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

        readonly object gate = new object();
        readonly List<Client> clients = new List<Client>();
        readonly StandInConnectionPoint connectionPoint;
        bool running = true;
        short lastClientId;

        StandInServer()
        {
            connectionPoint = new StandInConnectionPoint(this);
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
                table[typeof(AtlasServerClass)] = new ObjectCreationDelegate(aggregator => Marshal.GetIUnknownForObject(server));
            }
            return server;
        }

        #region IAtlasServer

        public void WaitForServerRunning(int nMillSeconds = 0)
        {
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(nMillSeconds);
            lock (gate)
            {
                while (!running)
                {
                    TimeSpan left = deadline - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero) throw new COMException("The server is not running.", E_FAIL);
                    Monitor.Wait(gate, left);
                }
            }
        }

        public short ClientRegister(string ClientName, string MachineName, int ProcessId, int bShowOnClientListView)
        {
            lock (gate)
            {
                Client client = new Client { Id = ++lastClientId, Name = ClientName, Machine = MachineName, ProcessId = ProcessId };
                clients.Add(client);
                return client.Id;
            }
        }

        public void ClientUnregister(short ClientInstanceId)
        {
            lock (gate)
            {
                if (clients.RemoveAll(c => c.Id == ClientInstanceId) == 0)
                    throw new ArgumentException("No client has this instance id.", nameof(ClientInstanceId));
            }
        }

        public IAtlasComponent ComponentCreate(string ClassName, short PortId, out short ActiveObjectListId) => throw new NotImplementedException();

        public void ComponentRemove(short ObjectId) => throw new NotImplementedException();

        public void RequestServerShutdown()
        {
            RequestEvent(enServerEvent.serverEventServerStopping, 0, 0);
            Stop();
        }

        public void SendTextMessage(string Message)
        {
            foreach (IAtlasServerEvents sink in connectionPoint.Sinks) sink.TextMessage(Message);
        }

        public AtlasResources GetIAtlasResources() => throw new NotImplementedException();

        public object get_Phone(short PortId) => throw new NotImplementedException();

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
            lock (gate)
            {
                running = true;
                Monitor.PulseAll(gate);
            }
        }

        public void Stop()
        {
            lock (gate) running = false;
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

        public void ConfigurationLoad() => throw new NotImplementedException();

        public void ConfigurationSave() => throw new NotImplementedException();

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
