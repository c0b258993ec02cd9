using System.Diagnostics;

namespace DE.Tests;

// Runs DELauncher as a user does: `dotnet DELauncher.dll [options] <workdir>`, in a fresh work directory.
public sealed class Launcher
{
    public string WorkDir { get; } = Directory.CreateTempSubdirectory("de-wd").FullName;
    public string Out { get; private set; } = "";
    public int ExitCode { get; private set; }

    public string Write(string name, string text)
    {
        string path = Path.Combine(WorkDir, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    public Launcher Run(string stdin, params string[] args)
    {
        var psi = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true, WorkingDirectory = WorkDir };
        psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "DELauncher.dll"));
        foreach (var a in args) psi.ArgumentList.Add(a);
        psi.ArgumentList.Add(WorkDir);
        using var p = Process.Start(psi);
        var err = p.StandardError.ReadToEndAsync();
        if (stdin != null) p.StandardInput.Write(stdin);
        p.StandardInput.Close();
        string o = p.StandardOutput.ReadToEnd();
        if (!p.WaitForExit(120_000)) { p.Kill(true); throw new TimeoutException(o); }
        Out = o + err.Result;
        ExitCode = p.ExitCode;
        return this;
    }

    // runs a plain script map written to the work directory
    public Launcher Map(string script, params string[] options) =>
        Run(null, options.Concat(new[] { "-mp", Write("map.mcm", script) }).ToArray());
}
