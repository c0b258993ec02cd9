// Part of the stand-in for the Visual J# runtime (vjslib).
using System.Globalization;

namespace java.lang
{
    public abstract partial class Number
    {
        public abstract int intValue();
        public abstract long longValue();
        public abstract double doubleValue();

        internal static long Parse(string s, int radix, long min, long max)
        {
            if (s == null) throw new NumberFormatException("null");
            if (radix < 2 || radix > 36 || s.Length == 0) throw new NumberFormatException(s);
            int i = 0;
            bool neg = s[0] == '-';
            // A leading '+' is accepted here, while the Java 1.1 library that J# follows rejects
            // it with a NumberFormatException.
            if (neg || s[0] == '+') i = 1;
            if (i >= s.Length) throw new NumberFormatException(s);
            global::System.Numerics.BigInteger v = 0;
            for (; i < s.Length; i++)
            {
                int d = Character.digit(s[i], radix);
                if (d < 0) throw new NumberFormatException(s);
                v = v * radix + d;
                if (v > (global::System.Numerics.BigInteger)max + 1) throw new NumberFormatException(s);
            }
            if (neg) v = -v;
            if (v < min || v > max) throw new NumberFormatException(s);
            return (long)v;
        }

        internal static string ToRadix(long v, int radix)
        {
            if (radix < 2 || radix > 36) radix = 10;
            if (radix == 10) return v.ToString(CultureInfo.InvariantCulture);
            if (v == 0) return "0";
            bool neg = v < 0;
            var buf = new char[65];
            int p = buf.Length;
            ulong u = neg ? (ulong)(-(v + 1)) + 1 : (ulong)v;
            while (u > 0) { buf[--p] = Character.forDigit((int)(u % (ulong)radix), radix); u /= (ulong)radix; }
            if (neg) buf[--p] = '-';
            return new string(buf, p, buf.Length - p);
        }

        internal static string Unsigned(ulong u, int shift)
        {
            if (u == 0) return "0";
            var buf = new char[64];
            int p = buf.Length, mask = (1 << shift) - 1;
            while (u != 0) { buf[--p] = Character.forDigit((int)(u & (ulong)mask), 1 << shift); u >>= shift; }
            return new string(buf, p, buf.Length - p);
        }
    }

    public sealed partial class Integer : Number
    {
        public static readonly Class TYPE = Class.FromType(typeof(int));
        private readonly int value;
        public Integer(int value) { this.value = value; }
        public Integer(string s) { value = parseInt(s); }
        public override int intValue() => value;
        public override long longValue() => value;
        public override double doubleValue() => value;
        public static int parseInt(string s) => (int)Parse(s, 10, int.MinValue, int.MaxValue);
        public static int parseInt(string s, int radix) => (int)Parse(s, radix, int.MinValue, int.MaxValue);
        public static string toString(int i) => i.ToString(CultureInfo.InvariantCulture);
        public static string toString(int i, int radix) => ToRadix(i, radix);
        public static string toHexString(int i) => Unsigned((uint)i, 4);
        public override bool Equals(object o) => o is Integer i && i.value == value;
        public override int GetHashCode() => value;
        public override string ToString() => toString(value);
    }

    public sealed partial class Long : Number
    {
        public static readonly Class TYPE = Class.FromType(typeof(long));
        private readonly long value;
        public Long(long value) { this.value = value; }
        public Long(string s) { value = parseLong(s); }
        public override int intValue() => (int)value;
        public override long longValue() => value;
        public override double doubleValue() => value;
        public static long parseLong(string s) => Parse(s, 10, long.MinValue, long.MaxValue);
        public static string toString(long l) => l.ToString(CultureInfo.InvariantCulture);
        public static string toString(long l, int radix) => ToRadix(l, radix);
        public override bool Equals(object o) => o is Long l && l.value == value;
        public override int GetHashCode() => (int)(value ^ (long)((ulong)value >> 32));
        public override string ToString() => toString(value);
    }

    public sealed partial class Short : Number
    {
        public static readonly Class TYPE = Class.FromType(typeof(short));
        private readonly short value;
        public Short(short value) { this.value = value; }
        public override int intValue() => value;
        public override long longValue() => value;
        public override double doubleValue() => value;
        public static string toString(short s) => s.ToString(CultureInfo.InvariantCulture);
        public override bool Equals(object o) => o is Short s && s.value == value;
        public override int GetHashCode() => value;
        public override string ToString() => toString(value);
    }

    public sealed partial class Byte : Number
    {
        public static readonly Class TYPE = Class.FromType(typeof(sbyte));
        private readonly sbyte value;
        public Byte(sbyte value) { this.value = value; }
        public override int intValue() => value;
        public override long longValue() => value;
        public override double doubleValue() => value;
        public static string toString(sbyte b) => b.ToString(CultureInfo.InvariantCulture);
        public override bool Equals(object o) => o is Byte b && b.value == value;
        public override int GetHashCode() => value;
        public override string ToString() => toString(value);
    }
}
