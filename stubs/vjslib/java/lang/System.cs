// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace java.lang
{
    public sealed partial class System
    {
        public static java.io.PrintStream @out = new java.io.PrintStream(new java.io.StreamOutputStream(Console.OpenStandardOutput()), true, "UTF8");
        public static java.io.PrintStream err = new java.io.PrintStream(new java.io.StreamOutputStream(Console.OpenStandardError()), true, "UTF8");
        public static java.io.InputStream @in = new java.io.StreamInputStream(Console.OpenStandardInput());

        private static SecurityManager security;
        private static bool userDirSet;
        private static readonly java.util.Properties props = InitProperties();

        private System() { }

        static java.util.Properties InitProperties()
        {
            var p = new java.util.Properties();
            var ci = CultureInfo.CurrentCulture;
            string lang = ci.TwoLetterISOLanguageName, region = "";
            try { if (!ci.IsNeutralCulture && ci.Name.Length > 0) region = new RegionInfo(ci.Name).TwoLetterISORegionName; } catch (global::System.Exception) { }
            if (lang == "iv" || lang.Length == 0) { lang = "en"; region = "US"; }
            string arch = RuntimeInformation.OSArchitecture switch
            {
                Architecture.X64 => "amd64", Architecture.X86 => "x86", Architecture.Arm64 => "aarch64", Architecture.Arm => "arm",
                var a => a.ToString().ToLowerInvariant()
            };
            string tmp = global::System.IO.Path.GetTempPath();
            if (tmp.Length > 1 && tmp.EndsWith("/")) tmp = tmp.Substring(0, tmp.Length - 1);
            void put(string k, string v) => p.put(k, v ?? "");
            put("java.vendor", "Microsoft Corp.");
            put("java.vendor.url", "http://www.microsoft.com/");
            put("java.version", "1.1.4");
            put("java.class.version", "45.3");
            put("java.home", AppContext.BaseDirectory.TrimEnd('/'));
            put("java.class.path", "");
            put("awt.toolkit", "com.ms.vjsharp.awt.peer.VJSToolkit");
            put("os.name", RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "Windows" : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? "Mac OS X" : "Linux");
            put("os.version", Environment.OSVersion.Version.ToString());
            put("os.arch", arch);
            // Fixed to /, : and \n on every platform, even when os.name is Windows, where Java and
            // J# give \, ; and \r\n.
            put("file.separator", "/");
            put("path.separator", ":");
            put("line.separator", "\n");
            put("file.encoding", java.io.Charsets.DefaultName);
            put("user.name", Environment.UserName);
            put("user.home", Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
            put("user.dir", global::System.IO.Directory.GetCurrentDirectory());
            put("user.language", lang);
            put("user.region", region);
            put("user.timezone", TimeZoneInfo.Local.Id);
            put("java.io.tmpdir", tmp);
            return p;
        }

        static void Refresh()
        {
            // Unlike Java, where user.dir is fixed at startup, each read takes the current
            // directory again until setProperty sets user.dir.
            if (!userDirSet) props.put("user.dir", global::System.IO.Directory.GetCurrentDirectory());
        }

        public static string getProperty(string key)
        {
            if (key == null) throw new NullPointerException("key can't be null");
            security?.checkPropertyAccess(key);
            Refresh();
            return props.getProperty(key);
        }

        public static string getProperty(string key, string def) => getProperty(key) ?? def;

        /// <summary>
        /// No security manager check is made here, while Java's setProperty checks write permission
        /// first.
        /// </summary>
        public static string setProperty(string key, string value)
        {
            if (key == "user.dir") userDirSet = true;
            return (string)props.put(key, value);
        }

        public static java.util.Properties getProperties() { security?.checkPropertiesAccess(); Refresh(); return props; }

        internal static string Prop(string key) { Refresh(); return props.getProperty(key); }

        public static void arraycopy(object src, int srcPos, object dst, int dstPos, int length)
        {
            if (src == null || dst == null) throw new NullPointerException();
            if (!(src is Array s) || !(dst is Array d)) throw new ArrayStoreException();
            if (s.Rank != 1 || d.Rank != 1) throw new ArrayStoreException();
            if (srcPos < 0 || dstPos < 0 || length < 0 || srcPos > s.Length - length || dstPos > d.Length - length)
                throw new ArrayIndexOutOfBoundsException("arraycopy: last source index " + (srcPos + length) + " out of bounds");
            // Array.Copy widens primitive elements, e.g. int[] into long[], where Java's arraycopy
            // throws ArrayStoreException for any two differing primitive types.
            try { Array.Copy(s, srcPos, d, dstPos, length); }
            catch (ArrayTypeMismatchException) { throw new ArrayStoreException(); }
            catch (InvalidCastException) { throw new ArrayStoreException(); }
        }

        public static long currentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        public static void exit(int status) => Runtime.getRuntime().exit(status);
        public static SecurityManager getSecurityManager() => security;

        public static void setSecurityManager(SecurityManager s)
        {
            if (security != null) throw new SecurityException("SecurityManager already set");
            security = s;
        }
    }
}
