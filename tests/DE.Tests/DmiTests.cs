/*
 * Checks the DMI jobs a -sapi map gets from mapi.GetApi("dmiapi"). Their data comes from the file
 * that the DE_DMI_DATA environment variable names, written as tab-separated lines into the work
 * directory. The map prints its findings to stdout, which the test matches as one string. It also
 * logs the Network Adapter ID lookup into the result XML, which Launcher.Result reads back.
 */
using Xunit;

namespace DE.Tests;

// The DMI jobs of a -sapi map (DmiApi), served by the DMI stand-in from a data file (DE_DMI_DATA).
public class DmiTests
{
    /// <summary>
    /// A component line opens a component by ID, group lines follow their component, attribute
    /// lines follow their group, and row lines hold table values in attribute order. The row lookup
    /// below passes two keys, matched against attributes 1 and 2, which the group's last field
    /// lists.
    /// </summary>
    const string Data =
        "component\t2\tNetwork Adapter\tEthernet adapter in slot 1\n" +
        "group\t1\tComponentID\tDMTF|ComponentID|001\tIdentification\t\n" +
        "attribute\t4\tSerial Number\tThe serial number\tString\tRead-Only\tSpecific\tAN-1001\n" +
        "component\t3\tNetwork Adapter\tEthernet adapter in slot 2\n" +
        "group\t1\tComponentID\tDMTF|ComponentID|001\tIdentification\t\n" +
        "attribute\t4\tSerial Number\tThe serial number\tString\tRead-Only\tSpecific\tAN-1002\n" +
        "component\t4\tOperating System\tThe installed operating system\n" +
        "group\t2\tInstalled Software\tDMTF|Software Inventory|001\tThe installed packages\t1,2\n" +
        "attribute\t1\tName\tThe package name\tString\tRead-Only\tSpecific\t\n" +
        "attribute\t2\tVersion\tThe package version\tString\tRead-Only\tSpecific\t\n" +
        "attribute\t3\tInstall Date\tWhen installed\tDate\tRead-Only\tSpecific\t\n" +
        "row\tlibc6\t2.36\t2024-01-10\nrow\tlibc6\t2.37\t2024-06-02\nrow\topenssl\t3.0.11\t2024-01-10\n";

    [Fact]
    public void MapListsComponentsFindsIdsAndReadsAttributesAndTableRows()
    {
        var run = new Launcher();
        // This must be set before Sapi starts the process, because Launcher copies Env into the
        // child's environment only at start.
        run.Env["DE_DMI_DATA"] = run.Write("dmi/data.tsv", Data);
        // GetAttributeInfo takes a component, a group, an attribute and a key array. Component 3,
        // group 1 and attribute 4 give the second adapter's serial. The keys libc6 and 2.37 select
        // the second libc6 row, whose Install Date is printed. Sound Card matches no component and
        // gives return code 4.
        run.Sapi("""
            var out = java.lang.System.out;
            var d = mapi.GetApi("dmiapi");
            out.println("registered=" + d.RegisteredWithDmiSP());
            var comps = d.GetAllComponents().GetEntities();
            var names = "";
            while (comps.hasMoreElements()) names += comps.nextElement().GetEntity("DMI_COMPONENT_INFO").GetAttribute("COMPONENT_ID") + ",";
            out.println("components " + names);
            var ids = d.GetComponentIds("Network Adapter");
            mapi.LogXMLEntity(ids);
            var a = d.GetAttributeInfo("3", "1", "4", null);
            out.println("serial=" + a.GetEntity("DMI_COMPONENT_INFO").GetEntity("DMI_GROUP_INFO").GetEntity("ATTRIBUTE_ID", "4").GetAttribute("VALUE"));
            var k = new com.peltevik.JSInterp.Array(); k[0] = "libc6"; k[1] = "2.37";
            var row = d.GetAttributeInfo("4", "2", "3", k);
            out.println("installed=" + row.GetEntity("DMI_COMPONENT_INFO").GetEntity("DMI_GROUP_INFO").GetEntity("DMI_ATTRIBUTE_DATA").GetAttribute("VALUE"));
            var none = d.GetComponentIds("Sound Card");
            out.println("unknown " + none.GetInterestingMessage() + " rc=" + none.GetReturnCode());
            """);
        Assert.Equal(0, run.ExitCode);
        // The IDs come out in file order, and each is followed by a comma because the loop appends
        // one after every ID.
        Assert.Contains("registered=true\ncomponents 2,3,4,\nserial=AN-1002\ninstalled=2024-06-02\nunknown ERROR RETRIEVING COMPONENTS rc=4\n", run.Out);
        // The Network Adapter lookup was logged with LogXMLEntity, so both adapter IDs must appear
        // in the bundled result.xml.
        string xml = run.Result();
        Assert.Contains("<COMPONENT_ID>2</COMPONENT_ID>", xml);
        Assert.Contains("<COMPONENT_ID>3</COMPONENT_ID>", xml);
    }
}
