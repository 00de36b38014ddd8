/*
 * Tests client registration, shutdown and restart, and how the event provider returned by
 * NewProvider advises and unadvises sinks on the server. NewServer registers a new StandInServer
 * and then creates the AtlasServer that works on it; the port tests use it as well. Sinks asks the
 * server's component for testNumConnectionPointClients, so a test can check after each += and -=
 * how many sinks are connected.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using AtlasServerLib;
using AtlasServerStandIn;
using Xunit;

// Every test registers its own stand-in server in one process-wide table, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ServerTests
{
    internal static AtlasServer NewServer()
    {
        StandInServer.Register();
        return new AtlasServer();
    }

    // What the runtime does on .NET Framework when a handler is added to the server's events.
    internal static IAtlasServerEvents_Event NewProvider(AtlasServer server)
    {
        // The attribute names the provider class, which is created with the server as its
        // argument; adding a handler to the provider advises a sink.
        var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(IAtlasServerEvents_Event), typeof(ComEventInterfaceAttribute));
        return (IAtlasServerEvents_Event)Activator.CreateInstance(attribute.EventProvider, server);
    }

    static int Sinks(AtlasServer server) => ((IAtlasComponent)server).TestComponent(enTestComponent.testNumConnectionPointClients, 0);

    [Fact]
    public void ServerSession()
    {
        AtlasServer server = NewServer();
        Assert.True(Marshal.IsComObject(server));
        server.WaitForServerRunning();
        short first = server.ClientRegister("a", "host", 1, 0);
        short second = server.ClientRegister("b", "host", 2, 1);
        // Client ids grow with each registration, and an id cannot be unregistered twice.
        Assert.True(second > first);
        server.ClientUnregister(first);
        Assert.Throws<ArgumentException>(() => server.ClientUnregister(first));

        server.RequestServerShutdown();
        // After a shutdown request, a wait of 50 fails with a COMException; Start through
        // IAtlasComponent makes the same wait succeed.
        var stopped = Assert.Throws<COMException>(() => server.WaitForServerRunning(50));
        Assert.Equal(unchecked((int)0x80004005), stopped.ErrorCode);
        ((IAtlasComponent)server).Start();
        server.WaitForServerRunning(50);
    }

    [Fact]
    public void ServerEvents()
    {
        AtlasServer server = NewServer();
        IAtlasServerEvents_Event provider = NewProvider(server);
        var seen = new List<string>();
        provider.ServerEvent += (e, port, data) => seen.Add($"{e} {port} {data}");
        provider.TextMessage += m => seen.Add(m);

        server.SendTextMessage("hi");
        ((IAtlasServerInternal)server).RequestEvent(enServerEvent.serverEventPhoneEvent, 3, 7);
        // The shutdown request itself raises serverEventServerStopping with port and data 0, which
        // the handler records last.
        server.RequestServerShutdown();
        ((IDisposable)provider).Dispose();

        Assert.Equal(new[] { "hi", "serverEventPhoneEvent 3 7", "serverEventServerStopping 0 0" }, seen);
        // Disposing the provider leaves no sink connected.
        Assert.Equal(0, Sinks(server));
    }

    [Fact]
    public void ProviderAdvisesEachHandlerAndRemovesOneAtATime()
    {
        AtlasServer server = NewServer();
        IAtlasServerEvents_Event provider = NewProvider(server);
        int calls = 0;
        IAtlasServerEvents_TextMessageEventHandler handler = m => calls++;
        IAtlasServerEvents_TextMessageEventHandler other = m => calls += 100;

        // Each += advises its own sink, even for the same handler; removing a handler never added
        // changes nothing, so one message calls the handler twice.
        provider.TextMessage += handler;
        provider.TextMessage += handler;
        Assert.Equal(2, Sinks(server));
        provider.TextMessage -= other;
        Assert.Equal(2, Sinks(server));
        server.SendTextMessage("x");
        Assert.Equal(2, calls);

        // Each -= unadvises one sink, and a -= with none left neither throws nor changes the
        // count.
        provider.TextMessage -= handler;
        Assert.Equal(1, Sinks(server));
        provider.TextMessage -= handler;
        Assert.Equal(0, Sinks(server));
        provider.TextMessage -= handler;

        // The handler can be added again afterwards; one message then raises calls from 2 to 3.
        provider.TextMessage += handler;
        Assert.Equal(1, Sinks(server));
        server.SendTextMessage("x");
        Assert.Equal(3, calls);
        ((IDisposable)provider).Dispose();
    }

    [Fact]
    public void ProviderSharesOneConnectionBetweenBothKinds()
    {
        AtlasServer server = NewServer();
        IAtlasServerEvents_Event provider = NewProvider(server);
        var seen = new List<string>();
        IAtlasServerEvents_ServerEventEventHandler onEvent = (e, port, data) => seen.Add(e.ToString());
        IAtlasServerEvents_TextMessageEventHandler onText = m => seen.Add(m);

        // Handlers of both kinds share one sink, so removing the server-event handler still leaves
        // one sink that delivers text.
        provider.ServerEvent += onEvent;
        provider.TextMessage += onText;
        provider.ServerEvent -= onEvent;
        Assert.Equal(1, Sinks(server));
        // The sink left is set for text messages only and ignores server events.
        ((IAtlasServerInternal)server).RequestEvent(enServerEvent.serverEventPhoneEvent, 0, 0);
        server.SendTextMessage("still connected");
        provider.TextMessage -= onText;
        Assert.Equal(0, Sinks(server));

        // With only the server-event handler added, the text message is not recorded and the phone
        // event is.
        provider.ServerEvent += onEvent;
        server.SendTextMessage("ignored");
        ((IAtlasServerInternal)server).RequestEvent(enServerEvent.serverEventPhoneEvent, 0, 0);
        ((IDisposable)provider).Dispose();
        Assert.Equal(new[] { "still connected", "serverEventPhoneEvent" }, seen);
    }

    [Fact]
    public void ProviderDisposeUnadvisesEverySink()
    {
        AtlasServer server = NewServer();
        IAtlasServerEvents_Event provider = NewProvider(server);
        int calls = 0;
        provider.ServerEvent += (e, port, data) => calls++;
        provider.TextMessage += m => calls++;
        provider.TextMessage += m => calls++;
        // Three handlers give three sinks; Dispose unadvises all of them, so no handler runs for
        // the later message.
        Assert.Equal(3, Sinks(server));

        ((IDisposable)provider).Dispose();
        Assert.Equal(0, Sinks(server));
        server.SendTextMessage("x");
        Assert.Equal(0, calls);
    }
}
