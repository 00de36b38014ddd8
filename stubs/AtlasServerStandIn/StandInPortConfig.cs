// Stand-in for the native server's port configuration: the configured serial ports, kept in memory.
// Starting a port lists its port object, and the phone attached to it, among the active objects.
namespace AtlasServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Runtime.InteropServices;
    using AtlasServerLib;

    /// <summary>One configured port.</summary>
    internal sealed class PortEntry
    {
        internal short Id;
        internal string Name, Label;
        internal int Rate, FlowControl, TraceCategory;
        internal mobileDetect Detection;
        internal portShutdown Shutdown;
        internal bool Disabled, Running;

        internal PortEntry Copy() => (PortEntry)MemberwiseClone();
    }

    internal sealed class StandInPortConfig : AtlasPortConfig, IAtlasPortConfig3, IThreadDebug
    {
        readonly StandInServer server;
        short lastPortId;

        internal StandInPortConfig(StandInServer server)
        {
            this.server = server;
        }

        /// <summary>The configured ports, by id.</summary>
        internal readonly SortedDictionary<short, PortEntry> Ports = new SortedDictionary<short, PortEntry>();

        /// <summary>The address and port that StartServer was given.</summary>
        internal IPEndPoint ServerEndPoint { get; private set; }

        PortEntry Port(short PortId) => server.Port(PortId);

        public short Add(string bstrPortName, string bstrLabel, int PortRate)
        {
            lock (server.Gate)
            {
                if (Ports.Values.Any(p => p.Name == bstrPortName))
                    throw new ArgumentException("A port of this name is already added.", nameof(bstrPortName));
                PortEntry port = new PortEntry { Id = ++lastPortId, Name = bstrPortName, Label = bstrLabel, Rate = PortRate };
                Ports.Add(port.Id, port);
                return port.Id;
            }
        }

        public short GetPortIds(out IEnumAtlasHandles ppHandles)
        {
            lock (server.Gate)
            {
                ppHandles = new StandInEnum(Ports.Keys.Cast<object>());
                return (short)Ports.Count;
            }
        }

        public void GetPortNames(enPortStateType __MIDL_0015, out IEnumAtlasNames ppPortNames)
        {
            lock (server.Gate)
                ppPortNames = new StandInEnum(Ports.Values.Where(p => __MIDL_0015 == enPortStateType.ALL_PORTS || p.Disabled).Select(p => p.Name));
        }

        public string GetPortClassName(short PortId)
        {
            lock (server.Gate) Port(PortId);
            return typeof(StandInPort).FullName;
        }

        public string GetPortLabel(short PortId)
        {
            lock (server.Gate) return Port(PortId).Label;
        }

        public string GetPortName(short PortId)
        {
            lock (server.Gate) return Port(PortId).Name;
        }

        public int GetPortRate(short PortId)
        {
            lock (server.Gate) return Port(PortId).Rate;
        }

        public short GetPortIdByPortName(string bstrName)
        {
            lock (server.Gate)
            {
                PortEntry port = Ports.Values.FirstOrDefault(p => p.Name == bstrName);
                if (port == null) throw new ArgumentException("No port has this name.", nameof(bstrName));
                return port.Id;
            }
        }

        public void Remove(short PortId)
        {
            lock (server.Gate)
            {
                StopPort(PortId);
                Ports.Remove(PortId);
            }
        }

        public void Enable(short PortId)
        {
            lock (server.Gate) Port(PortId).Disabled = false;
        }

        public void Disable(short PortId)
        {
            lock (server.Gate)
            {
                StopPort(PortId);
                Port(PortId).Disabled = true;
            }
        }

        public void SetPortRate(short PortId, int PortRate)
        {
            lock (server.Gate) Port(PortId).Rate = PortRate;
        }

        public void SetPortLabel(short PortId, string Label)
        {
            lock (server.Gate) Port(PortId).Label = Label;
        }

        public void StartPort(short PortId)
        {
            lock (server.Gate)
            {
                PortEntry port = Port(PortId);
                if (port.Disabled) throw new COMException("The port is disabled.", StandInServer.E_FAIL);
                if (port.Running) return;
                port.Running = true;
                StandInPort portObject = new StandInPort(server, PortId);
                server.List(portObject);
                portObject.Start();
                portObject.PortOpen(port.Name);
                if (server.Attached.TryGetValue(port.Name, out StandInServer.AttachedPhone attached))
                {
                    StandInPhone phone = new StandInPhone(server, PortId, attached.Esn, attached.Model);
                    server.List(phone);
                    phone.ConnectToPort(portObject);
                    phone.Start();
                }
            }
        }

        public void StopPort(short PortId)
        {
            lock (server.Gate)
            {
                Port(PortId).Running = false;
                foreach (StandInComponent component in server.Objects.Values.Where(o => o.PortId == PortId).ToList())
                    server.Unlist(component.ObjectId, true);
            }
        }

        short IAtlasPortConfig3.Count
        {
            get { lock (server.Gate) return (short)Ports.Count; }
        }

        enPortConfigStatus IAtlasPortConfig3.this[short PortId]
        {
            get
            {
                lock (server.Gate)
                {
                    PortEntry port = Port(PortId);
                    enPortConfigStatus status = port.Running ? enPortConfigStatus.portConfigRunning : enPortConfigStatus.portConfigStopped;
                    return port.Disabled ? status | enPortConfigStatus.portConfigDisabled : status;
                }
            }
        }

        public int get_CTSRTSFlowControl(short PortId)
        {
            lock (server.Gate) return Port(PortId).FlowControl;
        }

        public void set_CTSRTSFlowControl(short PortId, int pEnable)
        {
            lock (server.Gate) Port(PortId).FlowControl = pEnable;
        }

        public mobileDetect get_MobileDetection(short PortId)
        {
            lock (server.Gate) return Port(PortId).Detection;
        }

        public void set_MobileDetection(short PortId, mobileDetect pMode)
        {
            lock (server.Gate) Port(PortId).Detection = pMode;
        }

        public int get_TraceCategory(short PortId)
        {
            lock (server.Gate) return Port(PortId).TraceCategory;
        }

        public void set_TraceCategory(short PortId, int pTrace)
        {
            lock (server.Gate) Port(PortId).TraceCategory = pTrace;
        }

        public portShutdown get_PortShutdownOption(short PortId)
        {
            lock (server.Gate) return Port(PortId).Shutdown;
        }

        public void set_PortShutdownOption(short PortId, portShutdown pOption)
        {
            lock (server.Gate) Port(PortId).Shutdown = pOption;
        }

        /// <summary>The stand-in keeps no stream log, so closing it only checks the port.</summary>
        public void SendStreamCloseLog(short PortId)
        {
            lock (server.Gate) Port(PortId);
        }

        public void StartServer(string serverIp, string ServerPort)
        {
            if (!IPAddress.TryParse(serverIp, out IPAddress address))
                throw new ArgumentException("Not an IP address.", nameof(serverIp));
            if (!ushort.TryParse(ServerPort, out ushort port) || port == 0)
                throw new ArgumentException("Not a TCP port.", nameof(ServerPort));
            lock (server.Gate) ServerEndPoint = new IPEndPoint(address, port);
        }

        public void GetThreadSnapshot(out object pUnkSnapshot) => server.GetThreadSnapshot(out pUnkSnapshot);
    }
}
