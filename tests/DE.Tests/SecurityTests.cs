/*
 * Writes motprefs into an install tree and runs maps with -S to check the security policy it sets.
 * File writes outside the install tree are refused unless global_write allows them, and paths
 * under ExcludePaths are refused for reads and writes. SecurityApi must report each flag as
 * motprefs spells it, and registry keys must follow the reg flags and RegExcludePaths once
 * RegApi.SecurityOn has been called.
 */
using Xunit;

namespace DE.Tests;

// The security policy (-S) from motprefs, enforced on file and registry access.
public class SecurityTests
{
    /// <summary>
    /// Overwrites motprefs for this install, then runs a map that tries three writes and one read,
    /// printing ok or the caught exception for each, and returns standard output.
    /// </summary>
    static string Attempts(Launcher run, string install, string outside, string motprefs)
    {
        File.WriteAllText(Path.Combine(install, "etc/motprefs"), motprefs);
        // The $$ raw string takes {{install}} and {{outside}} as interpolations, while the
        // script's single braces stay literal.
        string map = $$"""
            function p(s) { java.lang.System.out.println(s); }
            function write(label, f) { try { var w = new java.io.FileOutputStream(f); w.write(65); w.close(); p(label + ": ok"); } catch (e) { p(label + ": " + e); } }
            write("install/tmp", "{{install}}/tmp/a.txt");
            write("outside", "{{outside}}/b.txt");
            write("excluded", "{{outside}}/excl/c.txt");
            try { var r = new java.io.FileInputStream("{{outside}}/excl/e.txt"); r.read(); r.close(); p("excluded read: ok"); } catch (e) { p("excluded read: " + e); }
            """;
        return run.Run(null, "-S", "-installpath", install, "-mp", run.Write("map.mcm", map)).Out;
    }

    [Fact]
    public void WritesOutsideTheInstallTreeAndExcludedPathsAreRefusedAsMotprefsSays()
    {
        var run = new Launcher();
        string install = Directory.CreateTempSubdirectory("de-inst").FullName;
        string outside = Directory.CreateTempSubdirectory("de-out").FullName;
        Directory.CreateDirectory(install + "/etc");
        Directory.CreateDirectory(install + "/tmp");
        Directory.CreateDirectory(outside + "/excl");
        File.WriteAllText(outside + "/excl/e.txt", "x");

        // Writes under the install's tmp folder stay allowed with global_write=n; the write
        // outside is refused with the path in the message, and the file is never created.
        string denied = Attempts(run, install, outside, "[Security]\nglobal_write=n\nglobal_read=y\n");
        Assert.Contains("install/tmp: ok", denied);
        Assert.Contains($"outside: java.lang.SecurityException: no global write access: {outside}/b.txt", denied);
        Assert.False(File.Exists(outside + "/b.txt"));

        // With global writes allowed, the excluded folder still refuses the write and also the
        // read, even though global_read=y.
        string allowed = Attempts(run, install, outside, $"[Security]\nglobal_write=y\nglobal_read=y\n[ExcludePaths]\n{outside}/excl\n");
        Assert.Contains("install/tmp: ok", allowed);
        Assert.Contains("outside: ok", allowed);
        Assert.Contains($"excluded: java.lang.SecurityException: excluded path: {outside}/excl/c.txt", allowed);
        Assert.Contains("excluded read: java.lang.SecurityException: excluded path", allowed);
    }

    [Fact]
    public void SecurityApiReportsEachFlagAsMotprefsSetsIt()
    {
        var run = new Launcher();
        File.WriteAllText(Path.Combine(run.OwnInstall(), "etc/motprefs"),
            "[GlobalSettings]\nLOG_LEVEL=DISCARD\n[Security]\nglobal_read=y\nglobal_write=y\nglobal_exec=yes\nreg_global_read=1\nglobal_UI=T\nglobal_activex=true\nglobal_delete=n\n");
        run.Sapi("""
            var s = mapi.GetApi("securityapi");
            java.lang.System.out.println("flags " + s.IsGlobalFileReadAllowed() + s.IsGlobalFileWriteAllowed() + s.IsGlobalFileDeleteAllowed() + s.IsGlobalFileExecAllowed()
                + " " + s.IsGlobalRegReadAllowed() + s.IsGlobalRegWriteAllowed() + s.IsGlobalRegDeleteAllowed()
                + " " + s.IsNetAccessAllowed() + s.IsUIAccessAllowed() + s.IsDialogAccessAllowed() + s.IsActiveXAccessAllowed() + " " + s.IsAllGlobalFileAccessAllowed());
            """, "-S");
        Assert.Equal(0, run.ExitCode);
        Assert.Contains("flags truetruefalsetrue truefalsefalse falsetruefalsetrue false", run.Out);
    }

    [Fact]
    public void RegistryKeysFollowTheRegPolicyOnceRegistrySecurityIsOn()
    {
        var run = new Launcher();
        // DE_REGISTRY points the registry at a text file holding two keys, one under the excluded
        // Secret path.
        run.Env["DE_REGISTRY"] = run.Write("store/registry", "[HKLM\\SOFTWARE\\Secret\\App]\n\"Pin\"=sz:1234\n[HKLM\\SOFTWARE\\Open]\n\"Name\"=sz:open\n");
        File.WriteAllText(Path.Combine(run.OwnInstall(), "etc/motprefs"),
            "[GlobalSettings]\nLOG_LEVEL=DISCARD\n[Security]\nglobal_read=y\nglobal_write=y\nreg_global_read=y\nreg_global_write=n\nreg_global_delete=y\n[RegExcludePaths]\nHKLM\\SOFTWARE\\Secret\n");
        run.Sapi("""
            var out = java.lang.System.out;
            var reg = mapi.GetApi("regapi");
            com.peltevik.api.RegApi.SecurityOn();
            out.println("read " + reg.ReadValue("HKLM\\SOFTWARE\\Open", "Name") + " " + reg.GetValue("HKLM\\SOFTWARE\\Secret\\App", "Pin").getInterestingMessage());
            out.println("write " + reg.AddKey("HKLM\\SOFTWARE\\Open\\New").getInterestingMessage() + " " + reg.AddKey("HKLM\\SOFTWARE\\Peltevik\\Asst\\New").IsInteresting());
            out.println("delete " + reg.DeleteKey("HKLM\\SOFTWARE\\Secret").getInterestingMessage() + " " + reg.KeyExists("HKLM\\SOFTWARE\\Secret\\App"));
            """, "-S");
        // Reading Open succeeds and the Secret value is refused; adding under Open is refused with
        // reg_global_write=n, adding elsewhere is not flagged, and deleting Secret is refused,
        // leaving its key in place.
        Assert.Contains("read open SECURITY_VIOLATION_REG_KEY_EXCLUDED\nwrite SECURITY_VIOLATION_REG_KEY_EXCLUDED false\ndelete SECURITY_VIOLATION_REG_KEY_EXCLUDED true\n", run.Out);
        // The refused key must not reach the registry file.
        Assert.DoesNotContain("Open\\New", File.ReadAllText(run.Env["DE_REGISTRY"]));
    }
}
