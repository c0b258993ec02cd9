/*
 * Exercises the file, directory, process and INI jobs of -sapi maps. It uses both the mapi facade,
 * which returns true/false or numeric codes, and the entities returned by GetApi("fileapi") and
 * GetApi("inifileapi"). WithFiles builds a fixed data tree with set write times, so the size and
 * date checks are predictable. Each map starts with Print, which defines p for stdout lines and D
 * for the data folder. Results are matched in stdout and, where jobs log entities, in the
 * result.xml taken from the output zip.
 */
using Xunit;

namespace DE.Tests;

// The file and INI jobs of a -sapi map, through the WinMapApi facade and through GetApi.
public class FileApiTests
{
    // files the maps work on, in a subfolder of the work directory (EndMap bundles the loose files)
    static Launcher WithFiles()
    {
        var run = new Launcher();
        // a.txt is 6 + 5 + 6 + 6 + 8 = 31 bytes with its newlines, the size the property checks
        // expect; b.txt is 5 bytes.
        run.Write("data/a.txt", "alpha\nbeta\ngamma\ndelta\nepsilon\n");
        run.Write("data/b.txt", "hello");
        run.Write("data/sub/d.txt", "deep\n");
        // Only the two top-level files get a fixed write time, which CheckFileProperties and
        // GetProperties compare against; d.txt is only looked up by FindFile.
        foreach (var f in new[] { "data/a.txt", "data/b.txt" })
            File.SetLastWriteTime(Path.Combine(run.WorkDir, f), new DateTime(2024, 3, 5, 6, 7, 8));
        return run;
    }

    /// <summary>
    /// D rests on user.dir, which points into the work directory because Launcher starts the
    /// process there.
    /// </summary>
    const string Print = "function p(s) { java.lang.System.out.println(s); }\nvar D = java.lang.System.getProperty(\"user.dir\") + \"/data\";\n";

    [Fact]
    public void FacadeChecksListsFindsCopiesMovesDeletesAndSetsAttributes()
    {
        var run = WithFiles();
        // In check, the call with size 31 and attribute A prints 0, and the call with size 34 and
        // R prints 1, so 0 means a match. exists likewise prints 0 for a present file and 1 for a
        // missing one. Deleting moved.txt twice gives true, then false. After SetFileAttributes
        // RH, the RH check matches and the HRA check does not.
        run.Sapi(Print + """
            p("props " + mapi.GetFileProperties(D + "/a.txt", 0));
            p("check " + mapi.CheckFileProperties(D + "/a.txt", "03/05/2024 06:07:08", "31", "A", 0) + mapi.CheckFileProperties(D + "/a.txt", "03/05/2024 06:07:08", "34", "R", 0));
            p("exists " + mapi.CheckFileExists(D + "/a.txt", 0) + mapi.CheckFileExists(D + "/nothere.txt", 0));
            p("list " + mapi.GetDirectoryListing(D, "*.txt", false, 0));
            p("find " + mapi.FindFile(D, "d.txt", 0) + " " + mapi.FindFile(D, "nothere.txt", 0));
            p("copy " + mapi.CopyFile(D + "/a.txt", D + "/copy.txt", 0, 0) + " move " + mapi.MoveFile(D + "/copy.txt", D + "/moved.txt", 0, 0));
            p("delete " + mapi.DeleteFile(D + "/moved.txt", 0) + " " + mapi.DeleteFile(D + "/moved.txt", 0));
            p("attrs " + mapi.SetFileAttributes(D + "/b.txt", "RH", 0) + mapi.CheckFileProperties(D + "/b.txt", "03/05/2024 06:07:08", "5", "RH", 0) + mapi.CheckFileProperties(D + "/b.txt", "03/05/2024 06:07:08", "5", "HRA", 0));
            p("process " + mapi.IsProcessRunning("dotnet") + " " + mapi.IsProcessRunning("no_such_process.exe"));
            """);
        Assert.Equal(0, run.ExitCode);
        Assert.Contains("props true\ncheck 01\nexists 01\n", run.Out);
        Assert.Contains("list true\n", run.Out);
        Assert.Contains("find true false\ncopy true move true\ndelete true false\nattrs true01\nprocess true false\n", run.Out);
        // Copy, then move, then delete must leave neither copy.txt nor moved.txt behind.
        Assert.False(File.Exists(Path.Combine(run.WorkDir, "data/copy.txt")));
        Assert.False(File.Exists(Path.Combine(run.WorkDir, "data/moved.txt")));
        // The logged properties and listing show up in result.xml as a.txt's size and b.txt's
        // name.
        string xml = run.Result();
        Assert.Contains("<size>31</size>", xml);
        Assert.Contains("<name>b.txt</name>", xml);
    }

