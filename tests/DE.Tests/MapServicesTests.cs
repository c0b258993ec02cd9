/*
 * Runs JavaScript maps against the mapi services and checks the exit code, console output, result
 * XML and files left in the work directory. Each test builds its own Launcher and writes its
 * inputs under that launcher's work directory or a temp directory. It then runs the map and
 * asserts on what came out. The nested-map test depends on the inner map sharing globals and
 * functions with its caller. The archive test depends on the header entries packed into the .mzp,
 * and the deprecation test on a motprefs line added before the second run.
 */
using Xunit;

namespace DE.Tests;

// The map services on mapi (nested maps, eval and assertions, archive map info and
// attachments), text files and status threads, and the deprecated-method checks.
public class MapServicesTests
{
    [Fact]
    public void MapRunsNestedMapsAndEvaluatesAssertions()
    {
        var run = new Launcher();
        // The nested map adds 10 to the caller's x and defines subFn, so after RunMap the caller
        // expects x to go from 5 to 15 and subFn(3) to give "subFn 3"; InRunMapMode is expected
        // true only while the nested map runs.
        string sub = run.Write("maps/sub.mcm", "mapi.DebugPrint(\"sub inRunMap=\" + mapi.InRunMapMode());\nx = x + 10;\nfunction subFn(n) { return \"subFn \" + n; }\n");
        // The three eval results are expected to be true, false and true: x > 3 holds, the string
        // "false" counts as false, and the URL-encoded text (%22 a double quote, %3B a semicolon)
        // becomes SetAssertionResult("TRUE"), so upper-case TRUE also counts as true.
        run.Sapi($$"""
            var x = 5;
            mapi.RunMap("{{sub}}");
            mapi.DebugPrint("after inRunMap=" + mapi.InRunMapMode() + " x=" + x + " " + subFn(3));
            var r1 = mapi.eval("mapi.SetAssertionResult(x > 3);");
            var r2 = mapi.eval("mapi.SetAssertionResult(\"false\");");
            var r3 = mapi.evalEncoded("mapi.SetAssertionResult(%22TRUE%22)%3B");
            mapi.DebugPrint("eval " + r1 + " " + r2 + " " + r3);
            mapi.AddAssertionResult("A1=pass");
            """);
        Assert.Equal(0, run.ExitCode);
        // The expected text spans three DebugPrint lines, so their order and the \n after each
        // must match exactly.
        Assert.Contains("sub inRunMap=true\nafter inRunMap=false x=15 subFn 3\neval true false true\n", run.Out);
    }

    [Fact]
    public void ArchiveRunRecordsMapNameAndUuidAndCopiesAnAttachment()
    {
        var run = new Launcher();
        // A fresh temp directory keeps the archive outside the work directory, so the copied
        // attachment can only come from inside the .mzp.
        string mzp = Path.Combine(Directory.CreateTempSubdirectory("de-maps").FullName, "copy.mzp");
        // Assertions at the end expect the map name and the braced UUID given here to show up in
        // the result XML, and readme.txt to be packed as an attachment next to the primary map.
        MapArchiveTests.Mzp(mzp, new[] { ("W", "Packagecopy"), ("E", "DescriptionCopy%20Map"), ("G", "{0F6D8A3C-5B21-4C7E-9A1D-2E3F4A5B6C7D}"), ("M", "__PrimaryMap__.mcm"), ("F", "readme.txt") },
            ("__PrimaryMap__.mcm", MapArchiveTests.Text("mapi.DebugPrint(\"copy \" + mapi.CopyMapFile(\"readme.txt\", \"copied/readme.txt\") + \" \" + mapi.CopyMapFile(\"nosuch.txt\", \"x.txt\"));\n")),
            ("readme.txt", MapArchiveTests.Text("attached text\n")));
        // This test calls Run directly, so it writes the args file itself; the missing-args test
        // shows that a run without this file fails.
        run.Write("args", Launcher.Args);
        run.Run(null, "-installpath", Launcher.Install, "-sapi", "-defobj", "mapi", "-mp", mzp);
        Assert.Equal(0, run.ExitCode);
        // CopyMapFile is expected to return true for the attached readme and false for a name
        // absent from the archive; that failure is also expected in the result as
        // MAP_FILE_NOT_FOUND.
        Assert.Contains("copy true false", run.Out);
        // The relative destination of CopyMapFile is expected to resolve under the launcher's work
        // directory.
        Assert.Equal("attached text\n", File.ReadAllText(Path.Combine(run.WorkDir, "copied/readme.txt")));
        string xml = run.Result();
        Assert.Contains("<MapName>Copy Map</MapName>", xml);
        Assert.Contains("<MapUUID>{0F6D8A3C-5B21-4C7E-9A1D-2E3F4A5B6C7D}</MapUUID>", xml);
        Assert.Contains("ANNOTATION=\"MAP_FILE_NOT_FOUND\"", xml);
    }

    [Fact]
    public void TextFilesKeepTheirEncodingAndStatusThreadsSendStatusUntilEnded()
    {
        var run = new Launcher();
        run.Write("data/keep.txt", "");
        run.Sapi("""
            var s = "Grüße €5";
            var tf = mapi.GetApi("textfile");
            tf.OpenWrite("data/u.txt", false, "UTF8"); tf.Writeln(s); tf.Close();
            tf.OpenWrite("data/c.txt", false, "Cp1252"); tf.Writeln(s); tf.Close();
            tf.OpenRead("data/c.txt", "Cp1252");
            mapi.DebugPrint("same " + s.equals(tf.Readln()));
            tf.Close();
            var st = mapi.GetApi("statusthread");
            st.Begin("scanning disks");
            java.lang.Thread.sleep(1000);
            st.End();
            mapi.DebugPrint("ended");
            """);
        Assert.Equal(0, run.ExitCode);
        Assert.Equal(new byte[] { 0x47, 0x72, 0xfc, 0xdf, 0x65, 0x20, 0x80, 0x35 }, File.ReadAllBytes(Path.Combine(run.WorkDir, "data/c.txt")).Take(8));
        Assert.Equal("Grüße €5\n", File.ReadAllText(Path.Combine(run.WorkDir, "data/u.txt")));
        Assert.Contains("same true\n\u001e100: scanning disks\nended\n", run.Out);
    }

    [Fact]
    public void DeprecatedMethodIsLoggedOrRefusedAsThePrefsSay()
    {
        const string map = "var o = mapi.CreateObject(\"Word.Application\");\nmapi.DebugPrint(\"after\");\n";
        var logged = new Launcher().Sapi(map);
        Assert.Equal(0, logged.ExitCode);
        // Without the pref, the deprecated call still runs, the map exits 0, and the result XML
        // carries a Warning with the method's full signature, spelled as the program prints it.
        Assert.Contains("<Warning>Depricated Method : com.peltevik.api.WinMapApi.CreateObject(java.lang.String)</Warning>", logged.Result());

        var refused = new Launcher();
        // Appending depricated.throw=yes under GlobalSettings turns the same call into a
        // MethodCheckException.
        File.AppendAllText(Path.Combine(refused.OwnInstall(), "etc/motprefs"), "[GlobalSettings]\ndepricated.throw=yes\n");
        refused.Sapi(map);
        Assert.Equal(1, refused.ExitCode);
        Assert.Contains("MethodCheckException: com.peltevik.api.WinMapApi.CreateObject(java.lang.String) is depricated", refused.Out);
        // The exception stops the map at CreateObject, so it exits 1 and the following DebugPrint
        // never prints "after".
        Assert.DoesNotContain("after", refused.Out);
    }
}
