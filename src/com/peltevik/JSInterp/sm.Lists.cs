namespace com.peltevik.JSInterp
{
    // The constructor and the path lists of the Peltevik security manager:
    // xlist = the excluded paths of the policy ([ExcludePaths]), canonicalised;
    // alist = the always-allowed paths: the working directory the DE was started in
    // (DELauncher makes its last argument, the map's temp directory, the current directory).
    public partial class sm
    {
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public sm(string peltevikPath, MotSecPolicy policy)
        {
            string osName = java.lang.System.getProperty("os.name");
            // isWindows is true only when os.name exists and starts with "Windows".
            isWindows = (object)osName != null && com.ms.vjsharp.lang.StringImpl.startsWith(osName, "Windows");
            if ((object)peltevikPath == null)
                peltevikPath = "";
            int len = com.ms.vjsharp.lang.StringImpl.length(peltevikPath);
            // One trailing '/' or '\' is removed, except from a one-character path, so "/" stays
            // "/". For example, "C:\Peltevik\" becomes "C:\Peltevik", and "a//" becomes "a/".
            if (len > 1 && (com.ms.vjsharp.lang.StringImpl.endsWith(peltevikPath, "/") || com.ms.vjsharp.lang.StringImpl.endsWith(peltevikPath, "\\")))
                peltevikPath = com.ms.vjsharp.lang.StringImpl.substring(peltevikPath, 0, len - 1);
            PeltevikPath = peltevikPath;
            crtpolicy = policy;
            mPath = new Path(peltevikPath, isWindows, isWindows);
            // These fields are copies taken once. The check methods read crtpolicy itself.
            is_globalWrite = policy.GlobalWrite;
            is_globalRead = policy.GlobalRead;
            is_globalDelete = policy.GlobalDelete;
            is_globalExec = policy.GlobalExec;
            is_globalUI = policy.GlobalUI;
            is_globalNet = policy.GlobalNet;
            is_non_system_classes = policy.ExternalClasses;
            is_native_classes = policy.JDirect;
            // false so that file checks apply the policy until canonical() sets it around its own
            // lookups.
            internalCheck = false;
            java.util.Vector excluded = new java.util.Vector();
            for (int i = 0; i < policy.FileExcludePath.Length; i++)
            {
                string entry = policy.FileExcludePath[i];
                // null and empty entries are skipped.
                if ((object)entry == null || com.ms.vjsharp.lang.StringImpl.length(entry) == 0)
                    continue;
                try
                {
                    // If canonicalising fails, the entry is kept as written.
                    entry = new java.io.File(entry).getCanonicalPath();
                }
                catch (java.io.IOException)
                {
                }
                excluded.addElement((object)entry);
            }
            xlist = new string[excluded.size()];
            for (int i = 0; i < xlist.Length; i++)
                xlist[i] = (string)excluded.elementAt(i);
            string workDir = java.lang.System.getProperty("user.dir");
            if ((object)workDir == null)
            {
                // Without user.dir there is no always-allowed path.
                alist = new string[0];
            }
            else
            {
                try
                {
                    workDir = new java.io.File(workDir).getCanonicalPath();
                }
                catch (java.io.IOException)
                {
                }
                alist = new string[1];
                alist[0] = workDir;
            }
        }

        // Throws a SecurityException if the file lies in (or is) an excluded path.
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void checkXlist(string @file)
        {
            // A path that does not exist yet is judged by its nearest existing ancestor. With no
            // such ancestor the file passes.
            string valid = canonical(@file);
            if ((object)valid == null)
                return;
            for (int i = 0; i < xlist.Length; i++)
            {
                Path excluded = new Path(xlist[i], isWindows, isWindows);
                if (excluded.isSubdir(valid))
                {
                    SMLog.log.println(new java.lang.StringBuffer().append("excluded path: ").append(@file).ToString());
                    throw new java.lang.SecurityException(new java.lang.StringBuffer().append("excluded path: ").append(@file).ToString());
                }
            }
        }

        // True if the file lies in an always-allowed path (and not in an excluded one).
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual bool tstAlist(string @file)
        {
            string valid = canonical(@file);
            if ((object)valid == null)
                return false;
            for (int i = 0; i < alist.Length; i++)
            {
                Path allowed = new Path(alist[i], isWindows, isWindows);
                if (allowed.isSubdir(valid))
                {
                    // An always-allowed file is still refused if it also lies in an excluded path.
                    checkXlist(@file);
                    return true;
                }
            }
            return false;
        }

        // The canonical path of the file's nearest existing ancestor (getValidPath) with the
        // nested file checks passing (internalCheck); null if there is none.
        private string canonical(string @file)
        {
            if ((object)@file == null)
                return null;
            // The file lookups below call back into checkRead. With the flag set, checkRead
            // returns at once instead of calling tstAlist again, which would recurse without end.
            // The old value is restored in finally, so nesting and exceptions leave it as before.
            bool wasInternal = internalCheck;
            internalCheck = true;
            try
            {
                return getValidPath(new java.io.File(@file).getAbsolutePath());
            }
            catch (java.io.IOException)
            {
                // An I/O failure counts as no path: checkXlist passes and tstAlist gives false.
                return null;
            }
            finally
            {
                internalCheck = wasInternal;
            }
        }
    }
}
