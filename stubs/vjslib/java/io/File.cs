// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using System.Linq;
using S = System.IO;

namespace java.io
{
    public partial interface FilenameFilter { bool accept(File dir, string name); }

    public sealed partial class FileDescriptor { }

    // Paths use '/'; a '\\' in a path (Windows-shaped paths in maps and prefs) is taken as a separator too, as J# did.
    public partial class File
    {
        public static readonly string separator = "/";
        public static readonly char separatorChar = '/';

        private readonly string path;

        public File(string path) { this.path = Normalize(path ?? throw new java.lang.NullPointerException()); }
        public File(string parent, string child) : this(parent == null ? child : Join(parent, child ?? throw new java.lang.NullPointerException())) { }
        public File(File parent, string child) : this(parent?.getPath(), child) { }

        static string Join(string parent, string child)
        {
            string p = Normalize(parent), c = Normalize(child);
            if (p.Length == 0) return c;
            return p.EndsWith("/") ? p + c : p + "/" + c;
        }

        internal static string Normalize(string p)
        {
            p = p.Replace('\\', '/');
            while (p.Contains("//")) p = p.Replace("//", "/");
            if (p.Length > 1 && p.EndsWith("/")) p = p.Substring(0, p.Length - 1);
            return p;
        }

        // The path as the OS sees it (relative paths against the current directory).
        internal static string Native(string p) => Normalize(p);

        /// <summary>
        /// An empty path stands for the current directory here, so new File("").exists() is true,
        /// where Java's File gives false for the empty path.
        /// </summary>
        private string native => path.Length == 0 ? "." : path;

        public string getName() { int i = path.LastIndexOf('/'); return i < 0 ? path : path.Substring(i + 1); }
        public string getPath() => path;
        public string getAbsolutePath() => isAbsolute() ? path : Join(java.lang.System.Prop("user.dir"), path);
        public bool isAbsolute() => path.StartsWith("/");

        public string getParent()
        {
            int i = path.LastIndexOf('/');
            if (i < 0) return null;
            if (i == 0) return path.Length > 1 ? "/" : null;
            return path.Substring(0, i);
        }

        public File getParentFile() { string p = getParent(); return p == null ? null : new File(p); }

        public string getCanonicalPath()
        {
            try
            {
                string full = S.Path.GetFullPath(getAbsolutePath());
                var fi = new S.FileInfo(full);
                // Only a link at the last name is followed, so links among the directories above
                // it stay in the result, where Java's canonical path resolves every one.
                var target = fi.Exists || S.Directory.Exists(full) ? fi.ResolveLinkTarget(true) : null;
                return target != null ? target.FullName : full;
            }
            catch (Exception e) { throw new IOException(e.Message); }
        }

        // The queries check read access, the changes write (delete: delete) access, as Java's File does.
        public bool exists() { java.lang.System.getSecurityManager()?.checkRead(path); return S.File.Exists(native) || S.Directory.Exists(native); }
        public bool isDirectory() { java.lang.System.getSecurityManager()?.checkRead(path); return S.Directory.Exists(native); }
        public bool isFile() { java.lang.System.getSecurityManager()?.checkRead(path); return S.File.Exists(native); }
        /// <summary>
        /// Java's canRead also tests read permission, but here any existing file or directory
        /// counts as readable, even one the process cannot open.
        /// </summary>
        public bool canRead() => exists();

        public long length() { java.lang.System.getSecurityManager()?.checkRead(path); try { return S.File.Exists(native) ? new S.FileInfo(native).Length : 0L; } catch (Exception) { return 0L; } }

        public long lastModified()
        {
            java.lang.System.getSecurityManager()?.checkRead(path);
            try
            {
                if (!S.File.Exists(native) && !S.Directory.Exists(native)) return 0L;
                return new DateTimeOffset(S.File.GetLastWriteTimeUtc(native)).ToUnixTimeMilliseconds();
            }
            catch (Exception) { return 0L; }
        }

        public bool delete()
        {
            java.lang.System.getSecurityManager()?.checkDelete(path);
            try
            {
                if (S.File.Exists(native)) { S.File.Delete(native); return true; }
                if (S.Directory.Exists(native)) { S.Directory.Delete(native, false); return true; }
            }
            catch (Exception) { }
            return false;
        }

        public bool mkdir()
        {
            java.lang.System.getSecurityManager()?.checkWrite(path);
            try
            {
                if (S.File.Exists(native) || S.Directory.Exists(native)) return false;
                string parent = S.Path.GetDirectoryName(S.Path.GetFullPath(native));
                if (parent != null && !S.Directory.Exists(parent)) return false;
                S.Directory.CreateDirectory(native);
                return true;
            }
            catch (Exception) { return false; }
        }

        public bool mkdirs()
        {
            java.lang.System.getSecurityManager()?.checkWrite(path);
            try
            {
                if (S.File.Exists(native) || S.Directory.Exists(native)) return false;
                S.Directory.CreateDirectory(native);
                return true;
            }
            catch (Exception) { return false; }
        }

        public bool renameTo(File dest)
        {
            java.lang.SecurityManager security = java.lang.System.getSecurityManager();
            if (security != null)
            {
                security.checkWrite(path);
                security.checkWrite(dest.path);
            }
            try
            {
                if (S.Directory.Exists(native)) S.Directory.Move(native, dest.native);
                else S.File.Move(native, dest.native, true);
                return true;
            }
            catch (Exception) { return false; }
        }

        public string[] list()
        {
            java.lang.System.getSecurityManager()?.checkRead(path);
            try
            {
                if (!S.Directory.Exists(native)) return null;
                return S.Directory.EnumerateFileSystemEntries(native).Select(S.Path.GetFileName).ToArray();
            }
            catch (Exception) { return null; }
        }

        public string[] list(FilenameFilter filter)
        {
            string[] names = list();
            if (names == null || filter == null) return names;
            return names.Where(n => filter.accept(this, n)).ToArray();
        }

        public override bool Equals(object o) => o is File f && f.path == path;
        /// <summary>
        /// .NET randomizes string hash codes per process, so this value changes between runs and
        /// differs from Java's File.hashCode, which is built on String.hashCode.
        /// </summary>
        public override int GetHashCode() => path.GetHashCode() ^ 1234321;
        public override string ToString() => path;
    }
}
