/*
 * Runs -sapi maps for system inventory, process control, install history, services, event log, OLE
 * servers and a screen snapshot. Inputs come from this machine or from files the test prepares.
 * Those prepared inputs are an ipconfig script placed first on PATH, a registry store named by
 * DE_REGISTRY, an event log named by DE_EVENTLOG, and install logs named in motprefs. The
 * assertions then search the result XML for elements built from those inputs.
 */
using Xunit;

namespace DE.Tests;

// System inventory, processes and the Windows-only views (services, event log, OLE servers)
// of a -sapi map, answered from this machine or from the stand-ins' data.
public class SystemTests
{
    [Fact]
    public void MapGetsSystemInfoEnvironmentProcessesUsersAndNetwork()
    {
        var run = new Launcher();
        // This variable is expected back in the environment section of the result as its own
        // element.
        run.Env["DE_TEST_MARK"] = "hello-sys";
        string bin = Directory.CreateTempSubdirectory("de-bin").FullName;
        File.WriteAllText(bin + "/ipconfig", "#!/bin/sh\nprintf 'Windows IP Configuration\\n\\nEthernet adapter LAN:\\n\\n   Description . . : Intel PRO/100\\n   Physical Address. . : 00-11-22-33-44-55\\n\\n" +
            "Ethernet adapter LAN 2:\\n\\n   Description . . : Realtek 8139\\n   Physical Address. . : 66-77-88-99-AA-BB\\n'\n");
        // Without the execute bit, the shell would not run this script when the program looks up
        // ipconfig on PATH.
        File.SetUnixFileMode(bin + "/ipconfig", UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        // Putting the script's directory first on PATH makes it win over any other ipconfig.
        run.Env["PATH"] = bin + ":" + Environment.GetEnvironmentVariable("PATH");
        const string Services = "[HKEY_LOCAL_MACHINE\\System\\CurrentControlSet\\Services\\Tcpip\\Parameters";
        const string Cards = "[HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\NetworkCards\\";
        // The seed gives the hostname plus two network cards, each with a description and a
        // service name. Each service name leads to an interface key holding its IP address.
        run.Env["DE_REGISTRY"] = run.Write("store/registry", Services + "]\n\"Hostname\"=sz:host42\n" +
            Cards + "1]\n\"Description\"=sz:Realtek 8139\n\"ServiceName\"=sz:B\n" + Cards + "2]\n\"Description\"=sz:Intel PRO/100\n\"ServiceName\"=sz:A\n" +
            Services + "\\Interfaces\\A]\n\"IPAddress\"=sz:10.0.0.1\n" + Services + "\\Interfaces\\B]\n\"IPAddress\"=sz:10.0.0.2\n");
        run.Sapi("""
            mapi.GetGeneralSystemInfo();
            mapi.GetEnvironmentVariableInfo();
            mapi.GetProcessList();
            mapi.GetNetworkConfigurationInfo();
            var nt = mapi.GetApi("winntapi");
            mapi.LogXMLEntity(nt.GetUsers());
            mapi.LogXMLEntity(nt.GetGroups());
            mapi.LogXMLEntity(mapi.GetApi("win2kapi").GetTCPIPSettings());
            """);
        Assert.Equal(0, run.ExitCode);
        string xml = run.Result();
        Assert.Contains("<GeneralInfo>", xml);
        Assert.Contains("<DE_TEST_MARK>hello-sys</DE_TEST_MARK>", xml);
        Assert.Contains("<name>dotnet</name>", xml);
        Assert.Contains("<IPAddress>127.0.0.1</IPAddress>", xml);
        // The user and group lists are expected to include root, so the test needs a system where
        // that account exists.
        Assert.Matches("<GetUsers>[\\s\\S]*root[\\s\\S]*</GetUsers>", xml);
        Assert.Matches("<GetGroups>[\\s\\S]*root[\\s\\S]*</GetGroups>", xml);
        // each adapter's section is the one with its description, whatever the order
        Assert.Matches(@"<Description>Realtek 8139</Description>(?:(?!</EthernetAdapter>)[\s\S])*<physicalAddress>66-77-88-99-AA-BB<", xml);
        // The description's slash comes out as a space in the XML, so this pattern uses PRO 100.
        Assert.Matches(@"<Description>Intel PRO 100</Description>(?:(?!</EthernetAdapter>)[\s\S])*<physicalAddress>00-11-22-33-44-55<", xml);
    }

    [Fact]
    public void MapRunsProgramsAndKillsThemByNameAndPid()
    {
        // The sync command copies sleep to denap and exits 7, which RunProgramSync returns.
        // KillProcessByName is given denap.exe yet must end the process named denap. The pid of
        // "sleep 302" is found by matching its command line in the process list. A second kill of
        // the same pid is expected to return false because the process is gone.
        var run = new Launcher().Sapi("""
            mapi.LogMessage("sync rc=" + mapi.RunProgramSync("cp /bin/sleep denap && exit 7", true, 10), false);
            mapi.RunProgramAsync("./denap 300", true);
            mapi.RunProgramAsync("sleep 302", true);
            mapi.LogMessage("kill by name=" + mapi.KillProcessByName("denap.exe", 5) + " running after=" + mapi.IsProcessRunning("denap"), false);
            var e = mapi.GetApi("systemapi").GetProcessList().GetEntities();
            var pid = -1;
            while (e.hasMoreElements()) { var p = e.nextElement(); if (p.GetAttribute("commandLine").equals("sleep 302")) pid = java.lang.Integer.parseInt(p.GetAttribute("pid")); }
            mapi.LogMessage("kill by pid=" + mapi.KillProcessByPid(pid, 5) + " again=" + mapi.KillProcessByPid(pid, 1), false);
            """);
        string xml = run.Result();
        // The sync run's exit code is also expected in the result as a returnCode element.
        Assert.Contains("<returnCode>7</returnCode>", xml);
        Assert.Contains("<msg>sync rc=7</msg>", xml);
        Assert.Contains("<msg>kill by name=true running after=false</msg>", xml);
        Assert.Contains("<msg>kill by pid=true again=false</msg>", xml);
    }

    [Fact]
    public void MapReadsInstallHistoryServicesEventLogAndOleServersFromTheStandIns()
    {
        var run = new Launcher();
        string data = Directory.CreateTempSubdirectory("de-sys").FullName;
        // Each log line starts with epoch seconds: the old entry is 90 days back and the new one
        // is now, so a 30-day history keeps only the new one.
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        File.WriteAllText(data + "/apps.log", $"{now - 90 * 86400} 01/01/2020 10:00:00,INSTALLED,Old Tool|0.9|C:\\Old\n\n{now} 03/02/2024 10:00:00,INSTALLED,Printer Tools|1.2|C:\\Printer Tools\n");
        File.WriteAllText(data + "/dlls.log", "");
        // The Motmon section tells the run where to find the application and DLL install logs
        // written above.
        File.AppendAllText(Path.Combine(run.OwnInstall(), "etc/motprefs"), $"[Motmon]\nAppsLog={data}/apps.log\nDllsLog={data}/dlls.log\n");
        run.Env["DE_EVENTLOG"] = data + "/eventlog";
        // Event log fields are tab-separated, in the order the event log query reads them.
        File.WriteAllText(data + "/eventlog", "System\t1\t03/01/2024 08:00:00\tError\tService Control Manager\t7000\tNone\tN/A\tHOST42\tThe Spooler service failed to start.\n");
        run.Env["DE_REGISTRY"] = data + "/registry";
        // The seed has a service key with its display name, and a CLSID with ProgID,
        // InprocServer32 and Insertable subkeys, plus the ProgID's own key. InprocServer32 names
        // /bin/sh, a file that exists, and the ProgID is expected as an element of the OLE server
        // list.
        File.WriteAllText(data + "/registry",
            "[HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\Spooler]\n\"Type\"=dword:16\n\"Start\"=dword:2\n\"DisplayName\"=sz:Print Spooler\n" +
            "[HKEY_CLASSES_ROOT\\CLSID\\{00000001-1111-2222-3333-444455556666}]\n@=sz:Printer Tools Document\n" +
            "[HKEY_CLASSES_ROOT\\CLSID\\{00000001-1111-2222-3333-444455556666}\\ProgID]\n@=sz:PrinterTools.Document.1\n" +
            "[HKEY_CLASSES_ROOT\\CLSID\\{00000001-1111-2222-3333-444455556666}\\InprocServer32]\n@=sz:/bin/sh\n" +
            "[HKEY_CLASSES_ROOT\\CLSID\\{00000001-1111-2222-3333-444455556666}\\Insertable]\n[HKEY_CLASSES_ROOT\\PrinterTools.Document.1]\n@=sz:Printer Tools Document\n");
        run.Sapi("""
            mapi.GetApplicationInstallHistory(30);
            var nt = mapi.GetApi("winntapi");
            mapi.LogXMLEntity(nt.GetServicesInfo());
            mapi.LogXMLEntity(nt.GetEventLogEntries("System", 0));
            mapi.GetOLEServers();
            """);
        Assert.Equal(0, run.ExitCode);
        string xml = run.Result();
        // past a blank line in the log
        Assert.Contains("<path>C:\\Printer Tools</path>", xml);
        Assert.DoesNotContain("Old Tool", xml);
        Assert.Contains("Print Spooler", xml);
        Assert.Contains("The Spooler service failed to start.", xml);
        Assert.Contains("<PrinterTools.Document.1>", xml);
    }

    [Fact]
    public void MapTakesAScreenSnapshotIntoTheResult()
    {
        // The snapshot call is expected to return true and record the bitmap's file name in the
        // result, next to the result file.
        var run = new Launcher().Sapi("""mapi.LogMessage("snapshot " + mapi.GetScreenSnapshot(), false);""");
        string xml = run.Result();
        Assert.Contains("<msg>snapshot true</msg>", xml);
        Assert.Contains("<bmp>MF100 1 snapshot.bmp</bmp>", xml);
        // BM is the signature at the start of any BMP file, so this checks that a bitmap was
        // written.
        Assert.StartsWith("BM", run.Result("snapshot.bmp"));
    }
}
