/*
 * Builds map archives (.mzp zip files) on disk and runs them through DELauncher. It checks that a
 * primary map can load a dependency archive, a scrambled extra map and an attached file. Mzp
 * writes a control/toc entry of tab-separated tag and value lines, followed by the given entries.
 * The first test puts both archives under a -maproot folder and names the primary by its archive
 * name; the second passes a file that is not a zip.
 */
using System.IO.Compression;
using System.Text;
using Xunit;

namespace DE.Tests;

// DELauncher runs a map archive (.mzp) with its toc, dependency, scrambled map and attachment.
public class MapArchiveTests
{
    /// <summary>
    /// Each toc row is a one-letter tag and a value joined by a tab and ended with \r\n. The
    /// entries follow in the order given, and the zip is completed when zip is disposed at the end
    /// of the method.
    /// </summary>
    internal static void Mzp(string path, (string, string)[] toc, params (string Name, byte[] Data)[] entries)
    {
        using var zip = ZipFile.Open(path, ZipArchiveMode.Create);
        // Each entry's stream is written and closed before the next entry is created, because a
        // zip in create mode allows only one open entry stream at a time.
        void Add(string name, byte[] data) { using var s = zip.CreateEntry(name).Open(); s.Write(data); }
        Add("control/toc", Encoding.UTF8.GetBytes(string.Concat(toc.Select(r => r.Item1 + "\t" + r.Item2 + "\r\n"))));
        foreach (var e in entries) Add(e.Name, e.Data);
    }

    internal static byte[] Text(string s) => Encoding.UTF8.GetBytes(s);

    [Fact]
    public void ArchiveRunsWithDependencyScrambledMapAndAttachment()
    {
        var run = new Launcher();
        string primary = """
            var out = java.lang.System.out;
            out.println("name=" + JS.getMapName() + " uuid=" + JS.getMapUUID());
            JS.recordMapStart("deplib");
            JS.parseStream(JS.open_map_file("deplib"));
            out.println(depGreeting("testmap"));
            JS.recordMapStart("lib/helper.mcm");
            JS.parseStream(JS.open_map_file("lib/helper.mcm"));
            out.println("helper=" + helperValue(6));
            var e = JS.listFileAttachments();
            while (e.hasMoreElements()) out.println("attachment " + e.nextElement());
            var z = new zunpack(JS.file_hash.get("readme.txt"));
            z.extractfile("readme.txt", ".");
            z.close();
            var r = new java.io.BufferedReader(new java.io.FileReader("readme.txt"));
            out.println("readme=" + r.readLine());
            r.close();
            """;
        // a scrambled map is "yy~." and then every byte XOR 26
        byte[] helper = Text("yy~.").Concat(Text("function helperValue(n) { return n * 7; }\n").Select(b => (byte)(b ^ 26))).ToArray();
        string maps = Directory.CreateTempSubdirectory("de-maps").FullName;
        // The E value loses its Description prefix and %20 escapes to become the map name, and G
        // becomes the UUID. M rows list the maps, F names the attachment and D names the
        // dependency, which is found as deplib.mzp in the same folder.
        Mzp(Path.Combine(maps, "testmap.mzp"),
            new[] { ("W", "Packagetestmap"), ("E", "DescriptionMzp%20Test%20Map"), ("G", "{0F6D8A3C-5B21-4C7E-9A1D-2E3F4A5B6C7D}"),
                    ("M", "__PrimaryMap__.mcm"), ("M", "lib/helper.mcm"), ("F", "readme.txt"), ("D", "deplib") },
            ("__PrimaryMap__.mcm", Text(primary)), ("lib/helper.mcm", helper), ("readme.txt", Text("attached text line\r\n")));
        Mzp(Path.Combine(maps, "deplib.mzp"),
            new[] { ("W", "Packagedeplib"), ("E", "DescriptionDependency"), ("G", "{11111111-2222-3333-4444-555555555555}"), ("M", "__PrimaryMap__.mcm") },
            ("__PrimaryMap__.mcm", Text("function depGreeting(who) { return \"hello \" + who + \" via deplib\"; }\n")));

        // -mp gets the bare archive name, looked up under -maproot. The expected output shows 6 *
        // 7 = 42 from the unscrambled helper, and the attachment's first line without its \r\n.
        run.Run(null, "-maproot", maps, "-mp", "testmap");
        Assert.Equal(0, run.ExitCode);
        Assert.Equal("name=Mzp Test Map uuid={0F6D8A3C-5B21-4C7E-9A1D-2E3F4A5B6C7D}\nhello testmap via deplib\nhelper=42\n" +
                     "attachment readme.txt\nreadme=attached text line\n", run.Out);
    }

    [Fact]
    public void ArchiveThatIsNotAZipIsReported()
    {
        var run = new Launcher();
        // A file named .mzp is taken as an archive, so content that is not a zip is reported with
        // exit code 1.
        run.Run(null, "-mp", run.Write("bad.mzp", "not a zip"));
        Assert.Equal(1, run.ExitCode);
        Assert.Contains("is not a valid map archive", run.Out);
    }
}
