/*
 * Calls the com.peltevik.util classes directly from .NET, without running a map. The tests cover
 * the UTF-8 line reader on valid text that crosses a buffer end and on three kinds of bad input.
 * They also cover macro expansion through a parent chain of properties, a message catalog with its
 * default text, and prefs from motprefs overlaid by a vendor prefs file. The prefs test sets the
 * install path system property before its first lookup, so the lookups read the temp tree it
 * builds.
 */
using com.peltevik.util;
using Xunit;

namespace DE.Tests;

// com.peltevik.util: the UTF-8 reader every map goes through, layered properties, message catalogs, prefs.
public class UtilTests
{
    static string ReadAll(byte[] bytes)
    {
        // Java byte arrays are signed here, so the byte[] is cast through object to sbyte[], which
        // the CLR allows for arrays of the same size element.
        var r = new java.io.BufferedReader(new UTF8InputStreamReader(new java.io.ByteArrayInputStream((sbyte[])(object)bytes)));
        var sb = new System.Text.StringBuilder();
        string line;
        while ((line = r.readLine()) != null) sb.Append(line).Append('\n');
        // Each line comes back with '\n' appended, so a correctly read input that ended in '\n'
        // compares equal to the original.
        return sb.ToString();
    }

    [Fact]
    public void Utf8ReaderDecodesMultiByteAcrossBufferEndsAndRefusesMalformedInput()
    {
        // 4095 ASCII bytes put the 3-byte euro sign across the reader's 4096-byte buffer end
        string text = new string('a', 4095) + "\u20ac é 𝄞 end";
        // The text also holds a two-byte é and a four-byte character outside the Basic
        // Multilingual Plane, so every UTF-8 sequence length is decoded.
        Assert.Equal(text + "\n", ReadAll(System.Text.Encoding.UTF8.GetBytes(text + "\n")));

        // 0xC3 starts a two-byte sequence, but 0x28 is not a continuation byte; 0xFF, on the next
        // line, can never appear in UTF-8.
        Assert.ThrowsAny<java.io.IOException>(() => ReadAll(new byte[] { 0x61, 0xC3, 0x28, 0x0A }));
        Assert.ThrowsAny<java.io.IOException>(() => ReadAll(new byte[] { 0x61, 0xFF, 0x0A }));
        // a sequence cut off at the end of the stream
        Assert.ThrowsAny<java.io.IOException>(() => ReadAll(new byte[] { 0x61, 0xE2, 0x82 }));
    }

    [Fact]
    public void NestedPropertiesExpandMacrosThroughTheParentChain()
    {
        // The cast picks the constructor that takes a parent, and a null parent makes this the
        // root of the chain.
        var root = new NestedProperties((NestedProperties)null);
        root.setProperty("root", "/opt/de");
        var child = new NestedProperties(root);
        child.setProperty("tmp", "${root}/tmp");
        // ${tmp} is found in the child and expands to ${root}/tmp, whose ${root} is found in the
        // parent. The unknown ${nope} is left as written.
        Assert.Equal("/opt/de/tmp/x and ${nope}", child.expandMacros("${tmp}/x and ${nope}"));
        Assert.Equal("dflt", child.getProperty("missing", "dflt"));
    }

    [Fact]
    public void MessageCatalogBindsArgumentsFromAFileAndFallsBackToTheDefault()
    {
        string f = System.IO.Path.GetTempFileName();
        System.IO.File.WriteAllText(f, "# messages\ngreet = Hello {0}, you have {1} maps\n");
        // The GUID gives this catalog a name no other test uses.
        var mc = MessageCatalog.getCatalog("UtilTests" + System.Guid.NewGuid(), f, "UTF8", null);
        Assert.Equal("Hello Ann, you have 3 maps", mc.bind("greet", "?", "Ann", new java.lang.Integer(3)));
        // With a null argument, the default text is used with {0} shown as <null>.
        Assert.Equal("no key <null>", mc.bind("nokey", "no key {0}", null));
    }

    [Fact]
    public void PrefsReadSectionsValuesWithEqualsAndVendorFiles()
    {
        string root = System.IO.Directory.CreateTempSubdirectory().FullName;
        System.IO.Directory.CreateDirectory(root + "/etc");
        System.IO.Directory.CreateDirectory(root + "/vendors/acme");
        // QUERY=a=b checks that only the first '=' splits key from value, and NOVALUE checks a
        // line with no '=' at all.
        System.IO.File.WriteAllText(root + "/etc/motprefs", "# prefs\n[GlobalSettings]\nLOG_LEVEL=FILE\nQUERY=a=b\n[Security]\nGLOBAL_WRITE=0\nNOVALUE\n");
        System.IO.File.WriteAllText(root + "/vendors/acme/vendor.prefs", "[GlobalSettings]\nLOG_LEVEL=CONSOLE\n");
        // The install path property must point at the temp root before the first prefs lookup,
        // because that lookup reads etc/motprefs under it.
        java.lang.System.setProperty("peltevik.installpath", root);

        Assert.Equal("FILE", PeltevikPrefs.getProperty("GlobalSettings.LOG_LEVEL"));
        // Section and key lookups are expected to ignore case.
        Assert.Equal("a=b", PeltevikPrefs.getProperty("globalsettings.query"));
        Assert.Equal("x", PeltevikPrefs.getProperty("GlobalSettings.none", "x"));
        Assert.Equal(new[] { "global_write", "NOVALUE" }, PeltevikPrefs.list("Security").OrderBy(s => s));
        new VendorPrefs("acme");
        // Constructing VendorPrefs for the vendor directory loads its vendor.prefs, whose
        // LOG_LEVEL is expected to differ from the one in motprefs.
        Assert.Equal("CONSOLE", VendorPrefs.getProperty("GlobalSettings.LOG_LEVEL"));
    }
}
