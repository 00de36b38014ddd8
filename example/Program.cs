// Drives the library the way a caller does, against the stand-in for the native server.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using AtlasServerLib;
using AtlasServerStandIn;

StandInServer.Register();
AtlasServer server = new AtlasServer();

// Under Mono the caller builds the event provider that the runtime builds on .NET Framework.
ComEventInterfaceAttribute events = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(IAtlasServerEvents_Event), typeof(ComEventInterfaceAttribute));
IAtlasServerEvents_Event provider = (IAtlasServerEvents_Event)Activator.CreateInstance(events.EventProvider, server);
provider.ServerEvent += (pVal, portId, data) => Console.WriteLine($"server event: {pVal}, port {portId}, data {data}");
provider.TextMessage += message => Console.WriteLine($"text message: {message}");

short client = server.ClientRegister("example", Environment.MachineName, Process.GetCurrentProcess().Id, 1);
Console.WriteLine($"client id: {client}");
server.SendTextMessage("hello from the example");
((IAtlasServerInternal)server).RequestEvent(enServerEvent.serverEventUpdateListActiveObjects, 0, 0);

server.ClientUnregister(client);
((IDisposable)provider).Dispose();
