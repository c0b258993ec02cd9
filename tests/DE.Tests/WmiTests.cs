/*
 * Runs a -sapi map against a JSON WMI store written into the launcher's own install, and enables
 * it by appending a [Wbem] section to etc/motprefs. The map prints its results to standard output
 * and logs a full listing as XML. The test checks support detection, listing, single gets, reading
 * scalar and array properties, writing a property back, and the return codes for an unknown
 * namespace and an unknown instance.
 */
using Xunit;

namespace DE.Tests;

// The WMI jobs of a -sapi map (WbemApi), over the WMI stand-in's store (motprefs [Wbem] DataFile=).
public class WmiTests
{
    /// <summary>
    /// The store is keyed by namespace; the class declares Name as its key, so object paths such as
    /// Win32_Service.Name='Spooler' pick one instance.
    /// </summary>
    const string Data = """
        { "root\\cimv2": {
            "classes": { "Win32_Service": { "keys": ["Name"], "properties": { "Name": "string", "State": "string", "ProcessId": "uint32", "DependsOn": "string[]" } } },
            "instances": { "Win32_Service": [
              { "Name": "Spooler", "State": "Running", "ProcessId": 1234, "DependsOn": ["RPCSS", "http"] },
              { "Name": "W32Time", "State": "Stopped", "ProcessId": 0, "DependsOn": [] } ] } } }
        """;

    [Fact]
    public void MapListsGetsReadsAndSetsObjectsAndReportsBadPaths()
    {
        var run = new Launcher();
        // OwnInstall gives this run an install folder it can change without touching other runs.
        string install = run.OwnInstall();
        File.WriteAllText(Path.Combine(install, "wmi.json"), Data);
        // DataFile names the JSON just written by a path relative to the install folder.
        File.AppendAllText(Path.Combine(install, "etc/motprefs"), "[Wbem]\nDataFile=wmi.json\n");
        run.Sapi("""
            var out = java.lang.System.out;
            var w = mapi.GetApi("wbemapi");
            out.println("support " + w.HasWBEMSupport(null) + " " + w.HasWBEMSupport("root\\nothere"));
            var all = w.GetObjects(null, "Win32_Service");
            mapi.LogXMLEntity(all);
            out.println("objects " + all.GetReturnCode() + " " + w.GetObject(null, "Win32_Service.Name='Spooler'").GetReturnCode());
            var S = "Win32_Service.Name='Spooler'";
            out.println("pid " + w.GetObjectProperty(null, S, "ProcessId").GetAttribute("ProcessId") + " depends " + w.GetObjectProperty(null, S, "DependsOn").GetAttribute("DependsOn"));
            out.println("put " + w.putWbemObjectProperty(null, S, "State", "Paused") + " " + w.GetObjectProperty(null, S, "State").GetAttribute("State"));
            out.println("badns " + w.GetObjects("root\\nothere", "Win32_Service").GetReturnCode() + " missing " + w.GetObject(null, "Win32_Service.Name='Nope'").GetReturnCode());
            """);
        Assert.Equal(0, run.ExitCode);
        // A null namespace resolves to root\cimv2, array properties print joined with '/', and the
        // put returns 0 and is read back as Paused.
        Assert.Contains("support true false\nobjects 0 0\npid 1234 depends RPCSS/http\nput 0 Paused\nbadns 3 missing 7\n", run.Out);
        string xml = run.Result();
        Assert.Contains("<Name>Spooler</Name>", xml);
        Assert.Contains("<Name>W32Time</Name>", xml);
    }
}