    [Fact]
    public void FileApiReadsHeadTailAndCrcAndRefusesExcludedPaths()
    {
        var run = WithFiles();
        // The secret folder lies outside the work directory and is listed under ExcludePaths in
        // motprefs. Reading it through fileapi must therefore be refused, even though Security
        // grants global read, write and delete.
        string secret = Directory.CreateTempSubdirectory("de-secret").FullName;
        File.WriteAllText(secret + "/s.txt", "secret\n");
        // OwnInstall gives this run its own copy of the install tree, so etc/motprefs can be
        // overwritten without affecting other tests.
        string install = run.OwnInstall();
        File.WriteAllText(install + "/etc/motprefs", $"[GlobalSettings]\nLOG_LEVEL=DISCARD\n[Security]\nglobal_read=y\nglobal_write=y\nglobal_delete=y\n[ExcludePaths]\n{secret}\n");
        // With a $$ raw string, {{secret}} inserts the path while single braces in the script stay
        // literal. h is a one-element array so that FindFirstFile can hand back its handle in
        // h[0]. The upper-case *.TXT pattern still finds only a.txt and b.txt, not sub/d.txt. A
        // pattern with no match returns false and sets h[0] to -1.
        run.Sapi(Print + $$"""
            var f = mapi.GetApi("fileapi");
            var e = f.Head(D + "/a.txt", 0, 2);
            p("head " + e.GetAttribute("lines") + " " + e.GetAttribute("line1") + " " + e.GetAttribute("line2"));
            e = f.Tail(D + "/a.txt", 0, 2);
            p("tail " + e.GetAttribute("line1") + " " + e.GetAttribute("line2"));
            p("crc " + f.ComputeCRC32(D + "/a.txt", 0).GetAttribute("CRC32"));
            e = f.GetProperties(D + "/a.txt", 0);
            p("props " + e.GetAttribute("size") + " " + e.GetAttribute("date"));
            var F = com.peltevik.api.FileApi;
            var wfd = new com.ms.win32.WIN32_FIND_DATA();
            var h = new com.peltevik.JSInterp.Array(); h[0] = 0;
            var names = new java.util.Vector();
            for (var more = F.FindFirstFile(D + "/*.TXT", wfd, h); more; more = F.FindNextFile(h[0], wfd)) names.addElement(wfd.cFileName);
            p("search " + names.size() + names.contains("a.txt") + names.contains("b.txt") + " " + F.FindFirstFile(D + "/*.none", wfd, h) + " " + h[0]);
            e = f.FileExists("{{secret}}/s.txt", 0);
            p("excluded " + e.reason + " " + e.GetReturnCode());
            """, "-S");
        Assert.Equal(0, run.ExitCode);
        // Head and Tail with a count of 2 return the first and the last two lines; the CRC32 is
        // taken over the 31 bytes of a.txt.
        Assert.Contains("head 2 alpha beta\ntail delta epsilon\ncrc 3679883593\nprops 31 03/05/2024 06:07:08\nsearch 2truetrue false -1\n", run.Out);
        Assert.Contains("excluded SECURITY_VIOLATION_PATH_EXCLUDED 1", run.Out);
    }

    [Fact]
    public void IniEntriesAreAddedReadCheckedAndDeleted()
    {
        var run = new Launcher();
        // The empty keep.txt only creates the ini folder; new.ini does not exist until
        // AddIniFileEntry writes it.
        run.Write("ini/keep.txt", "");
        // CheckIniFileEntry ignores case in the section, key and value and prints 0 for a match, 1
        // for a different value and -1 once the entry is deleted. GetEntry on a missing file
        // reports ENTRY_NOT_FOUND with return code 2.
        run.Sapi(Print + """
            var I = java.lang.System.getProperty("user.dir") + "/ini/new.ini";
            p("add " + mapi.AddIniFileEntry("Settings", "Color", "blue", I) + mapi.AddIniFileEntry("Settings", "Size", "10", I));
            p("read " + mapi.GetIniFileEntry("Settings", "Color", I) + " section " + mapi.GetIniFileSection("Settings", I));
            p("check " + mapi.CheckIniFileEntry("settings", "color", "BLUE", I) + " " + mapi.CheckIniFileEntry("Settings", "Color", "red", I));
            p("delete " + mapi.DeleteIniFileEntry("Settings", "Color", I) + " " + mapi.GetIniFileEntry("Settings", "Color", I) + " " + mapi.CheckIniFileEntry("Settings", "Color", "blue", I));
            var e = mapi.GetApi("inifileapi").GetEntry("Settings", "Size", I);
            p("api " + e.GetAttribute("value"));
            e = mapi.GetApi("inifileapi").GetEntry("S", "K", java.lang.System.getProperty("user.dir") + "/ini/missing.ini");
            p("missing " + e.reason + " " + e.GetReturnCode());
            """);
        Assert.Equal(0, run.ExitCode);
        // Deleting Color removes its line, so only Size is left under the section header.
        Assert.Equal("[Settings]\nSize=10\n", File.ReadAllText(Path.Combine(run.WorkDir, "ini/new.ini")));
        Assert.Contains("add truetrue\nread true section true\ncheck 0 1\ndelete true false -1\napi 10\n", run.Out);
        Assert.Contains("missing ENTRY_NOT_FOUND 2", run.Out);
        // Color still appears in result.xml because it was logged by the reads before the delete.
        string xml = run.Result();
        Assert.Contains("<Color>blue</Color>", xml);
        Assert.Contains("<Size>10</Size>", xml);
    }
}
