// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using java.io;

namespace com.ms.vjsharp.lang
{
    // java.lang.String methods on System.String, with Java semantics (null receiver: NullPointerException).
    public static partial class StringImpl
    {
        static string nn(string s) => s ?? throw new java.lang.NullPointerException();

        public static int length(string s) => nn(s).Length;

        public static char charAt(string s, int i)
        {
            if (i < 0 || i >= nn(s).Length) throw new java.lang.StringIndexOutOfBoundsException("String index out of range: " + i);
            return s[i];
        }

        public static string substring(string s, int begin) => substring(s, begin, nn(s).Length);

        public static string substring(string s, int begin, int end)
        {
            if (begin < 0) throw new java.lang.StringIndexOutOfBoundsException("String index out of range: " + begin);
            if (end > nn(s).Length) throw new java.lang.StringIndexOutOfBoundsException("String index out of range: " + end);
            if (begin > end) throw new java.lang.StringIndexOutOfBoundsException("String index out of range: " + (end - begin));
            return s.Substring(begin, end - begin);
        }

        public static bool equals(string s, object o) => nn(s).Equals(o as string, StringComparison.Ordinal) && o is string;
        public static bool equalsIgnoreCase(string s, string o) => o != null && nn(s).Length == o.Length && string.Equals(s, o, StringComparison.OrdinalIgnoreCase);

        public static int compareTo(string s, string o)
        {
            nn(s); nn(o);
            int n = Math.Min(s.Length, o.Length);
            for (int i = 0; i < n; i++) if (s[i] != o[i]) return s[i] - o[i];
            return s.Length - o.Length;
        }


        public static int indexOf(string s, int ch) => indexOf(s, ch, 0);
        public static int indexOf(string s, int ch, int from)
        {
            if (from < 0) from = 0;
            if (from >= nn(s).Length) return -1;
            return s.IndexOf((char)ch, from);
        }
        public static int indexOf(string s, string str) => indexOf(s, str, 0);
        public static int indexOf(string s, string str, int from)
        {
            nn(s); nn(str);
            if (from < 0) from = 0;
            if (from >= s.Length) return str.Length == 0 ? s.Length : -1;
            return s.IndexOf(str, from, StringComparison.Ordinal);
        }

        public static int lastIndexOf(string s, int ch) => lastIndexOf(s, ch, nn(s).Length - 1);
        public static int lastIndexOf(string s, int ch, int from)
        {
            if (from >= nn(s).Length) from = s.Length - 1;
            if (from < 0) return -1;
            return s.LastIndexOf((char)ch, from);
        }
        public static int lastIndexOf(string s, string str) => lastIndexOf(s, str, nn(s).Length);
        public static int lastIndexOf(string s, string str, int from)
        {
            nn(s); nn(str);
            int max = s.Length - str.Length;
            if (from > max) from = max;
            for (int i = from; i >= 0; i--)
                if (string.CompareOrdinal(s, i, str, 0, str.Length) == 0) return i;
            return -1;
        }

        public static bool startsWith(string s, string p) => nn(s).StartsWith(nn(p), StringComparison.Ordinal);
        public static bool startsWith(string s, string p, int off) => off >= 0 && off <= nn(s).Length - nn(p).Length && string.CompareOrdinal(s, off, p, 0, p.Length) == 0;
        public static bool endsWith(string s, string p) => nn(s).EndsWith(nn(p), StringComparison.Ordinal);

        public static string replace(string s, char a, char b) => nn(s).Replace(a, b);
        public static string toLowerCase(string s) => nn(s).ToLowerInvariant();
        public static string toUpperCase(string s) => nn(s).ToUpperInvariant();

        public static string trim(string s)
        {
            int b = 0, e = nn(s).Length;
            while (b < e && s[b] <= ' ') b++;
            while (e > b && s[e - 1] <= ' ') e--;
            return b == 0 && e == s.Length ? s : s.Substring(b, e - b);
        }

        public static string intern(string s) => string.Intern(nn(s));

        public static int hashCode(string s)
        {
            int h = 0;
            foreach (char c in nn(s)) h = 31 * h + c;
            return h;
        }

        public static sbyte[] getBytes(string s) => Charsets.ToSBytes(Charsets.Default.GetBytes(nn(s)));
        public static sbyte[] getBytes(string s, string enc) => Charsets.ToSBytes(Charsets.Get(enc).GetBytes(nn(s)));

        public static string valueOf(char c) => c.ToString();

        public static string createString(string s) => new string(nn(s).AsSpan());
        /// <summary>
        /// .NET's string constructor turns a null array into an empty string, so a null char array
        /// gives "" here, where Java's String(char[]) throws NullPointerException.
        /// </summary>
        public static string createString(char[] c) => new string(c);
        public static string createString(char[] c, int off, int count)
        {
            if (off < 0 || count < 0 || off > c.Length - count) throw new java.lang.StringIndexOutOfBoundsException("String index out of range: " + (off + count));
            return new string(c, off, count);
        }
        public static string createString(sbyte[] b) => createString(b, 0, b.Length);
        public static string createString(sbyte[] b, int off, int len) => decode(b, off, len, Charsets.Default);
        public static string createString(sbyte[] b, string enc) => decode(b, 0, b.Length, Charsets.Get(enc));
        public static string createString(sbyte[] b, int off, int len, string enc) => decode(b, off, len, Charsets.Get(enc));

        static string decode(sbyte[] b, int off, int len, System.Text.Encoding enc)
        {
            if (off < 0 || len < 0 || off > b.Length - len) throw new java.lang.StringIndexOutOfBoundsException("String index out of range: " + (off + len));
            return enc.GetString(Charsets.Bytes(b, off, len));
        }
    }
}
