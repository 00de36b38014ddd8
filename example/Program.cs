// Drives the library the way a caller does, against the stand-in for the native server.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using AtlasServerLib;
using AtlasServerStandIn;

StandInServer standIn = StandInServer.Register();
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

// A phone on COM3: add and start that port, then list the active objects.
standIn.AttachPhone("COM3", 0x8A2F10C4, 42);
AtlasPortConfig ports = new AtlasPortConfig();
short portId = ports.Add("COM3", "bench phone", 115200);
ports.StartPort(portId);
AtlasResources resources = new AtlasResources();
IEnumAtlasHandles handles;
Console.WriteLine($"active objects: {resources.GetHandles(enComponentCat.accAll, out handles)}");
for (handles.Next(1, out short handle, out uint fetched); fetched == 1; handles.Next(1, out handle, out fetched))
    Console.WriteLine($"  {handle}: {resources.GetClassName(handle)}, {resources.GetCategory(handle)}");
IAtlasPhone phone = (IAtlasPhone)server.get_Phone(portId);
Console.WriteLine($"phone: ESN {phone.EsnAsString}, {phone.PhoneStatus}, {phone.PhoneMode}");

server.ClientUnregister(client);
((IDisposable)provider).Dispose();
