// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using System.Globalization;
using System.Text;

namespace java.text
{
    public abstract partial class DateFormat
    {
        /// <summary>
        /// Only LONG is defined here, and a style outside 0 to 3 makes getDateTimeInstance throw
        /// IndexOutOfRangeException, unlike Java, which throws IllegalArgumentException.
        /// </summary>
        public const int LONG = 1;

        public abstract string format(java.util.Date d);

        static readonly string[] datePatterns = { "EEEE, MMMM d, yyyy", "MMMM d, yyyy", "MMM d, yyyy", "M/d/yy" };
        static readonly string[] timePatterns = { "h:mm:ss a z", "h:mm:ss a z", "h:mm:ss a", "h:mm a" };

        // en-US patterns of Java 1.1.
        public static DateFormat getDateTimeInstance(int dateStyle, int timeStyle) => new SimpleDateFormat(datePatterns[dateStyle] + " " + timePatterns[timeStyle]);
    }

    // Java date pattern letters rendered in local time with the invariant (en-US) names.
    public partial class SimpleDateFormat : DateFormat
    {
        private string pattern;

        public SimpleDateFormat(string pattern) { this.pattern = pattern ?? throw new java.lang.NullPointerException(); }

        public override string format(java.util.Date date)
        {
            DateTimeOffset d = date.Local;
            var ci = CultureInfo.InvariantCulture;
            var sb = new StringBuilder();
            for (int i = 0; i < pattern.Length;)
            {
                char c = pattern[i];
                if (c == '\'')
                {
                    int j = pattern.IndexOf('\'', i + 1);
                    if (j == i + 1) { sb.Append('\''); i += 2; continue; }
                    if (j < 0) j = pattern.Length;
                    sb.Append(pattern, i + 1, j - i - 1);
                    i = j + 1;
                    continue;
                }
                if (!(c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z')) { sb.Append(c); i++; continue; }
                int n = 1;
                while (i + n < pattern.Length && pattern[i + n] == c) n++;
                i += n;
                string num(int v) => v.ToString(ci).PadLeft(n, '0');
                switch (c)
                {
                    case 'G': sb.Append("AD"); break;
                    // A single 'y' also gives two digits here (2024 gives "24"), unlike Java,
                    // which truncates only for exactly two letters and otherwise prints the full
                    // year.
                    case 'y': sb.Append(n <= 2 ? (d.Year % 100).ToString("00", ci) : num(d.Year)); break;
                    case 'M': sb.Append(n >= 4 ? d.ToString("MMMM", ci) : n == 3 ? d.ToString("MMM", ci) : num(d.Month)); break;
                    case 'd': sb.Append(num(d.Day)); break;
                    case 'h': sb.Append(num(d.Hour % 12 == 0 ? 12 : d.Hour % 12)); break;
                    case 'H': sb.Append(num(d.Hour)); break;
                    case 'k': sb.Append(num(d.Hour == 0 ? 24 : d.Hour)); break;
                    case 'K': sb.Append(num(d.Hour % 12)); break;
                    case 'm': sb.Append(num(d.Minute)); break;
                    case 's': sb.Append(num(d.Second)); break;
                    case 'S': sb.Append(num(d.Millisecond)); break;
                    case 'E': sb.Append(n >= 4 ? d.ToString("dddd", ci) : d.ToString("ddd", ci)); break;
                    case 'D': sb.Append(num(d.DayOfYear)); break;
                    case 'a': sb.Append(d.Hour < 12 ? "AM" : "PM"); break;
                    case 'z': sb.Append(java.util.Date.ZoneName(d)); break;
                    case 'Z': sb.Append(d.ToString("zzz", ci).Replace(":", "")); break;
                    default: sb.Append(c, n); break;
                }
            }
            return sb.ToString();
        }
    }
}
