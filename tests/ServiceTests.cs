using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using AtlasServerLib;
using AtlasServerStandIn;
using Xunit;

public class ServiceTests
{
    const int E_ACCESSDENIED = unchecked((int)0x80070005);

    /// <summary>A caller's own component, which counts the timer's calls.</summary>
    public sealed class CallerComponent : IAtlasComponent
    {
        public readonly List<int> Intervals = new List<int>();
        public readonly CountdownEvent ThreeCalls = new CountdownEvent(3);
        public string Authenticate(string InValue) => InValue;
        public void GetVersion(out short a, out short b, out short c, out short d) => a = b = c = d = 0;
        public void Start() { }
        public void Stop() { }
        public int TestComponent(enTestComponent TestNumber, int TestData) => 42;
        public void ThreadProcedure(short ThreadIndex) { }
        public void TimerProcedure(short TimerIndex, int TimeSinceLastCall)
        {
            lock (Intervals) Intervals.Add(TimeSinceLastCall);
            if (ThreeCalls.CurrentCount > 0) ThreeCalls.Signal();
        }
    }

    static List<string> Names(object snapshot)
    {
        var names = new List<string>();
        for (int i = 0; ; i++)
        {
            try { names.Add(((IThreadTraceSnapshot)snapshot).get_ThreadName(i)); }
            catch (ArgumentException) { return names; }
        }
    }

    static List<string> Snapshot(IThreadDebug debug)
    {
        debug.GetThreadSnapshot(out object snapshot);
        return Names(snapshot);
    }

    static (AtlasServer, IAtlasComponent, short) ServerWithComponent()
    {
        AtlasServer server = ServerTests.NewServer();
        AtlasPortConfig ports = new AtlasPortConfig();
        short com1 = ports.Add("COM1", "", 9600);
        IAtlasComponent component = server.ComponentCreate(ports.GetPortClassName(com1), com1, out short id);
        component.Start();
        return (server, component, id);
    }

    [Fact]
    public void ThreadsAndTimers()
    {
        var (server, component, id) = ServerWithComponent();
        var internals = (IAtlasServerInternal)server;
        internals.ThreadStart(id, 1);
        Assert.Equal(new[] { $"thread {id}.1" }, Snapshot((IThreadDebug)server));
        component.Stop();
        for (DateTime end = DateTime.UtcNow.AddSeconds(5); Snapshot((IThreadDebug)server).Count > 0 && DateTime.UtcNow < end;) Thread.Sleep(10);
        Assert.Empty(Snapshot((IThreadDebug)server));
        Assert.Throws<ArgumentException>(() => internals.ThreadStart(999, 1));

        var caller = new CallerComponent();
        internals.TimerStart(2, 20, caller);
        Assert.True(caller.ThreeCalls.Wait(5000));
        internals.TimerStop(2, caller);
        // Each call gets the milliseconds since the one before: three of them span about three intervals.
        lock (caller.Intervals) Assert.InRange(caller.Intervals.Take(3).Sum(), 40, 5000);
        Assert.Throws<ArgumentException>(() => internals.TimerStop(2, caller));
    }

    [Fact]
    public void ThreadSnapshots()
    {
        var (server, component, id) = ServerWithComponent();
        var internals = (IAtlasServerInternal)server;
        internals.ThreadStart(id, 3);
        internals.TimerStart(4, 60000, component);
        var expected = new[] { $"thread {id}.3", $"timer {id}.4" };
        Assert.Equal(expected, Snapshot((IThreadDebug)server));
        Assert.Equal(expected, Snapshot((IThreadDebug)new AtlasPortConfig()));
        internals.TimerStop(4, component);
        component.Stop();

        ThreadTraceSnapshot snapshot = new ThreadTraceSnapshot();
        Assert.Throws<ArgumentException>(() => snapshot.get_ThreadName(0));
        snapshot.AddThread(7, "worker");
        Assert.Equal("worker", snapshot.get_ThreadName(0));
        Assert.Empty(Names(new ThreadTraceSnapshot()));
    }

    [Fact]
    public void SecurityIsRefused()
    {
        StandInServer standIn = StandInServer.Register();
        standIn.AttachPhone("COM1", 0xBEEF, 9);
        AtlasServer server = new AtlasServer();
        AtlasPortConfig ports = new AtlasPortConfig();
        short com1 = ports.Add("COM1", "", 9600);
        ports.StartPort(com1);

        byte[] models = Enumerable.Repeat((byte)0xFF, 256).ToArray();
        new AtlasSecurity().AuthorizedModels(models);
        Assert.All(models, b => Assert.Equal(0, b));
        Assert.Equal(0, ((IAtlasServerInternal)server).IsPhoneAuthorized(com1));
        Assert.Equal(0, ((IAtlasPhone)server.get_Phone(com1)).IsPhoneAuthorized);
        Assert.Equal(E_ACCESSDENIED, Record.Exception(() => ((IAtlasComponent)server).Authenticate("key")).HResult);
        Assert.Equal(E_ACCESSDENIED, Record.Exception(() => ((IAtlasComponent)server.get_Phone(com1)).Authenticate("key")).HResult);
    }

    [Fact]
    public void MobileIdentity()
    {
        StandInServer standIn = StandInServer.Register();
        standIn.AttachPhone("COM1", 0xBEEF, 9);
        standIn.AttachPhone("COM2", 0xF00D, 11);
        AtlasMobileIdent ident = ((IAtlasResources2)new AtlasServer().GetIAtlasResources()).GetIAtlasMobileIdent();

        ident.GetDeviceMobileId(77, 0xF00D, 0, out MobileId id);
        Assert.Equal((77u, "0000F00D", 11u, IntPtr.Zero), (id.nID, id.Name, id.msmType, id.pESN));
        Assert.Throws<ArgumentException>(() => ident.GetDeviceMobileId(77, 0xABC, 0, out _));
        MobileId[] ids = new MobileId[3];
        ident.CoBulkStructCopy(0, 3, ids, out uint fetched, 0);
        Assert.Equal((2u, 9u, 11u), (fetched, ids[0].msmType, ids[1].msmType));
        ident.CoBulkStructCopy(2, 1, ids, out fetched, 0);
        Assert.Equal(0u, fetched);

        ident.GetFlashPrgDescList(out StringVector list);
        Assert.NotEqual(0u, list.nEntries);
        for (uint i = 0; i < list.nEntries; i++)
        {
            ident.GetFlashPrgName(i, out string name);
            Assert.Equal(name, Marshal.PtrToStringBSTR(Marshal.ReadIntPtr(list.text, (int)i * IntPtr.Size)));
        }
        Assert.Throws<ArgumentException>(() => ident.GetFlashPrgName(list.nEntries, out _));
    }

    [Fact]
    public void Lists()
    {
        AtlasServer server = ServerTests.NewServer();
        short a = server.ClientRegister("a", "host", 1, 0), b = server.ClientRegister("b", "host", 2, 0), c = server.ClientRegister("c", "host", 3, 0);
        server.ClientUnregister(b);

        AtlasServerListClients clients = new AtlasServerListClients();
        Assert.Equal((a, c), (clients.GetListIdFromIndex(0), clients.GetListIdFromIndex(1)));
        Assert.Throws<ArgumentException>(() => clients.GetListIdFromIndex(2));
        Assert.Throws<ArgumentException>(() => new AtlasServerListKeys().GetListIdFromIndex(0));
        Assert.Throws<ArgumentException>(() => new AtlasServerListScriptObjects().GetListIdFromIndex(0));
    }
}
