// Part of the stand-in for the Visual J# runtime (vjslib).
using System.Globalization;
using N = System.Numerics;

namespace java.math
{
    // Byte arrays are big-endian two's complement as in Java; intValue/longValue keep the low bits.
    public partial class BigInteger : java.lang.Number, java.lang.Comparable
    {
        private readonly N.BigInteger v;

        public static readonly BigInteger ZERO = new BigInteger(N.BigInteger.Zero), ONE = new BigInteger(N.BigInteger.One);

        private BigInteger(N.BigInteger v) { this.v = v; }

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

        public static BigInteger valueOf(long l) => new BigInteger(l);
        private BigInteger(long l) { v = l; }

        public sbyte[] toByteArray() => java.io.Charsets.ToSBytes(v.ToByteArray(false, true));
        public override int intValue() => (int)(uint)(v & uint.MaxValue);
        public override long longValue() => (long)(ulong)(v & ulong.MaxValue);
        public override float floatValue() => (float)v;
        public override double doubleValue() => (double)v;

        public BigInteger add(BigInteger o) => new BigInteger(v + o.v);
        public BigInteger subtract(BigInteger o) => new BigInteger(v - o.v);
        public BigInteger multiply(BigInteger o) => new BigInteger(v * o.v);
        public BigInteger divide(BigInteger o) => o.v.IsZero ? throw new java.lang.ArithmeticException("BigInteger divide by zero") : new BigInteger(N.BigInteger.Divide(v, o.v));
        public BigInteger mod(BigInteger m) { var r = v % m.v; return new BigInteger(r.Sign < 0 ? r + m.v : r); }
        public BigInteger negate() => new BigInteger(-v);
        public BigInteger abs() => new BigInteger(N.BigInteger.Abs(v));
        public BigInteger shiftLeft(int n) => new BigInteger(v << n);
        public BigInteger shiftRight(int n) => new BigInteger(v >> n);
        public int signum() => v.Sign;
        public int bitLength() => (int)(v.Sign < 0 ? (-v - 1).GetBitLength() : v.GetBitLength());
        public int compareTo(BigInteger o) => v.CompareTo(o.v);
        public int compareTo(object o) => compareTo((BigInteger)o);
        public string toString(int radix) => radix == 10 ? ToString() : java.lang.Number.ToRadixBig(v, radix);
        public override bool Equals(object o) => o is BigInteger b && b.v == v;
        public override int GetHashCode() => v.GetHashCode();
        public override string ToString() => v.ToString(CultureInfo.InvariantCulture);
    }
}
