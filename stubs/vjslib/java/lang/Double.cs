// Part of the stand-in for the Visual J# runtime (vjslib).
using System.Globalization;

namespace java.lang
{
    public sealed partial class Double : Number
    {
        public static readonly Class TYPE = Class.FromType(typeof(double));
        private readonly double value;
        public Double(double value) { this.value = value; }
        /// <summary>
        /// Java saturates at the int range and maps NaN to 0; a C# cast of NaN or of an
        /// out-of-range value is not defined to do either, and longValue is the same.
        /// </summary>
        public override int intValue() => (int)value;
        public override long longValue() => (long)value;
        public override double doubleValue() => value;

        // Java's Double.toString: shortest round-trip digits, plain notation in [1e-3, 1e7), else d.dddE±n.
        public static string toString(double d) => Format(d, d.ToString("R", CultureInfo.InvariantCulture));

        internal static string Format(double d, string r)
        {
            if (double.IsNaN(d)) return "NaN";
            if (double.IsPositiveInfinity(d)) return "Infinity";
            if (double.IsNegativeInfinity(d)) return "-Infinity";
            if (d == 0) return double.IsNegative(d) ? "-0.0" : "0.0";
            string sign = "";
            if (r[0] == '-') { sign = "-"; r = r.Substring(1); }
            int e = 0, ei = r.IndexOfAny(new[] { 'E', 'e' });
            if (ei >= 0) { e = int.Parse(r.Substring(ei + 1), CultureInfo.InvariantCulture); r = r.Substring(0, ei); }
            int dot = r.IndexOf('.');
            string digits = dot < 0 ? r : r.Remove(dot, 1);
            int point = (dot < 0 ? r.Length : dot) + e;
            int lead = 0;
            while (lead < digits.Length - 1 && digits[lead] == '0') lead++;
            digits = digits.Substring(lead); point -= lead;
            digits = digits.TrimEnd('0');
            if (digits.Length == 0) digits = "0";
            double a = global::System.Math.Abs(d);
            if (a >= 1e-3 && a < 1e7)
            {
                if (point <= 0) return sign + "0." + new string('0', -point) + digits;
                if (point >= digits.Length) return sign + digits + new string('0', point - digits.Length) + ".0";
                return sign + digits.Substring(0, point) + "." + digits.Substring(point);
            }
            return sign + digits[0] + "." + (digits.Length > 1 ? digits.Substring(1) : "0") + "E" + (point - 1).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Raw bits make NaNs with different payloads unequal here, while Java's equals uses
        /// doubleToLongBits, which treats every NaN as one value; Float below compares the same
        /// way.
        /// </summary>
        public override bool Equals(object o) => o is Double x && global::System.BitConverter.DoubleToInt64Bits(x.value) == global::System.BitConverter.DoubleToInt64Bits(value);
        public override int GetHashCode() { long b = global::System.BitConverter.DoubleToInt64Bits(value); return (int)(b ^ (long)((ulong)b >> 32)); }
        public override string ToString() => toString(value);
    }

    public sealed partial class Float : Number
    {
        public static readonly Class TYPE = Class.FromType(typeof(float));
        private readonly float value;
        public Float(float value) { this.value = value; }
        public override int intValue() => (int)value;
        public override long longValue() => (long)value;
        public override double doubleValue() => value;
        public static string toString(float f) => Double.Format(f, f.ToString("R", CultureInfo.InvariantCulture));
        public override bool Equals(object o) => o is Float x && global::System.BitConverter.SingleToInt32Bits(x.value) == global::System.BitConverter.SingleToInt32Bits(value);
        public override int GetHashCode() => global::System.BitConverter.SingleToInt32Bits(value);
        public override string ToString() => toString(value);
    }
}
