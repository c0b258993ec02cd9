using Xunit;

namespace DE.Tests;

// A5 and A6: system inventory, processes and the Windows-only views (services, event log, OLE servers)
// of a -sapi map, answered from this machine or from the stand-ins' data.
public class SystemTests
{
    [Fact]
    public void MapGetsSystemInfoEnvironmentProcessesUsersAndNetwork()
    {
        var run = new Launcher();
        run.Env["DE_TEST_MARK"] = "hello-sys";
        run.Sapi("""
            mapi.GetGeneralSystemInfo();
            mapi.GetEnvironmentVariableInfo();
            mapi.GetProcessList();
            mapi.GetNetworkConfigurationInfo();
            var nt = mapi.GetApi("winntapi");
            mapi.LogXMLEntity(nt.GetUsers());
            mapi.LogXMLEntity(nt.GetGroups());
            """);
        Assert.Equal(0, run.ExitCode);
        string xml = run.Result();
        Assert.Contains("<GeneralInfo>", xml);
        Assert.Contains("<DE_TEST_MARK>hello-sys</DE_TEST_MARK>", xml);
        Assert.Contains("<name>dotnet</name>", xml);
        Assert.Contains("<IPAddress>127.0.0.1</IPAddress>", xml);
        Assert.Matches("<GetUsers>[\\s\\S]*root[\\s\\S]*</GetUsers>", xml);
        Assert.Matches("<GetGroups>[\\s\\S]*root[\\s\\S]*</GetGroups>", xml);
    }

    [Fact]
    public void MapRunsProgramsAndKillsThemByNameAndPid()
    {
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
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        File.WriteAllText(data + "/apps.log", $"{now - 90 * 86400} 01/01/2020 10:00:00,INSTALLED,Old Tool|0.9|C:\\Old\n{now} 03/02/2024 10:00:00,INSTALLED,Printer Tools|1.2|C:\\Printer Tools\n");
        File.WriteAllText(data + "/dlls.log", "");
        File.AppendAllText(Path.Combine(run.OwnInstall(), "etc/motprefs"), $"[Motmon]\nAppsLog={data}/apps.log\nDllsLog={data}/dlls.log\n");
        run.Env["DE_EVENTLOG"] = data + "/eventlog";
        File.WriteAllText(data + "/eventlog", "System\t1\t03/01/2024 08:00:00\tError\tService Control Manager\t7000\tNone\tN/A\tHOST42\tThe Spooler service failed to start.\n");
        run.Env["DE_REGISTRY"] = data + "/registry";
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
        Assert.Contains("Printer Tools", xml);
        Assert.DoesNotContain("Old Tool", xml);
        Assert.Contains("Print Spooler", xml);
        Assert.Contains("The Spooler service failed to start.", xml);
        Assert.Contains("<PrinterTools.Document.1>", xml);
    }

    [Fact]
    public void MapTakesAScreenSnapshotIntoTheResult()
    {
        var run = new Launcher().Sapi("""mapi.LogMessage("snapshot " + mapi.GetScreenSnapshot(), false);""");
        string xml = run.Result();
        Assert.Contains("<msg>snapshot true</msg>", xml);
        Assert.Contains("<bmp>MF100 1 snapshot.bmp</bmp>", xml);
        Assert.StartsWith("BM", run.Result("snapshot.bmp"));
    }
}
