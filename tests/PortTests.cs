/*
 * Drives the port configuration, the resource table, phone and port objects, component creation
 * and configuration save and load through the AtlasServerLib types. Each test first registers a
 * new StandInServer, directly or through ServerTests.NewServer, and the AtlasPortConfig,
 * AtlasResources and AtlasServer objects created afterwards all work on that server's state. So
 * ports added through one object show up in the others, and a phone attached with AttachPhone is
 * reached through the port it was attached to. Two helpers drain the name and handle enumerators.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using AtlasServerLib;
using AtlasServerStandIn;
using Xunit;

public class PortTests
{
    /// <summary>
    /// Calls Next for one name at a time and stops when fetched is no longer 1, so an empty
    /// enumerator gives an empty list.
    /// </summary>
    static List<string> Names(IAtlasPortConfig ports, enPortStateType state)
    {
        var names = new List<string>();
        ports.GetPortNames(state, out IEnumAtlasNames e);
        for (e.Next(1, out string name, out uint fetched); fetched == 1; e.Next(1, out name, out fetched)) names.Add(name);
        return names;
    }

    /// <summary>
    /// Drains e from its current position, so a second call returns only what is left unless Reset
    /// is called first.
    /// </summary>
    static List<short> Handles(IEnumAtlasHandles e)
    {
        var handles = new List<short>();
        for (e.Next(1, out short handle, out uint fetched); fetched == 1; e.Next(1, out handle, out fetched)) handles.Add(handle);
        return handles;
    }

    [Fact]
    public void PortConfiguration()
    {
        // The AtlasPortConfig created after this registration works on the new server's port list.
        ServerTests.NewServer();
        AtlasPortConfig ports = new AtlasPortConfig();
        var ports3 = (IAtlasPortConfig3)ports;
        short com1 = ports.Add("COM1", "one", 9600);
        short com2 = ports.Add("COM2", "two", 19200);
        // A port name already in the list is rejected even when the label differs.
        Assert.Throws<ArgumentException>(() => ports.Add("COM1", "again", 9600));
        Assert.Equal(com2, ports.GetPortIdByPortName("COM2"));

        ports.SetPortLabel(com1, "first");
        ports.SetPortRate(com1, 57600);
        ports.set_CTSRTSFlowControl(com1, 1);
        ports.set_MobileDetection(com1, mobileDetect.mobileDetectDSR);
        ports.set_TraceCategory(com1, 7);
        ports.set_PortShutdownOption(com1, portShutdown.portShutdownRelease);
        // Tuples compare element by element, so each assertion checks every setter above against
        // its getter for the same port id.
        Assert.Equal(("COM1", "first", 57600), (ports.GetPortName(com1), ports.GetPortLabel(com1), ports.GetPortRate(com1)));
        Assert.Equal((1, mobileDetect.mobileDetectDSR, 7, portShutdown.portShutdownRelease),
            (ports.get_CTSRTSFlowControl(com1), ports.get_MobileDetection(com1), ports.get_TraceCategory(com1), ports.get_PortShutdownOption(com1)));

        // COM2 was never started, so after Disable the IAtlasPortConfig3 indexer reports both the
        // stopped and the disabled flag.
        ports.Disable(com2);
        Assert.Equal(enPortConfigStatus.portConfigStopped | enPortConfigStatus.portConfigDisabled, ports3[com2]);
        Assert.Equal(new[] { "COM2" }, Names(ports, enPortStateType.DISABLED_PORTS));
        // Once enabled and started, the status is running alone, with neither earlier flag.
        ports.Enable(com2);
        ports.StartPort(com2);
        Assert.Equal(enPortConfigStatus.portConfigRunning, ports3[com2]);
        ports3.SendStreamCloseLog(com2);
        Assert.Equal(2, ports3.Count);
        // ALL_PORTS lists the ports in the order they were added.
        Assert.Equal(new[] { "COM1", "COM2" }, Names(ports, enPortStateType.ALL_PORTS));

        // After removal the old id no longer resolves: GetPortIds counts and enumerates only COM2,
        // and GetPortName throws.
        ports.Remove(com1);
        Assert.Equal(1, ports.GetPortIds(out IEnumAtlasHandles ids));
        Assert.Equal(new[] { com2 }, Handles(ids));
        Assert.Throws<ArgumentException>(() => ports.GetPortName(com1));

        // Address and port are strings; a malformed address or a non-numeric port is rejected with
        // ArgumentException.
        ports3.StartServer("127.0.0.1", "5000");
        Assert.Throws<ArgumentException>(() => ports3.StartServer("not an address", "5000"));
        Assert.Throws<ArgumentException>(() => ports3.StartServer("127.0.0.1", "port"));
    }

    [Fact]
    public void Resources()
    {
        // The phone is attached to COM1 before any port exists; once both ports are started, COM1
        // counts as a port and a phone, COM2 only as a port.
        StandInServer standIn = StandInServer.Register();
        standIn.AttachPhone("COM1", 0x1234ABCD, 5);
        AtlasPortConfig ports = new AtlasPortConfig();
        short com1 = ports.Add("COM1", "", 9600), com2 = ports.Add("COM2", "", 9600);
        ports.StartPort(com1);
        ports.StartPort(com2);
        AtlasResources resources = new AtlasResources();

        // Two ports plus one phone give three components for accAll.
        Assert.Equal((2, 1, 3, 1), (resources.GetCategoryCount(enComponentCat.accPort), resources.GetCategoryCount(enComponentCat.accPhone),
            resources.GetCategoryCount(enComponentCat.accAll), resources.GetActivePhoneCount()));
        // The categories are flags, so their OR selects ports and phones together.
        Assert.Equal(3, resources.GetHandles(enComponentCat.accPort | enComponentCat.accPhone, out IEnumAtlasHandles handles));
        // After Skip(1) two handles remain; the clone keeps its own position, so draining the
        // original leaves the clone's two, and Reset brings the original back to three.
        handles.Skip(1);
        handles.Clone(out IEnumAtlasHandles clone);
        Assert.Equal(2, Handles(handles).Count);
        Assert.Equal(2, Handles(clone).Count);
        handles.Reset();
        Assert.Equal(3, Handles(handles).Count);

        short phone = resources.GetPhoneHandleByPortId(com1);
        Assert.Equal(com1, resources.GetPortId(phone));
        Assert.Equal(enComponentCat.accPhone, resources.GetCategory(phone));
        // Two lookups of the same phone give the same class name, while a phone and a port differ
        // in class id.
        Assert.Equal(resources.GetClassName(phone), resources.GetClassName(resources.GetPhoneHandleByPortId(com1)));
        Assert.NotEqual(resources.GetClassId(phone), resources.GetClassId(resources.GetPortHandleByPortId(com2)));
        Assert.Equal(0x1234ABCDu, resources.GetEsnByPortId(com1));
        Assert.Equal(com1, resources.GetPortIdFromEsn(0x1234ABCD));
        Assert.Equal(0x1234ABCDu, resources.GetPhone(phone).Esn);
        Assert.Equal("COM2", resources.GetPortByPortId(com2).PortName);
        // COM2 has no phone, so looking one up by its port id, or through its port handle, throws.
        Assert.Throws<ArgumentException>(() => resources.GetPhoneHandleByPortId(com2));
        Assert.Throws<ArgumentException>(() => resources.GetPhone(resources.GetPortHandleByPortId(com2)));
        Assert.Equal(1, resources.GetPhones(out IEnumAtlasPhones phones));
        phones.Next(1, out IAtlasPhone first, out uint fetched);
        Assert.Equal((0x1234ABCDu, 1u), (first.Esn, fetched));

        // Removing the phone handle empties the phone category but leaves the port configuration
        // reachable.
        resources.Remove(phone, 1);
        Assert.Equal(0, resources.GetCategoryCount(enComponentCat.accPhone));
        Assert.Equal("COM2", resources.GetIAtlasPortConfig().GetPortName(com2));
    }

    [Fact]
    public void PhonesAndPorts()
    {
        StandInServer standIn = StandInServer.Register();
        AtlasServer server = new AtlasServer();
        standIn.AttachPhone("COM4", 0xC0FFEE, 77);
        AtlasPortConfig ports = new AtlasPortConfig();
        short com4 = ports.Add("COM4", "", 38400);
        ports.StartPort(com4);

        var phone = (IAtlasPhone)server.get_Phone(com4);
        // EsnAsString is the ESN as eight hex digits with leading zeros, so 0xC0FFEE becomes
        // 00C0FFEE.
        Assert.Equal((0xC0FFEEu, "00C0FFEE", enPhoneStatus.phoneStatusReady, 77), (phone.Esn, phone.EsnAsString, phone.PhoneStatus, phone.MobileModel));
        Assert.Equal((enPhoneStatus.phoneStatusMspNotPresent, enPhoneMode.modeNone), (phone.MspStatus, phone.MspMode));
        phone.PingPhone(0);
        phone.SetPhoneMode(enPhoneMode.modeDiagnostic, 1000, 0);
        Assert.Equal(enPhoneMode.modeDiagnostic, phone.PhoneMode);
        phone.LockPhone(enLockMode.lockModeFail);
        Assert.Equal(1, phone.IsPhoneLocked);
        // Locking a phone that is already locked fails with a COMException.
        Assert.Equal(unchecked((int)0x80004005), Assert.Throws<COMException>(() => phone.LockPhone(enLockMode.lockModeFail)).ErrorCode);
        phone.UnlockPhone();
        Assert.Equal(0, phone.IsPhoneLocked);
        Assert.Equal(enPhoneModule.pmDiag, phone.GetPhoneModule(enPhoneModule.pmDiag, 0).ModuleType);

        IAtlasPort port = phone.Port;
        // The port keeps the configured name and rate; after PortClose it reports not open, and
        // after DisconnectFromPort the phone has no port.
        Assert.Equal(("COM4", 38400, 1, 1), (port.PortName, port.PortRate, port.bPortActive, port.bPortOpen));
        port.PortClose();
        Assert.Equal(0, port.bPortOpen);
        phone.DisconnectFromPort();
        Assert.Null(phone.Port);

        // Stopping the port makes the phone report its port as absent, and a ping then fails.
        ports.StopPort(com4);
        Assert.Equal(enPhoneStatus.phoneStatusPortNotPresent, phone.PhoneStatus);
        Assert.Throws<COMException>(() => phone.PingPhone(0));
    }

    [Fact]
    public void Components()
    {
        AtlasServer server = ServerTests.NewServer();
        AtlasPortConfig ports = new AtlasPortConfig();
        short com1 = ports.Add("COM1", "", 9600);
        AtlasResources resources = server.GetIAtlasResources();

        IAtlasComponent port = server.ComponentCreate(ports.GetPortClassName(com1), com1, out short portObject);
        // testInstanceId makes a component return its own object id, which matches the id
        // ComponentCreate handed out.
        Assert.Equal(portObject, port.TestComponent(enTestComponent.testInstanceId, 0));
        Assert.Equal(enComponentCat.accPort, resources.GetCategory(portObject));
        server.ComponentRemove(portObject);
        Assert.Throws<ArgumentException>(() => resources.GetComponent(portObject));
        // An unknown class name fails with a COMException, not an ArgumentException.
        Assert.Equal(unchecked((int)0x80040154), Assert.Throws<COMException>(() => server.ComponentCreate("NoSuch.Class", com1, out _)).ErrorCode);

        // The factory works on the same list of active objects as the server, so its component is
        // counted by the resources and removing it leaves none.
        AtlasServerFactory factory = new AtlasServerFactory();
        IAtlasComponent created = factory.CreateComponent(ports.GetPortClassName(com1), com1, out short id);
        Assert.Equal(id, factory.GetComponent(id).TestComponent(enTestComponent.testInstanceId, 0));
        Assert.Equal(1, resources.GetCategoryCount(enComponentCat.accPort));
        factory.RemoveComponent(id);
        Assert.Equal(0, resources.GetCategoryCount(enComponentCat.accAll));
    }

    [Fact]
    public void Configuration()
    {
        var server = (IAtlasServerInternal)ServerTests.NewServer();
        AtlasPortConfig ports = new AtlasPortConfig();
        short com1 = ports.Add("COM1", "kept", 9600);
        // The saved configuration holds only COM1; the Add and Remove after it change the live
        // list, and ConfigurationLoad puts the saved one back.
        server.ConfigurationSave();
        ports.Add("COM2", "added", 9600);
        ports.Remove(com1);

        server.ConfigurationLoad();
        Assert.Equal(new[] { "COM1" }, Names(ports, enPortStateType.ALL_PORTS));
        Assert.Equal("kept", ports.GetPortLabel(com1));
        // The reloaded COM1 keeps its id and label and comes back stopped.
        Assert.Equal(enPortConfigStatus.portConfigStopped, ((IAtlasPortConfig3)ports)[com1]);
    }
}
