// Part of the stand-in for the Visual J# runtime (vjslib).
using System.Text;

namespace java.lang
{
    // Backed by a StringBuilder; JavaStructMarshalHelper.marshalToSystemStringBuilder hands out that same instance.
    public sealed partial class StringBuffer
    {
        internal readonly StringBuilder sb;

        public StringBuffer() { sb = new StringBuilder(16); }
        public StringBuffer(int capacity) { if (capacity < 0) throw new NegativeArraySizeException(); sb = new StringBuilder(capacity); }
        public StringBuffer(string s) { sb = new StringBuilder(s ?? throw new NullPointerException(), s.Length + 16); }

        internal StringBuilder Builder => sb;

        public StringBuffer append(string s) { sb.Append(s ?? "null"); return this; }
        public StringBuffer append(object o) { sb.Append(com.ms.vjsharp.lang.ObjectImpl.toString(o)); return this; }
        public StringBuffer append(StringBuffer o) { sb.Append(o == null ? "null" : o.ToString()); return this; }
        public StringBuffer append(char[] c) { sb.Append(c); return this; }
        public StringBuffer append(char[] c, int off, int len) { sb.Append(c, off, len); return this; }
        public StringBuffer append(bool b) { sb.Append(b ? "true" : "false"); return this; }
        public StringBuffer append(char c) { sb.Append(c); return this; }
        public StringBuffer append(int i) { sb.Append(Integer.toString(i)); return this; }
        public StringBuffer append(long l) { sb.Append(Long.toString(l)); return this; }
        public StringBuffer append(float f) { sb.Append(Float.toString(f)); return this; }
        public StringBuffer append(double d) { sb.Append(Double.toString(d)); return this; }

        public StringBuffer insert(int off, string s) { check(off, sb.Length); sb.Insert(off, s ?? "null"); return this; }
        public StringBuffer insert(int off, object o) => insert(off, com.ms.vjsharp.lang.ObjectImpl.toString(o));
        public StringBuffer insert(int off, char[] c) { check(off, sb.Length); sb.Insert(off, c); return this; }
        public StringBuffer insert(int off, bool b) => insert(off, b ? "true" : "false");
        public StringBuffer insert(int off, char c) { check(off, sb.Length); sb.Insert(off, c); return this; }
        public StringBuffer insert(int off, int i) => insert(off, Integer.toString(i));
        public StringBuffer insert(int off, long l) => insert(off, Long.toString(l));
        public StringBuffer insert(int off, float f) => insert(off, Float.toString(f));
        public StringBuffer insert(int off, double d) => insert(off, Double.toString(d));

        public int length() => sb.Length;
        public int capacity() => sb.Capacity;
        public void ensureCapacity(int n) => sb.EnsureCapacity(n);
        public char charAt(int i) { check(i, sb.Length - 1); return sb[i]; }
        public void setCharAt(int i, char c) { check(i, sb.Length - 1); sb[i] = c; }
        public void setLength(int n) { if (n < 0) throw new StringIndexOutOfBoundsException(n); sb.Length = n; }
        public StringBuffer reverse() { var a = sb.ToString().ToCharArray(); global::System.Array.Reverse(a); sb.Clear().Append(a); return this; }
        public void getChars(int b, int e, char[] dst, int db) { sb.CopyTo(b, dst, db, e - b); }
        public override string ToString() => sb.ToString();

        static void check(int i, int max) { if (i < 0 || i > max) throw new StringIndexOutOfBoundsException(i); }
    }
}
