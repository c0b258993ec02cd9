/*
 * Holds a base directory and answers whether other path strings equal it, lie inside it, or lie
 * inside its writable or deletable subdirectories. The constructor precomputes four forms of the
 * base: as given, with backslashes turned to forward slashes, and lowercase versions of both. The
 * two flags pick which form each test compares, so matching can ignore letter case, separator
 * style, or both. canWrite and canDelete build a Path per allowed subdirectory with the same flags
 * and reuse isSubdir. main is a file-driven harness that prints results.
 */
namespace com.peltevik.JSInterp
{
    [com.ms.vjsharp.cor.JavaFlags(32)]
    public class Path
    {
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public string path;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public string slashedPath;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public string lowerPath;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public string lowerSlashedPath;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool ignoreCase;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool ignoreSlash;

        /// <summary>
        /// A null dir leaves all four forms empty, and an empty base makes isSubdir accept an empty
        /// dir or any dir whose first character is a separator. The flags are stored whatever dir
        /// is.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public Path(string dir, bool ignoreCase, bool ignoreSlashes)
        {
            path = "";
            slashedPath = "";
            lowerPath = "";
            lowerSlashedPath = "";
            this.ignoreCase = false;
            ignoreSlash = false;
            if ((object)dir != null)
            {
                path = dir;
                // Only the separator character changes, so the slashed forms keep the same length
                // as path. isSubdir relies on this when it indexes dir by the length of path.
                slashedPath = com.ms.vjsharp.lang.StringImpl.replace(dir, '\\', '/');
                lowerPath = com.ms.vjsharp.lang.StringImpl.toLowerCase(path);
                lowerSlashedPath = com.ms.vjsharp.lang.StringImpl.toLowerCase(slashedPath);
            }
            this.ignoreCase = ignoreCase;
            ignoreSlash = ignoreSlashes;
        }

        public override string ToString() => path;

        /// <summary>
        /// Compares the whole dir against the form the flags select. With slash folding,
        /// backslashes in dir become forward slashes and dir is compared with slashedPath; with
        /// case folding, equalsIgnoreCase is used. Example with both flags: base "C:\App" has
        /// slashedPath "C:/App", which matches "c:/app".
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual bool equals(string dir)
        {
            if (ignoreSlash)
            {
                if (ignoreCase)
                    return com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(slashedPath, com.ms.vjsharp.lang.StringImpl.replace(dir, '\\', '/'));
                // In the case-sensitive slash branch, a null dir gives false before replace is
                // reached.
                return (object)dir != null && com.ms.vjsharp.lang.StringImpl.equals(slashedPath, (object)com.ms.vjsharp.lang.StringImpl.replace(dir, '\\', '/'));
            }
            if (ignoreCase)
                return com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(path, dir);
            return com.ms.vjsharp.lang.StringImpl.equals(path, (object)dir);
        }

        /// <summary>
        /// First checks that dir, folded the same way as the base, starts with the base. It then
        /// requires dir to have exactly the base's length or to continue with a separator, so a
        /// sibling that only shares a prefix is rejected. Example: base "C:/app" accepts "C:/app"
        /// and "C:/app/x" but rejects "C:/apps", whose character at index 6 is "s".
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual bool isSubdir(string dir)
        {
            string toTest = dir;
            if (ignoreSlash)
            {
                toTest = com.ms.vjsharp.lang.StringImpl.replace(dir, '\\', '/');
                if (ignoreCase)
                {
                    if (!com.ms.vjsharp.lang.StringImpl.startsWith(com.ms.vjsharp.lang.StringImpl.toLowerCase(toTest), lowerSlashedPath))
                        return false;
                }
                else if (!com.ms.vjsharp.lang.StringImpl.startsWith(toTest, slashedPath))
                    return false;
            }
            else if (ignoreCase)
            {
                if (!com.ms.vjsharp.lang.StringImpl.startsWith(com.ms.vjsharp.lang.StringImpl.toLowerCase(toTest), lowerPath))
                    return false;
            }
            else if (!com.ms.vjsharp.lang.StringImpl.startsWith(toTest, path))
                return false;
            if (com.ms.vjsharp.lang.StringImpl.length(dir) == com.ms.vjsharp.lang.StringImpl.length(path))
                return true;
            // The boundary character comes from the unfolded dir, so either separator counts
            // whatever the flags are.
            char next = com.ms.vjsharp.lang.StringImpl.charAt(dir, com.ms.vjsharp.lang.StringImpl.length(path));
            if (next == '/' || next == '\\')
                return true;
            return false;
        }

