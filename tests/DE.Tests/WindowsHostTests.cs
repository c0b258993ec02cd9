/*
 * Runs -sapi map scripts through a Launcher against file-backed data named in its Env, then checks
 * the messages in the result XML, the registry store file and files in the work or profiles
 * directories. Each test follows the same order: build a Launcher, write input files with Write,
 * point Env entries at them, run the script with Sapi, and only then read Result or the files,
 * since the script's effects exist only after Sapi returns. The tests cover MSI product ids and
 * properties, uninstall key deletion, building a profile's package, regex matching of window text,
 * profile generation and restore, and browser calls written to browser.log.
 */
using Xunit;

namespace DE.Tests;

// Windows Installer, windows, profiles and the browser, from a -sapi map over their stand-ins
// (DE_MSI_DATA, DE_WINDOWS_DATA, the registry store DE_REGISTRY, the browser log in the work directory).
public class WindowsHostTests
{
    [Fact]
    public void MapReadsAnMsiPackagesProductIdAndProperty()
    {
        var run = new Launcher();
        // Rows are tab-separated: a package row maps an msi path to its product id, and a property
        // row gives a property name and its value.
        run.Env["DE_MSI_DATA"] = run.Write("data/msi.tsv",
            "package\tC:\\setup\\printer.msi\t{8A2F5C1E-3B4D-4E6F-9A0B-1C2D3E4F5A6B}\nproperty\tProductName\tLaserJet Printer Tools\n");
        const string Uninstall = "[HKEY_LOCAL_MACHINE\\Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\";
        // Two Uninstall keys are written so the test can show that the delete removes one key and
        // leaves the other.
        run.Env["DE_REGISTRY"] = run.Write("store/registry", Uninstall + "OtherApp]\n\"DisplayName\"=sz:Other App\n" + Uninstall + "PrinterTools]\n\"DisplayName\"=sz:Printer Tools\n");
        // The second GetProductIDFromMSIFile asks for a path with no package row, and the expected
        // message shows it logging as an empty string.
        run.Sapi("""
            var wi = mapi.GetApi("wndinstallerapi");
            var code = wi.GetProductIDFromMSIFile("C:\\setup\\printer.msi");
            mapi.LogMessage("msi " + code + " name " + wi.GetProperty(code, "ProductName") + " unknown " + wi.GetProductIDFromMSIFile("C:\\setup\\none.msi"), false);
            mapi.LogMessage("uninstall key deleted " + wi.DeleteUnInstallKey("C:\\Apps\\PrinterTools.exe"), false);
            """);
        Assert.Contains("<msg>msi {8A2F5C1E-3B4D-4E6F-9A0B-1C2D3E4F5A6B} name LaserJet Printer Tools unknown </msg>", run.Result());
        Assert.Contains("<msg>uninstall key deleted true</msg>", run.Result());
        // the executable has no product name: only its own key goes
        string store = File.ReadAllText(run.Env["DE_REGISTRY"]);
        // OtherApp surviving shows that only the key named like the executable, PrinterTools, is
        // removed.
        Assert.Contains("Uninstall\\OtherApp]", store);
        Assert.DoesNotContain("Uninstall\\PrinterTools]", store);
    }

    [Fact]
    public void MapBuildsAndInstallsThePackageOfAProfile()
    {
        var run = new Launcher();
        // A fresh temporary directory keeps profile folders from earlier runs out of this test.
        string profiles = Directory.CreateTempSubdirectory("de-profiles").FullName;
        Directory.CreateDirectory(Path.Combine(profiles, "PrinterTools"));
        run.Env["DE_REGISTRY"] = run.Write("store/registry", $"[HKEY_LOCAL_MACHINE\\Software\\Microsoft\\Windows\\CurrentVersion\\Installer]\n\"PROFILES_DIR\"=sz:{profiles}\n");
        // The template package's ProductName is Default, yet the built package must report
        // PrinterTools, while Manufacturer is expected to carry through unchanged.
        run.Env["DE_MSI_DATA"] = run.Write("data/msi.tsv", $"package\t{profiles}/MotMSIDB.msi\t{{11111111-2222-3333-4444-555555555555}}\n" +
            "property\tProductName\tDefault\nproperty\tManufacturer\tPeltevik\n");
        // Windows Installer is there, as README says: its stand-in folder on PATH and as the System folder (msi.dll, msiexec.exe)
        string msiexec = Path.Combine(AppContext.BaseDirectory, "msiexec");
        run.Env["DE_DIRID_11"] = msiexec;
        // The colon separator is the Unix PATH form, so this setup assumes a Unix-like host.
        run.Env["PATH"] = msiexec + ":" + Environment.GetEnvironmentVariable("PATH");
        run.Sapi("""
            var wi = mapi.GetApi("wndinstallerapi");
            mapi.LogXMLEntity(wi.CreateWndInstallerPackage("PrinterTools"));
            mapi.LogXMLEntity(wi.GetProductInformation(wi.GetProductIDFromMSIFile(wi.profilerDir + "PrinterTools\\PrinterTools.msi")));
            """);
        string xml = run.Result();
        Assert.Contains("WINDOWS INSTALLER INSTALL COMPLETED SUCCESSFULLY", xml);
        Assert.Contains("<ProductName>PrinterTools</ProductName>", xml);
        Assert.Contains("<Manufacturer>Peltevik</Manufacturer>", xml);
        // The package must land in the profile's own folder under the temporary profiles
        // directory.
        Assert.True(File.Exists(Path.Combine(profiles, "PrinterTools", "PrinterTools.msi")));
    }

