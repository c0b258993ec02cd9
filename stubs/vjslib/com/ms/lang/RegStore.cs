// Part of the stand-in for the Visual J# runtime (vjslib): the Windows registry under com.ms.lang.RegKey.
// It is the text file the MOTIVEDE stand-in's registry entries use too (stubs/native/MOTIVEDE/registry.c
// describes the format): $DE_REGISTRY, else ~/.de/registry. Each call reads the file; a change
// writes it anew (a temporary file renamed over it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace com.ms.lang
{
    internal static class RegStore
    {
        /// <summary>
        /// Data of every type is held as one text string, so REG_BINARY data is the text of its
        /// line and REG_MULTI_SZ a single string, whereas the Windows registry stores raw bytes and
        /// a list of strings.
        /// </summary>
        internal const int REG_SZ = 1, REG_EXPAND_SZ = 2, REG_BINARY = 3, REG_DWORD = 4, REG_MULTI_SZ = 7;

        // RegKey's roots (CLASSES_ROOT = 0 ... DYN_DATA = 6) by their long names, with the short ones.
        internal static readonly string[] Roots = { "HKEY_CLASSES_ROOT", "HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE", "HKEY_USERS", "HKEY_PERFORMANCE_DATA", "HKEY_CURRENT_CONFIG", "HKEY_DYN_DATA" };
        static readonly string[] aliases = { "HKCR", "HKCU", "HKLM", "HKU", "HKPD", "HKCC", "HKDD" };
        static readonly (int type, string word)[] types = { (REG_SZ, "sz"), (REG_EXPAND_SZ, "expand_sz"), (REG_BINARY, "binary"), (REG_DWORD, "dword"), (REG_MULTI_SZ, "multi_sz") };

        internal sealed class Value { internal string name, data; internal int type; }

        internal sealed class Key
        {
            internal string name;
            internal readonly List<Key> kids = new List<Key>();      // in name order
            internal readonly List<Value> values = new List<Value>(); // in the order made
            internal Key(string name) { this.name = name; }

            internal Key Kid(string n) => kids.Find(k => Same(k.name, n));
            internal Value Val(string n) => values.Find(v => Same(v.name, n ?? ""));

            internal Key AddKid(string n)
            {
                Key k = Kid(n);
                if (k != null) return k;
                k = new Key(n);
                int at = kids.Count;
                while (at > 0 && Compare(kids[at - 1].name, n) > 0) at--;
                kids.Insert(at, k);
                return k;
            }

            internal void Set(string n, int type, string data)
            {
                Value v = Val(n);
                if (v == null) values.Add(v = new Value { name = n ?? "" });
                v.type = type;
                v.data = data ?? "";
            }
        }

        // names match without regard to ASCII case, as the C side's strcasecmp
        static int Compare(string a, string b)
        {
            for (int i = 0; i < a.Length && i < b.Length; i++)
            {
                int d = Lower(a[i]) - Lower(b[i]);
                if (d != 0) return d;
            }
            return a.Length - b.Length;
        }
        /// <summary>
        /// Only A to Z are folded, so names that differ in the case of other letters are different
        /// keys here, while the Windows registry ignores case beyond ASCII too.
        /// </summary>
        static char Lower(char c) => c >= 'A' && c <= 'Z' ? (char)(c + 32) : c;
        internal static bool Same(string a, string b) => Compare(a, b) == 0;

        internal static string RootName(int root) => root >= 0 && root < Roots.Length ? Roots[root] : null;

        internal static string RootName(string s)
        {
            for (int i = 0; i < Roots.Length; i++)
                if (Same(s, Roots[i]) || Same(s, aliases[i])) return Roots[i];
            return null;
        }

        static string StorePath()
        {
            string v = Environment.GetEnvironmentVariable("DE_REGISTRY"), home = Environment.GetEnvironmentVariable("HOME");
            if (!string.IsNullOrEmpty(v)) return v;
            return (string.IsNullOrEmpty(home) ? "/root" : home) + "/.de/registry";
        }

        // The key at path ('\' between names, empty ones skipped) under the root; made when create.
        internal static Key Walk(Key top, string root, string path, bool create)
        {
            Key k = root == null ? null : top.Kid(root);
            foreach (string n in (path ?? "").Split('\\'))
            {
                if (k == null) break;
                if (n.Length > 0) k = create ? k.AddKid(n) : k.Kid(n);
            }
            return k;
        }

        // DWORD text: decimal, or hex after 0x; a leading '-' wraps as on Windows.
        internal static bool ParseDword(string s, out uint d)
        {
            d = 0;
            s = (s ?? "").Trim();
            long v;
            bool ok = s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? long.TryParse(s.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out v)
                : long.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out v);
            if (!ok || v > 0xFFFFFFFFL || v < -0x80000000L) return false;
            d = (uint)v;
            return true;
        }

        internal static Key Load()
        {
            var top = new Key("");
            // All seven roots exist after every load, so HKEY_PERFORMANCE_DATA and HKEY_DYN_DATA
            // open and store keys like the others, unlike Windows, where they are not ordinary
            // stored trees.
            foreach (string r in Roots) top.AddKid(r);
            string path = StorePath();
            if (!File.Exists(path)) return top;
            Key cur = null;
            foreach (string raw in File.ReadAllLines(path, new UTF8Encoding(false)))
            {
                string s = raw.TrimStart(' ', '\t');
                if (s.Length == 0 || s[0] == '#' || s[0] == ';') continue;
                if (s[0] == '[')
                {
                    int close = s.LastIndexOf(']');
                    cur = null;
                    if (close < 0) continue;
                    string p = s.Substring(1, close - 1);
                    int r = p.IndexOf('\\');
                    cur = Walk(top, RootName(r < 0 ? p : p.Substring(0, r)), r < 0 ? "" : p.Substring(r + 1), true);
                }
                else if (cur != null) ValueLine(cur, s);
            }
            return top;
        }

        static void ValueLine(Key k, string s)
        {
            int at = 0;
            string name;
            if (s[0] == '@') { name = ""; at = 1; }
            else if (s[0] == '"') name = Unescape(s, 1, true, out at);
            else return;
            int colon = at < s.Length && s[at] == '=' ? s.IndexOf(':', at + 1) : -1;
            if (colon < 0) return;
            int type = TypeOf(s.Substring(at + 1, colon - at - 1));
            string data = Unescape(s, colon + 1, false, out at);
            if (type == REG_DWORD)
            {
                if (!ParseDword(data, out uint d)) return;
                data = d.ToString(CultureInfo.InvariantCulture);
            }
            if (type >= 0) k.Set(name, type, data);
        }

        static int TypeOf(string w)
        {
            foreach (var t in types) if (Same(t.word, w)) return t.type;
            return w.Length > 0 && int.TryParse(w, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int n) ? n : -1;
        }

        // the text from at up to the closing quote (quoted) or the end; end is left after it
        static string Unescape(string s, int at, bool quoted, out int end)
        {
            var b = new StringBuilder();
            int i = at;
            for (; i < s.Length && !(quoted && s[i] == '"'); i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    b.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else b.Append(s[i]);
            }
            if (quoted && i < s.Length) i++;
            end = i;
            return b.ToString();
        }

        static string Escape(string s, bool quoted)
        {
            var b = new StringBuilder();
            foreach (char c in s)
            {
                if (c == '\\') b.Append("\\\\");
                else if (c == '\n') b.Append("\\n");
                else if (c == '\r') b.Append("\\r");
                else if (c == '"' && quoted) b.Append("\\\"");
                else b.Append(c);
            }
            return b.ToString();
        }

        // Keys without values are written when they have no subkeys either (a subkey's line makes the keys above it).
        static void Write(TextWriter w, Key k, string path)
        {
            if (k.values.Count > 0 || k.kids.Count == 0)
            {
                w.Write("[" + path + "]\n");
                foreach (Value v in k.values)
                {
                    string word = null;
                    foreach (var t in types) if (t.type == v.type) word = t.word;
                    w.Write((v.name.Length == 0 ? "@" : "\"" + Escape(v.name, true) + "\"") + "=" + (word ?? v.type.ToString(CultureInfo.InvariantCulture)) + ":" + Escape(v.data, false) + "\n");
                }
                w.Write("\n");
            }
            foreach (Key c in k.kids) Write(w, c, path + "\\" + c.name);
        }

        internal static void Save(Key top)
        {
            string path = StorePath(), dir = Path.GetDirectoryName(path), tmp = path + "." + Environment.ProcessId + ".tmp";
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            using (var w = new StreamWriter(tmp, false, new UTF8Encoding(false)))
            {
                w.Write("# DE registry store (the Windows registry's stand-in); see stubs/native/MOTIVEDE/registry.c\n\n");
                foreach (Key r in top.kids)
                    if (r.values.Count > 0 || r.kids.Count > 0) Write(w, r, r.name);
            }
            File.Move(tmp, path, true);
        }
    }
}