        /// <summary>
        /// True only for paths inside the tmp, log or wwwroot subdirectories of the base, each
        /// joined with the platform separator. Example with base "C:\app" on Windows:
        /// "C:\app\log\a.txt" lies in "C:\app\log" and passes, while "C:\app\data.txt" matches none
        /// and gives false.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual bool canWrite(string dir)
        {
            string[] writableDirs = new string[3];
            writableDirs[0] = "tmp";
            writableDirs[1] = "log";
            writableDirs[2] = "wwwroot";
            for (int i = 0; i < writableDirs.Length; i++)
            {
                string subPath = new java.lang.StringBuffer().append(path).append(java.io.File.separator).append(writableDirs[i]).ToString();
                Path sub = new Path(subPath, ignoreCase, ignoreSlash);
                if (sub.isSubdir(dir))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same test as canWrite but over tmp and log only, so wwwroot is writable but not
        /// deletable.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual bool canDelete(string dir)
        {
            string[] deletableDirs = new string[2];
            deletableDirs[0] = "tmp";
            deletableDirs[1] = "log";
            for (int i = 0; i < deletableDirs.Length; i++)
            {
                string subPath = new java.lang.StringBuffer().append(path).append(java.io.File.separator).append(deletableDirs[i]).ToString();
                Path sub = new Path(subPath, ignoreCase, ignoreSlash);
                if (sub.isSubdir(dir))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Each line of the file named by args[0] holds space-separated tokens: case flag, slash
        /// flag, base path and the dir to test. The results of equals, isSubdir and canWrite are
        /// written to SMLog.log.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public static void main(string[] args)
        {
            java.io.FileReader fileReader = new java.io.FileReader(args[0]);
            java.io.BufferedReader reader = new java.io.BufferedReader((java.io.Reader)fileReader);
            string line;
            while ((object)(line = reader.readLine()) != null)
            {
                java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(line, " ");
                string[] tokens = new string[tokenizer.countTokens()];
                int count = 0;
                while (tokenizer.hasMoreTokens())
                    tokens[count++] = tokenizer.nextToken();
                if (tokens.Length < 4)
                {
                    com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
                }
                else
                {
                    // Boolean's string constructor gives true only for "true" in any case. The
                    // second token feeds the ignoreSlashes parameter.
                    bool ic = new java.lang.Boolean(tokens[0]).booleanValue();
                    bool cs = new java.lang.Boolean(tokens[1]).booleanValue();
                    string basePath = tokens[2];
                    string dir = tokens[3];
                    Path testPath = new Path(basePath, ic, cs);
                    SMLog.log.println(new java.lang.StringBuffer().append("Path = ").append(basePath).append(", dir = ").append(dir).append(", IC = ").append(ic).append(", CS = ").append(cs).ToString());
                    SMLog.log.println(new java.lang.StringBuffer().append(" == ").append(testPath.equals(dir)).append("  ^= ").append(testPath.isSubdir(dir)).append(" writ ").append(testPath.canWrite(dir)).ToString());
                }
            }
            com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
        }

        /// <summary>
        /// Shallow copy; the fields are strings and booleans, so the clone behaves on its own.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
            return base.MemberwiseClone();
        }
    }
}
