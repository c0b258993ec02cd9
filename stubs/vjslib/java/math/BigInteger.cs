// Part of the stand-in for the Visual J# runtime (vjslib).
using System.Globalization;
using N = System.Numerics;

namespace java.math
{
    // Byte arrays are big-endian two's complement as in Java; intValue/longValue keep the low bits.
    public partial class BigInteger : java.lang.Number
    {
        private readonly N.BigInteger v;

        public BigInteger(string s) : this(s, 10) { }

        public BigInteger(string s, int radix)
        {
            if (s == null) throw new java.lang.NullPointerException();
            bool neg = s.StartsWith("-");
            string d = neg ? s.Substring(1) : s;
            if (d.Length == 0) throw new java.lang.NumberFormatException("Zero length BigInteger");
            N.BigInteger r = 0;
            foreach (char c in d)
            {
                int x = java.lang.Character.digit(c, radix);
                if (x < 0) throw new java.lang.NumberFormatException("For input string: \"" + s + "\"");
                r = r * radix + x;
            }
            v = neg ? -r : r;
        }

        public BigInteger(sbyte[] val)
        {
            if (val.Length == 0) throw new java.lang.NumberFormatException("Zero length BigInteger");
            v = new N.BigInteger(java.io.Charsets.Bytes(val), false, true);
        }

        public sbyte[] toByteArray() => java.io.Charsets.ToSBytes(v.ToByteArray(false, true));
        public override int intValue() => (int)(uint)(v & uint.MaxValue);
        public override long longValue() => (long)(ulong)(v & ulong.MaxValue);
        public override double doubleValue() => (double)v;

        public override bool Equals(object o) => o is BigInteger b && b.v == v;
        /// <summary>
        /// Hash codes come from the .NET value, so they differ from Java's BigInteger.hashCode,
        /// which uses its own formula over the magnitude and sign.
        /// </summary>
        public override int GetHashCode() => v.GetHashCode();
        public override string ToString() => v.ToString(CultureInfo.InvariantCulture);
    }
}
