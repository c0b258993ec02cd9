// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace java.io
{
    // Java charset names (historical and canonical) mapped onto .NET encodings. The default charset is Cp1252, as under J#.
    internal static partial class Charsets
    {
        internal const string DefaultName = "Cp1252";

        static Charsets() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); }

        /// <summary>
        /// Java's UTF-16 and UnicodeBig charsets write a big-endian byte-order mark when encoding,
        /// and UTF-16 decoding removes one it reads; here they map to .NET's utf-16BE, whose
        /// GetBytes writes no mark and whose GetString keeps a leading mark as a U+FEFF character.
        /// </summary>
        static readonly (string java, string net, string[] aliases)[] table =
        {
            ("UTF8", "utf-8", new[] { "UTF8", "UTF-8" }),
            ("Cp1252", "windows-1252", new[] { "Cp1252", "windows-1252", "Cp-1252" }),
            ("ISO8859_1", "iso-8859-1", new[] { "ISO8859_1", "ISO-8859-1", "8859_1", "ISO8859-1", "ISO_8859-1", "ISO_8859_1", "latin1", "ISO-LATIN-1", "l1" }),
            ("ASCII", "us-ascii", new[] { "ASCII", "US-ASCII", "ASCII7", "646", "iso-ir-6" }),
            ("UTF-16", "utf-16BE", new[] { "UTF-16", "UTF16", "Unicode" }),
            ("UnicodeBigUnmarked", "utf-16BE", new[] { "UnicodeBigUnmarked", "UTF-16BE", "UnicodeBig" }),
            ("UnicodeLittleUnmarked", "utf-16LE", new[] { "UnicodeLittleUnmarked", "UTF-16LE", "UnicodeLittle" }),
        };

        // Returns the .NET encoding for a Java charset name and the Java historical name; throws UnsupportedEncodingException.
        internal static Encoding Get(string name, out string javaName)
        {
            if (name == null) throw new java.lang.NullPointerException("charsetName");
            string n = name.Trim();
            foreach (var e in table)
                foreach (string a in e.aliases)
                    if (string.Equals(a, n, StringComparison.OrdinalIgnoreCase))
                    {
                        javaName = e.java;
                        return Make(e.net == "utf-8" ? null : e.net, 0);
                    }
            string digits = null;
            if (n.StartsWith("Cp", StringComparison.OrdinalIgnoreCase)) digits = n.Substring(2);
            else if (n.StartsWith("MS", StringComparison.OrdinalIgnoreCase)) digits = n.Substring(2);
            else if (n.StartsWith("windows-", StringComparison.OrdinalIgnoreCase)) digits = n.Substring(8);
            if (digits != null && int.TryParse(digits, out int cp))
            {
                try { javaName = (n.StartsWith("MS", StringComparison.OrdinalIgnoreCase) ? "MS" : "Cp") + cp; return Make(null, cp); }
                catch (Exception) { }
            }
            if (n.StartsWith("ISO8859_", StringComparison.OrdinalIgnoreCase) && int.TryParse(n.Substring(8), out int part))
            {
                try { javaName = "ISO8859_" + part; return Make("iso-8859-" + part, 0); } catch (Exception) { }
            }
            try { Encoding enc = Make(n, 0); javaName = n; return enc; }
            catch (Exception) { throw new UnsupportedEncodingException(name); }
        }

        static Encoding Make(string netName, int cp)
        {
            if (netName == null && cp == 0) return new UTF8Encoding(false);
            var ef = new EncoderReplacementFallback("?");
            var df = new DecoderReplacementFallback("\uFFFD");
            return netName != null ? Encoding.GetEncoding(netName, ef, df) : Encoding.GetEncoding(cp, ef, df);
        }

        internal static Encoding Get(string name) => Get(name, out _);

        static Encoding defaultEncoding;
        internal static Encoding Default => defaultEncoding ??= Get(DefaultName);

        internal static sbyte[] ToSBytes(byte[] b)
        {
            var r = new sbyte[b.Length];
            Buffer.BlockCopy(b, 0, r, 0, b.Length);
            return r;
        }

        internal static ReadOnlySpan<byte> Bytes(sbyte[] b, int off, int len) => MemoryMarshal.AsBytes(b.AsSpan(off, len));
        internal static Span<byte> Bytes(sbyte[] b) => MemoryMarshal.AsBytes(b.AsSpan());
    }
}
