// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using System.IO;
using System.Reflection;

namespace java.lang
{
    public abstract partial class ClassLoader
    {
        protected ClassLoader() { }

        public virtual Class loadClass(string name) => loadClass(name, false);
        public virtual Class loadClass(string name, bool resolve) => findSystemClass(name);

        // JVM bytecode cannot be turned into a .NET type.
        protected Class defineClass(string name, sbyte[] data, int off, int len) => throw new ClassFormatError((name ?? "class") + ": Java class files cannot be defined on .NET");
        protected void resolveClass(Class c) { if (c == null) throw new NullPointerException(); }
        protected Class findSystemClass(string name) => Class.forName(name);

        public virtual java.net.URL getResource(string name) => getSystemResource(name);
        public virtual java.io.InputStream getResourceAsStream(string name) => getSystemResourceAsStream(name);

        // Resources: files beside the application (and on java.class.path), then manifest resources of the loaded assemblies.
        public static java.io.InputStream getSystemResourceAsStream(string name)
        {
            string f = FindFile(name);
            if (f != null) return new java.io.FileInputStream(f);
            if (name == null) return null;
            string res = name.Replace('/', '.').Replace('\\', '.');
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic) continue;
                foreach (string r in a.GetManifestResourceNames())
                    if (r == res || r.EndsWith("." + res, StringComparison.Ordinal))
                        return new java.io.StreamInputStream(a.GetManifestResourceStream(r));
            }
            return null;
        }

        public static java.net.URL getSystemResource(string name)
        {
            string f = FindFile(name);
            // Only files give a URL, so a name that getSystemResourceAsStream finds among manifest
            // resources yields null here. Java returns a URL for any resource its stream form can
            // open.
            return f == null ? null : new java.net.URL("file:" + f);
        }

        static string FindFile(string name)
        {
            if (name == null) return null;
            string rel = name.Replace('\\', '/').TrimStart('/');
            string cp = System.Prop("java.class.path") ?? "";
            foreach (string dir in (AppContext.BaseDirectory + ":" + cp).Split(':'))
            {
                if (dir.Length == 0) continue;
                string p = Path.Combine(dir, rel);
                if (global::System.IO.File.Exists(p)) return p;
            }
            return null;
        }

        public new virtual object MemberwiseClone() => base.MemberwiseClone();
    }
}
