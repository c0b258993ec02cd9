// Part of the stand-in for the Visual J# runtime (vjslib).
namespace java.lang
{
    public sealed partial class Boolean
    {
        public static readonly Boolean TRUE = new Boolean(true), FALSE = new Boolean(false);
        public static readonly Class TYPE = Class.FromType(typeof(bool));
        private readonly bool value;
        public Boolean(bool value) { this.value = value; }
        public Boolean(string s) { value = s != null && s.Equals("true", global::System.StringComparison.OrdinalIgnoreCase); }
        public bool booleanValue() => value;
        public static string toString(bool b) => b ? "true" : "false";
        public override bool Equals(object o) => o is Boolean b && b.value == value;
        public override int GetHashCode() => value ? 1231 : 1237;
        public override string ToString() => toString(value);
    }

    public sealed partial class Character
    {
        public const int MIN_RADIX = 2, MAX_RADIX = 36;
        public static readonly Class TYPE = Class.FromType(typeof(char));
        private readonly char value;
        public Character(char value) { this.value = value; }
        public char charValue() => value;
        public override bool Equals(object o) => o is Character c && c.value == value;
        public override int GetHashCode() => value;
        public override string ToString() => value.ToString();

        public static int digit(char c, int radix)
        {
            if (radix < MIN_RADIX || radix > MAX_RADIX) return -1;
            int d = c >= '0' && c <= '9' ? c - '0' : c >= 'a' && c <= 'z' ? c - 'a' + 10 : c >= 'A' && c <= 'Z' ? c - 'A' + 10 : char.IsDigit(c) ? (int)char.GetNumericValue(c) : -1;
            return d < radix ? d : -1;
        }

        public static char forDigit(int d, int radix)
        {
            if (d < 0 || d >= radix || radix < MIN_RADIX || radix > MAX_RADIX) return '\0';
            return d < 10 ? (char)('0' + d) : (char)('a' + d - 10);
        }
    }

    public sealed partial class Void
    {
        public static readonly Class TYPE = Class.FromType(typeof(void));
        private Void() { }
    }
}
