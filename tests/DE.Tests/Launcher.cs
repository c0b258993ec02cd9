using System.Diagnostics;

namespace DE.Tests;

// Runs DELauncher as a user does: `dotnet DELauncher.dll [options] <workdir>`, in a fresh work directory.
public sealed class Launcher
{
    /// <summary>
    /// Each Launcher gets its own new temp folder, and it is not deleted afterwards.
    /// </summary>
    public string WorkDir { get; } = Directory.CreateTempSubdirectory("de-wd").FullName;
    public string Out { get; private set; } = "";
    public Dictionary<string, string> Env { get; } = new();
    public int ExitCode { get; private set; }

    public string Write(string name, string text)
    {
        string path = Path.Combine(WorkDir, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    public Launcher Run(string stdin, params string[] args) => Converse(null, stdin == null ? null : new[] { stdin }, args);

    // writes each of the input lines after the program shows its prompt (all at once when there is none)
    public Launcher Converse(string prompt, string[] input, params string[] args)
    {
        var psi = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true, WorkingDirectory = WorkDir };
        psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "DELauncher.dll"));
        foreach (var a in args) psi.ArgumentList.Add(a);
        psi.ArgumentList.Add(WorkDir);
        foreach (var e in Env) psi.Environment[e.Key] = e.Value;
        using var p = Process.Start(psi);
        // stderr is drained alongside stdout so that a full pipe cannot block the child.
        var err = p.StandardError.ReadToEndAsync();
        var o = new System.Text.StringBuilder();
        // stdout is read one char at a time so that a prompt with no newline is seen; the lock
        // shares o with the prompt wait.
        var reader = Task.Run(() => { int c; while ((c = p.StandardOutput.Read()) >= 0) lock (o) o.Append((char)c); });
        int seen = 0;
        foreach (var line in input ?? Array.Empty<string>())
        {
            // It waits up to 30 s (1500 × 20 ms) per line; if the prompt never shows, the line is
            // written anyway.
            for (int waited = 0; prompt != null && waited < 30_000; waited += 20)
            {
                // seen moves past each prompt found, so every line needs a new prompt and does not
                // match the old one again.
                lock (o) { int at = o.ToString().IndexOf(prompt, seen); if (at >= 0) { seen = at + prompt.Length; break; } }
                Thread.Sleep(20);
            }
            p.StandardInput.Write(line);
            p.StandardInput.Flush();
        }
        // Closing stdin is the end of input, which ends the shell when no exit was sent.
        p.StandardInput.Close();
        // After 120 s it kills the whole process tree, and the exception carries the output so
        // far.
        if (!p.WaitForExit(120_000)) { p.Kill(true); throw new TimeoutException(o.ToString()); }
        // Waiting for the reader after the exit makes sure all of stdout is in o before Out is
        // set.
        reader.Wait();
        // stderr is appended after stdout, not interleaved with it.
        Out = o + err.Result;
        ExitCode = p.ExitCode;
        return this;
    }

    public static readonly string Install = Path.Combine(AppContext.BaseDirectory, "install");

    /// <summary>
    /// Values are %-encoded (%20 is a space). metaframeID, subframeID and outputFile must match the
    /// MF100/1/ path and the result.xml.zip name that Result reads.
    /// </summary>
    public const string Args = "[Args]\nmetaframeID=MF100\nsubframeID=1\nmapPath=map.mcm\nvendorId=Peltevik\nhostID=host42\n" +
        "auditFile=audit.log\nwebtarget=wt1\noutputFile=result.xml\nappName=Printer%20Check\n[IncidentData]\nprinter=LaserJet%205\n";

    // the install tree the run reads: the shipped one, or a copy of it a test may add to (OwnInstall)
    public string InstallPath { get; private set; } = Install;

    public string OwnInstall()
    {
        InstallPath = Directory.CreateTempSubdirectory("de-inst").FullName;
        foreach (var f in Directory.GetFiles(Install, "*", SearchOption.AllDirectories))
        {
            string to = Path.Combine(InstallPath, Path.GetRelativePath(Install, f));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(f, to);
        }
        return InstallPath;
    }

    // a simple-API run (-sapi -defobj mapi) of a map, with the args file above in the work directory
    public Launcher Sapi(string script, params string[] options)
    {
        Write("args", Args);
        string map = Path.Combine(Directory.CreateTempSubdirectory("de-map").FullName, "map.mcm");
        File.WriteAllText(map, script);
        // The options come before -mp; Converse adds the work directory as the last argument.
        return Run(null, new[] { "-installpath", InstallPath, "-sapi", "-defobj", "mapi" }.Concat(options).Concat(new[] { "-mp", map }).ToArray());
    }

    // a file of the run's result, which EndMap bundles into <outputFile>.zip under MF/SF/
    public string Result(string name = "result.xml")
    {
        using var zip = System.IO.Compression.ZipFile.OpenRead(Path.Combine(WorkDir, "result.xml.zip"));
        using var r = new StreamReader(zip.GetEntry("MF100/1/" + name).Open());
        return r.ReadToEnd();
    }

    // runs a plain script map written to the work directory
    public Launcher Map(string script, params string[] options) =>
        Run(null, options.Concat(new[] { "-mp", Write("map.mcm", script) }).ToArray());
}
