// Part of the stand-in for the Visual J# runtime (vjslib).
using System.Collections.Generic;
using System.Text;

namespace java.util
{
    // Java 1.1 Properties. The two getProperty overloads share a private lookup, so a subclass may override either.
    public partial class Properties : Hashtable
    {
        protected Properties defaults;

        public Properties() { }

        private string lookup(string key)
        {
            object v = base.get(key);
            string s = v as string;
            return s == null && defaults != null ? defaults.getProperty(key) : s;
        }

        public virtual string getProperty(string key) => lookup(key);
        public virtual string getProperty(string key, string defaultValue) => lookup(key) ?? defaultValue;
        public virtual object setProperty(string key, string value) => put(key, value);

        public virtual Enumeration propertyNames()
        {
            var names = new List<object>();
            collect(names, new HashSet<object>());
            return FuncEnumeration.Of(names);
        }

        private void collect(List<object> names, HashSet<object> seen)
        {
            defaults?.collect(names, seen);
            foreach (var e in Entries()) if (seen.Add(e.Key)) names.Add(e.Key);
        }

        // Java 1.1 format: ISO-8859-1, # and ! comments, = : or white space separators, \ continuations, \uXXXX escapes.
        public virtual void load(java.io.InputStream inStream)
        {
            var bytes = new List<byte>();
            int b;
            while ((b = inStream.read()) >= 0) bytes.Add((byte)b);
            string text = Encoding.Latin1.GetString(bytes.ToArray());
            int pos = 0;
            while (pos < text.Length)
            {
                string line = readLine(text, ref pos);
                int i = 0;
                while (i < line.Length && isWhite(line[i])) i++;
                if (i >= line.Length || line[i] == '#' || line[i] == '!') continue;
                while (continues(line))
                {
                    if (pos >= text.Length) { line = line.Substring(0, line.Length - 1); break; }
                    string next = readLine(text, ref pos);
                    int j = 0;
                    while (j < next.Length && isWhite(next[j])) j++;
                    line = line.Substring(0, line.Length - 1) + next.Substring(j);
                }
                int k = i;
                while (k < line.Length)
                {
                    char c = line[k];
                    if (c == '\\') { k += 2; continue; }
                    if (c == '=' || c == ':' || isWhite(c)) break;
                    k++;
                }
                if (k > line.Length) k = line.Length;
                string key = line.Substring(i, k - i);
                int v = k;
                while (v < line.Length && isWhite(line[v])) v++;
                if (v < line.Length && (line[v] == '=' || line[v] == ':')) v++;
                while (v < line.Length && isWhite(line[v])) v++;
                put(unescape(key), unescape(line.Substring(v)));
            }
        }

        static bool isWhite(char c) => c == ' ' || c == '\t' || c == '\f';

        static string readLine(string text, ref int pos)
        {
            int start = pos;
            while (pos < text.Length && text[pos] != '\n' && text[pos] != '\r') pos++;
            string line = text.Substring(start, pos - start);
            if (pos < text.Length) pos += text[pos] == '\r' && pos + 1 < text.Length && text[pos + 1] == '\n' ? 2 : 1;
            return line;
        }

        static bool continues(string line)
        {
            int n = 0;
            for (int i = line.Length - 1; i >= 0 && line[i] == '\\'; i--) n++;
            return n % 2 == 1;
        }

        static string unescape(string s)
        {
            if (s.IndexOf('\\') < 0) return s;
            var sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c != '\\' || i + 1 >= s.Length) { sb.Append(c); continue; }
                c = s[++i];
                switch (c)
                {
                    case 't': sb.Append('\t'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'u':
                        if (i + 4 < s.Length && int.TryParse(s.Substring(i + 1, 4), System.Globalization.NumberStyles.HexNumber, null, out int u)) { sb.Append((char)u); i += 4; }
                        else throw new java.lang.IllegalArgumentException("Malformed \\uxxxx encoding.");
                        break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        public virtual void list(java.io.PrintStream output) { foreach (string l in listing()) output.println(l); }
        public virtual void list(java.io.PrintWriter output) { foreach (string l in listing()) output.println(l); }

        private IEnumerable<string> listing()
        {
            yield return "-- listing properties --";
            var names = new List<object>();
            collect(names, new HashSet<object>());
            foreach (object k in names)
            {
                string v = getProperty(k as string) ?? "";
                if (v.Length > 40) v = v.Substring(0, 37) + "...";
                yield return k + "=" + v;
            }
        }
    }
}
