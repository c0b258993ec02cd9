// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using System.Globalization;

namespace java.util
{
    public partial class Date : java.lang.Cloneable
    {
        private long time;

        public Date() { time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
        public Date(long date) { time = date; }

        public virtual long getTime() => time;
        public override bool Equals(object o) => o is Date d && d.time == time;
        public override int GetHashCode() => (int)(time ^ (long)((ulong)time >> 32));

        internal DateTimeOffset Local => TimeZoneInfo.ConvertTime(DateTimeOffset.FromUnixTimeMilliseconds(time), TimeZoneInfo.Local);

        // Java: EEE MMM dd HH:mm:ss zzz yyyy, in local time.
        public override string ToString()
        {
            DateTimeOffset d = Local;
            return d.ToString("ddd MMM dd HH:mm:ss ", CultureInfo.InvariantCulture) + ZoneName(d) + d.ToString(" yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Zone names over five characters or containing a space fall back to GMT+hh:mm here, where
        /// Java writes the zone's short name, such as PST.
        /// </summary>
        internal static string ZoneName(DateTimeOffset d)
        {
            var tz = TimeZoneInfo.Local;
            if (tz.Id == "UTC" || tz.Id == "Etc/UTC" || tz.Id == "Etc/Universal") return "UTC";
            string n = tz.IsDaylightSavingTime(d) ? tz.DaylightName : tz.StandardName;
            if (!string.IsNullOrEmpty(n) && n.Length <= 5 && n.IndexOf(' ') < 0) return n;
            TimeSpan o = d.Offset;
            if (o == TimeSpan.Zero) return "GMT";
            return "GMT" + (o < TimeSpan.Zero ? "-" : "+") + o.ToString("hh\\:mm", CultureInfo.InvariantCulture);
        }
    }
}
