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
        public StringBuffer append(bool b) { sb.Append(b ? "true" : "false"); return this; }
        public StringBuffer append(char c) { sb.Append(c); return this; }
        public StringBuffer append(int i) { sb.Append(Integer.toString(i)); return this; }
        public StringBuffer append(long l) { sb.Append(Long.toString(l)); return this; }
        public StringBuffer append(float f) { sb.Append(Float.toString(f)); return this; }
        public StringBuffer append(double d) { sb.Append(Double.toString(d)); return this; }

        /// <summary>
        /// Reports StringBuilder's own Capacity, which grows by .NET's rules rather than Java's
        /// (old + 1) * 2.
        /// </summary>
        public int capacity() => sb.Capacity;
        public override string ToString() => sb.ToString();
    }
}