    [Fact]
    public void MapMatchesAnApplicationWindowByARegularExpression()
    {
        var run = new Launcher();
        // Process rows give an id and an executable path; window rows give handle, parent handle,
        // process id, a further column, class and text, so window 201 is a child of 200 in process
        // 1304.
        run.Env["DE_WINDOWS_DATA"] = run.Write("data/windows.tsv",
            "process\t1304\tC:\\Program Files\\wordpad.exe\nprocess\t1420\tC:\\WINNT\\notepad.exe\n" +
            "window\t200\t0\t1304\t1\tWordPadClass\tDocument - WordPad\nwindow\t201\t200\t1304\t1\tRICHEDIT50W\tDear Sir, the printer is offline.\n" +
            "window\t300\t0\t1420\t1\tNotepad\treadme.txt - Notepad\n");
        run.Sapi("""
            var w = mapi.GetApi("wndcontextapi");
            var hit = w.MatchWindowText("note.*pad");
            mapi.LogMessage("hit " + hit + " | " + w.GetLastWindowMatch() + " | " + com.peltevik.api.WndContextApi.GetLastWindowMatchPID(), false);
            var miss = w.MatchWindowText("excel");
            mapi.LogMessage("miss " + miss + " | " + com.peltevik.api.WndContextApi.GetLastWindowMatchPID(), false);
            var app = w.MatchAppWindowText("wordpad", "printer is (\\w+)");
            mapi.LogMessage("app " + w.GetLastAppWindowMatch() + " | " + com.peltevik.api.WndContextApi.GetLastAppWindowMatchPID(), false);
            """);
        string xml = run.Result();
        Assert.Contains("<msg>hit readme.txt - Notepad | Notepad | 1420</msg>", xml);
        Assert.Contains("<msg>miss null | -1</msg>", xml);
        Assert.Contains("<msg>app printer is offline | 1304</msg>", xml);
    }

    [Fact]
    public void MapGeneratesAProfileAndReadsItBack()
    {
        var run = new Launcher();
        string profiles = Directory.CreateTempSubdirectory("de-profiles").FullName;
        // the profile stand-in keeps profiles where WndInstallerApi.AsstKey says; ProfilerApi looks in its own key
        run.Env["DE_REGISTRY"] = run.Write("store/registry", $"[HKEY_LOCAL_MACHINE\\Software\\Microsoft\\Windows\\CurrentVersion\\Installer]\n\"PROFILES_DIR\"=sz:{profiles}\n" +
            $"[HKEY_LOCAL_MACHINE\\SOFTWARE\\Peltevik\\Asst]\n\"PROFILES_DIR\"=sz:{profiles}\n");
        // The last-write time is set before profiling so that a restore can be checked for
        // bringing it back.
        File.SetLastWriteTimeUtc(run.Write("data/app.ini", "[Printer]\nmodel=LaserJet 5\n"), new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc));
        // The profile file has a ProfileInfo section with name and version, and a Files section
        // listing work-directory paths to profile.
        run.Write("data/printer.rmf", "[ProfileInfo]\nname=PrinterTools\nversion=5.1\n[Files]\ndata/app.ini\n");
        // profiled, changed, restored: the file is back as it was profiled, its last-write time too
        run.Sapi("""
            var p = mapi.GetApi("profilerapi");
            mapi.LogXMLEntity(p.GenProfile("data/printer.rmf"));
            mapi.LogMessage("profile " + p.GetName() + " " + p.GetVersion() + " " + p.IsProfiled(p.GetName()), false);
            var w = new java.io.FileWriter("data/app.ini");
            w.write("[Printer]\nmodel=none\n");
            w.close();
            mapi.LogXMLEntity(p.RestoreProfile());
            mapi.LogXMLEntity(p.CheckProfile());
            """);
        string xml = run.Result();
        Assert.Contains("<msg>profile PrinterTools 5.1 true</msg>", xml);
        Assert.Contains("<restored>1</restored>", xml);
        // The check element is named after the profile, and a restore followed by a check must
        // report no differences.
        Assert.Matches(@"<CheckProfile_PrinterTools>\s*<profileDir>[^<]*</profileDir>\s*<Annotation>no differences found</Annotation>", xml);
        // The content is compared with the same line endings it was first written with, so any
        // rewrite of the line endings would fail this.
        Assert.Equal("[Printer]\nmodel=LaserJet 5\n", File.ReadAllText(Path.Combine(run.WorkDir, "data/app.ini")));
        // The saved profile goes under a folder named after the profile in the configured profiles
        // directory.
        Assert.True(File.Exists(Path.Combine(profiles, "PrinterTools", "kt.pmf")));
    }

    [Fact]
    public void BrowserStandInShowsTheUrlItIsAsked()
    {
        // Sapi returns the launcher, so the call chains onto its construction.
        var run = new Launcher().Sapi("""
            var b = mapi.GetApi("browserapi");
            var h = b.StartBrowser("http://printers.example/status", 10, 20, 800, 600);
            mapi.LogMessage("browser " + h + " " + b.ShowUrl("http://printers.example/help") + " " + b.StopBrowser(h) + " " + b.StopBrowser(h), false);
            mapi.LogMessage("page " + mapi.mul_ShowPeltevikURL("http://peltevik.example/support.htm"), false);
            """);
        // The browser handle is 1, ShowUrl and the first StopBrowser give 1, and the second
        // StopBrowser on the same handle gives 0.
        Assert.Contains("<msg>browser 1 1 1 0</msg>", run.Result());
        Assert.Contains("<msg>page 1</msg>", run.Result());
        // Result with a name reads that file from the work directory.
        string log = run.Result("browser.log");
        Assert.Contains("ShowUrl\thttp://printers.example/help", log);
        Assert.Contains("StopBrowser\t1\tstopped", log);
        Assert.Contains("ShowPeltevikURL\thttp://peltevik.example/support.htm", log);
    }
}
