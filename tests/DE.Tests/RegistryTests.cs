/*
 * Each test writes a text store of keys and values, points the DE_REGISTRY variable at it, and
 * runs a -sapi map that works on it through mapi, the regapi object, MapUtil and RKey. The first
 * test starts empty and goes through the full add, read, list, compare and delete cycle. It then
 * checks the printed results, the result XML, and that the store file keeps nothing of the test
 * key. The second test seeds sections in brackets and "name"=type:value lines, and reads them
 * back.
 */
using Xunit;

namespace DE.Tests;

// The registry jobs of a -sapi map (RegApi, RKey, MapUtil), over the registry stand-in's store (DE_REGISTRY).
public class RegistryTests
{
    /// <summary>
    /// Write returns the path of the seeded file, and that path becomes DE_REGISTRY, so the run
    /// reads and updates this file only.
    /// </summary>
    static Launcher WithStore(string seed)
    {
        var run = new Launcher();
        run.Env["DE_REGISTRY"] = run.Write("store/registry", seed);
        return run;
    }

    [Fact]
    public void MapAddsReadsListsComparesAndDeletesKeysAndValues()
    {
        var run = WithStore("");
        // Keys are given with backslashes and with forward slashes (Sub2/Deep) to show both forms
        // work. AddValue's result is negated, so a printed true means the returned entity was not
        // marked interesting. The REG_MULTI_SZ value takes newline-separated items, which are read
        // back with the newlines turned into commas.
        run.Sapi("""
            var out = java.lang.System.out;
            var reg = mapi.GetApi("regapi");
            var K = "HKLM\\SOFTWARE\\DETest";
            out.println("add " + mapi.AddRegistryKey(K + "\\Sub1") + mapi.AddRegistryKey("HKLM/SOFTWARE/DETest/Sub2/Deep") + mapi.AddRegistryValue(K, "Name", "hello world")
                + !reg.AddValue(K, "Count", reg.REG_DWORD, "17").IsInteresting() + !reg.AddValue(K, "List", reg.REG_MULTI_SZ, "one\ntwo").IsInteresting());
            out.println("read " + reg.ReadValue(K, "Name") + "|" + reg.ReadValue(K, "Count") + "|" + reg.ReadValue(K, "List").replace('\n', ','));
            out.println("lists " + mapi.GetRegistrySubkeys(K) + mapi.GetRegistrySubtree(K) + mapi.GetAllRegistryKeyValues(K));
            out.println("check " + mapi.CheckRegistryValue(K, "Count", "17") + mapi.CheckRegistryValue(K, "Name", "goodbye"));
            out.println("default " + mapi.AddRegistryValue(K, "", "the default") + mapi.GetDefaultRegistryValue(K));
            out.println("missing " + mapi.GetRegistryValue(K + "\\Nope", "Name"));
            out.println("delete " + mapi.DeleteRegistryValue(K, "Name") + " " + reg.ReadValue(K, "Name") + " " + mapi.DeleteRegistryKey(K) + " " + reg.KeyExists(K));
            """);
        Assert.Equal(0, run.ExitCode);
        // "check 01" means CheckRegistryValue returns 0 when the stored value matches (Count is
        // 17) and 1 when it differs (Name is not goodbye). "delete true null true false" means
        // ReadValue gives null after the value is deleted, and KeyExists is false after the key is
        // deleted.
        Assert.Contains("add truetruetruetruetrue\nread hello world|17|one,two\nlists truetruetrue\ncheck 01\ndefault truetrue\nmissing false\ndelete true null true false\n", run.Out);
        string xml = run.Result();
        Assert.Contains("<key>Sub1</key>", xml);
        Assert.Contains("<key>Sub2</key>", xml);
        // The failed comparison is expected in the XML as REG_VALUE_DIFFERENCES_FOUND, carrying
        // the stored hello world as actualValue.
        Assert.Contains("ANNOTATION=\"REG_VALUE_DIFFERENCES_FOUND\"", xml);
        Assert.Contains("<actualValue>hello world</actualValue>", xml);
        Assert.Contains("<value>the default</value>", xml);
        Assert.Contains("ANNOTATION=\"REG_VALUE_NOT_FOUND\"", xml);
        // Deleting the parent key is expected to remove it and its Sub1 and Sub2 subkeys from the
        // store file itself.
        Assert.DoesNotContain("DETest", File.ReadAllText(run.Env["DE_REGISTRY"]));
    }

    [Fact]
    public void InstallPathLookupAndMapUtilReadTheStore()
    {
        // The seed uses both the long HKEY_LOCAL_MACHINE and the short HKLM section headers, and
        // gives the dword in hex.
        var run = WithStore("[HKEY_LOCAL_MACHINE\\SOFTWARE\\Peltevik\\Asst\\DE]\n\"MOTIVEROOT\"=sz:/opt/peltevik\n" +
                            "[HKLM\\SOFTWARE\\Acme\\Widget\\CurrentVersion]\n\"Title\"=sz:Widget Service\n\"Level\"=dword:0x10\n");
        run.Sapi("""
            var out = java.lang.System.out;
            com.peltevik.api.WinMapApi.setMapRunnerMode(true);
            out.println("install path=" + com.peltevik.api.WinMapApi.GetPeltevikInstallPath());
            var reg = mapi.GetApi("regapi");
            out.println("title=" + com.peltevik.api.MapUtil.getStringValue(reg, "HKLM/SOFTWARE/Acme/Widget/CurrentVersion", "Title", "dflt"));
            var rk = new com.peltevik.api.RKey("hklm", "SOFTWARE/Acme/Widget");
            out.println("rkey " + rk.getKey() + " " + rk.exists());
            """);
        // RKey is built from a lower-case root and forward slashes, and getKey is expected to give
        // the full root name with backslashes; exists is true because the seeded key lies below
        // it.
        Assert.Contains("install path=/opt/peltevik\ntitle=Widget Service\nrkey HKEY_LOCAL_MACHINE\\SOFTWARE\\Acme\\Widget true\n", run.Out);
    }
}
