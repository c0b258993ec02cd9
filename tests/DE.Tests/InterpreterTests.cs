/*
 * Runs script maps through the Launcher helper and checks exact standard output and exit codes.
 * The tests cover control flow, Java classes called from scripts, Java exceptions caught by class,
 * Java operator precedence, numeric types and number printing, and errors reported with their
 * line. They also check the -h, -visit and -redirect options.
 */
using Xunit;

namespace DE.Tests;

// DELauncher runs plain script maps (.mcm) and its options.
public class InterpreterTests
{
    [Fact]
    public void ScriptRunsFunctionsLoopsStringsObjectsAndCatchesCSharpExceptions()
    {
        var run = new Launcher().Map("""
            var out = java.lang.System.out;
            function fact(n) { if (n <= 1) return 1; return n * fact(n - 1); }
            var t = "";
            for (var i = 0; i < 5; i++) { if (i == 3) continue; t += i + ","; }
            var j = 0;
            while (true) { j++; if (j > 9) break; }
            do { j--; } while (j > 7);
            var v = new java.util.Vector();
            v.addElement("one"); v.addElement(2);
            out.println("fact=" + fact(10) + " loop=" + t + " j=" + j + " v=" + v + " size=" + v.size());
            try {
                java.lang.Integer.parseInt("x12");
                out.println("not reached");
            } catch (java.lang.NumberFormatException e) {
                out.println("caught " + e.getMessage());
            } finally {
                out.println("finally");
            }
            switch (v.elementAt(0)) { case "one": out.println("switch one"); break; default: out.println("default"); }
            import java.util.*;
            var h = new Hashtable(); h.put("k", "val");
            out.println("imported " + h.get("k") + " " + (h.get("none") == null));
            """);
        Assert.Equal(0, run.ExitCode);
        // fact(10) is 3628800; the for loop skips 3; the while loop leaves j at 10 and the do loop
        // lowers it to 9, 8 and 7, stopping when 7 > 7 fails.
        Assert.Equal("fact=3628800 loop=0,1,2,4, j=7 v=[one, 2] size=2\ncaught x12\nfinally\nswitch one\nimported val true\n", run.Out);
    }

    [Fact]
    public void OperatorsFollowJavaPrecedenceAndTypes()
    {
        var run = new Launcher().Map("""
            var out = java.lang.System.out;
            out.println(1 + 2 * 3 + " " + (1 + 2) * 3 + " " + 7 / 2 + " " + 7 % 3 + " " + 1.5 * 2);
            out.println(1 + 2 + "x" + 1 + 2);
            out.println((-17 >>> 28) + " " + (1 << 4) + " " + (5 & 3 | 8) + " " + (2147483647 + 1));
            var x = 10; x -= 3; x *= 2; x <<= 1; var y = x++ + ++x;
            out.println(x + " " + y + " " + (x > 3 && !(y < 0) ? "yes" : "no") + " " + typeof x + " " + typeof "s");
            out.println(10000000.0 + " " + 12345678.5 + " " + 0.0001 + " " + 0.001);
            """);
        // 1.5 * 2 prints as 3.0; -17 >>> 28 is 15; 2147483647 + 1 wraps to -2147483648; x becomes
        // 7, 14, 28, and y = 28 + 30 = 58, leaving x at 30; doubles print as Java does.
        Assert.Equal("7 9 3 1 3.0\n3x12\n15 16 9 -2147483648\n30 58 yes number string\n1.0E7 1.23456785E7 1.0E-4 0.001\n", run.Out);
    }

    [Fact]
    public void ErrorsAreReportedWithTheirLine()
    {
        var syntax = new Launcher().Map("var a = 1;\nvar b = 2;\nif (a == b {\n  a = 3;\n}\n");
        Assert.Equal(1, syntax.ExitCode);
        Assert.Contains("line 3", syntax.Out);

        var uncaught = new Launcher().Map("var a = 1;\nfunction f() { return java.lang.Integer.parseInt(\"bad\"); }\nf();\njava.lang.System.out.println(\"after\");\n");
        Assert.Equal(1, uncaught.ExitCode);
        Assert.Contains("Line: 2: java.lang.NumberFormatException: bad", uncaught.Out);
        Assert.DoesNotContain("after", uncaught.Out);

        var undefinedVar = new Launcher().Map("var a = 1;\n\nb = a + nothing;\n");
        // An undefined name is reported with its line and the name itself.
        Assert.Contains("Line: 3", undefinedVar.Out);
        Assert.Contains("nothing", undefinedVar.Out);
    }

    [Fact]
    public void HelpPrintsTheUsage()
    {
        var run = new Launcher().Run(null, "-h");
        Assert.Contains("-sapi Use Simple Apis to initialize DE", run.Out);
        Assert.Contains("-mp Map Path", run.Out);
        Assert.Equal(0, run.ExitCode);
        var unknown = new Launcher().Run(null, "-zz");
        Assert.Contains("Unknown option: -zz", unknown.Out);
        // An unknown option prints its name and exits with 2, where -h exits with 0.
        Assert.Equal(2, unknown.ExitCode);
    }

    [Fact]
    public void VisitPrintsPercentagesAndRedirectWritesStatusOut()
    {
        string script = "var s = 0;\nfor (var i = 0; i < 20; i++) { s += i; }\njava.lang.System.out.println(\"s=\" + s);\n";
        var visit = new Launcher().Map(script, "-visit");
        Assert.Contains("s=190", visit.Out);
        // -visit prints progress percentages along with the script output; with -redirect they go
        // to status.out in the work folder instead.
        Assert.Contains("100%", visit.Out);

        var redirect = new Launcher();
        redirect.Map(script, "-visit", "-redirect");
        Assert.Contains("100%", File.ReadAllText(Path.Combine(redirect.WorkDir, "status.out")));
        Assert.DoesNotContain("100%", redirect.Out);
    }
}
