/*
 * Drives DELauncher's debugger and its os mini shell by feeding commands to stdin through
 * Launcher, then checks the order and content of what the run prints. The debugger test finds
 * marker texts by index and asserts they appear in sequence, so each variable check looks only at
 * the slice of output between two stops. The shell test waits for each "sh> " prompt before
 * sending the next line.
 */
using Xunit;

namespace DE.Tests;

// The debugger (-debug) and the os mini shell, driven through stdin.
public class DebuggerTests
{
    [Fact]
    public void DebuggerStopsAtABreakpointShowsVariablesStepsIntoAndOutAndRunsToTheEnd()
    {
        var run = new Launcher();
        string map = run.Write("x.mcm", "// debugger test map\nvar a = 1;\nfunction add(x, y)\n{\n    var s = x + y;\n    return s;\n}\n\n" +
                                        "var b = add(a, 2);\njava.lang.System.out.println(\"b = \" + b);\nvar c = b * 2;\njava.lang.System.out.println(\"c = \" + c);\n");
        run.Run("bp 99\nbp 9\nrun\nvars\ninto\nvars\nout\nrun\n", "-debug", "-mp", map);
        Assert.Equal(0, run.ExitCode);
        string o = run.Out;
        Assert.Contains("99: no such line", o);
        int stop = o.IndexOf("9: Break :var b = add(a, 2);");
        int inside = o.IndexOf("var s = x + y;  <==currentline");
        int after = o.IndexOf("java.lang.System.out.println(\"b = \" + b);  <==currentline");
        int end = o.IndexOf("finished running map");
        // IndexOf gives -1 for a missing text, so this one check proves that all four markers are
        // present and in order; passing o shows the whole output on failure.
        Assert.True(stop > 0 && inside > stop && after > inside && end > after, o);
        Assert.Contains("a\tint\t1", o.Substring(stop, inside - stop));
        Assert.Contains("y\tint\t2", o.Substring(inside, after - inside));
        // The last run finishes the map: b = 1 + 2 = 3, then c = 3 * 2 = 6.
        Assert.Contains("b = 3\nc = 6", o.Substring(after));
    }

    [Fact]
    public void ShellChangesDirectoryListsItAndPrintsAFile()
    {
        var run = new Launcher();
        run.Write("sub/f.txt", "hello from f.txt\n");
        string map = run.Write("sh.mcm", "com.peltevik.JSInterp.os.main(null);\njava.lang.System.out.println(\"shell done\");\n");
        // cd takes an absolute path, then the relative sub, then nosuch, which must print an error
        // and keep the shell going until exit.
        run.Converse("sh> ", new[] { "cd " + run.WorkDir + "\n", "dir\n", "cd sub\n", "get f.txt\n", "cd nosuch\n", "exit\n" }, "-mp", map);
        Assert.Equal(0, run.ExitCode);
        Assert.Contains("new path: " + run.WorkDir + "/sub", run.Out);
        Assert.Contains("sub", run.Out.Substring(run.Out.IndexOf("new path: " + run.WorkDir)));
        Assert.Contains("hello from f.txt", run.Out);
        Assert.Contains(run.WorkDir + "/sub/nosuch: not a directory", run.Out);
        Assert.EndsWith("shell done\n", run.Out);
        // the input ends without exit: the shell ends too
        run.Converse("sh> ", new[] { "dir\n" }, "-mp", map);
        Assert.EndsWith("shell done\n", run.Out);
    }
}
