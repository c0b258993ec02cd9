/*
 * Loads a MotSecPolicy from the program's preference store. read fetches one property per flag
 * through PeltevikPrefs.getProperty and turns each string into a boolean with cvt. It then fetches
 * the two exclusion lists, which getExPaths and getRegExPaths normalize. The constructor creates
 * the policy once, and read fills and returns that same instance, so every caller shares it and a
 * second call overwrites the earlier values.
 */
namespace com.peltevik.JSInterp
{
    public class MotSecPrefs
    {
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public MotSecPolicy secpol;

        public MotSecPrefs() => secpol = new MotSecPolicy();

        /// <summary>
        /// Maps a preference string to a boolean. Null gives dflt. Only Y, y, t, T and 1 (exact)
        /// and yes or true (any case) give true. Anything else gives false, since nothing is
        /// trimmed: this includes No, an empty string and " yes" with a space. Example: "TRUE"
        /// matches equalsIgnoreCase and gives true, while "on" gives false.
        /// </summary>
        private bool cvt(string s, bool dflt)
        {
            if ((object)s == null)
                return dflt;
            if (com.ms.vjsharp.lang.StringImpl.equals(s, (object)"Y") || com.ms.vjsharp.lang.StringImpl.equals(s, (object)"y") || com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(s, "yes") || com.ms.vjsharp.lang.StringImpl.equals(s, (object)"t") || com.ms.vjsharp.lang.StringImpl.equals(s, (object)"T") || com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(s, "true") || com.ms.vjsharp.lang.StringImpl.equals(s, (object)"1"))
                return true;
            return false;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        public virtual MotSecPolicy read()
        {
            // Every flag uses false as its default, so a key missing from preferences denies that
            // permission even though the constructor's fresh policy allowed it.
            secpol.GlobalWrite = cvt(com.peltevik.util.PeltevikPrefs.getProperty("Security.global_write"), false);
            secpol.GlobalRead = cvt(com.peltevik.util.PeltevikPrefs.getProperty("Security.global_read"), false);
            secpol.GlobalDelete = cvt(com.peltevik.util.PeltevikPrefs.getProperty("Security.global_delete"), false);
            secpol.GlobalExec = cvt(com.peltevik.util.PeltevikPrefs.getProperty("Security.global_exec"), false);
            secpol.RegGlobalWrite = cvt(com.peltevik.util.PeltevikPrefs.getProperty("Security.reg_global_write"), false);
            secpol.RegGlobalRead = cvt(com.peltevik.util.PeltevikPrefs.getProperty("Security.reg_global_read"), false);
            secpol.RegGlobalDelete = cvt(com.peltevik.util.PeltevikPrefs.getProperty("Security.reg_global_delete"), false);
            secpol.GlobalNet = cvt(com.peltevik.util.PeltevikPrefs.getProperty("Security.global_net"), false);
            secpol.GlobalUI = cvt(com.peltevik.util.PeltevikPrefs.getProperty("Security.global_UI"), false);
            secpol.GlobalDialog = cvt(com.peltevik.util.PeltevikPrefs.getProperty("Security.global_Dialog"), false);
            secpol.JDirect = cvt(com.peltevik.util.PeltevikPrefs.getProperty("Security.global_jdirect"), false);
            secpol.ActiveXScripting = cvt(com.peltevik.util.PeltevikPrefs.getProperty("Security.global_activex"), false);
            secpol.ExternalClasses = cvt(com.peltevik.util.PeltevikPrefs.getProperty("Security.external_classes"), false);
            // A null list becomes an empty array in the helpers below.
            string[] filePaths = com.peltevik.util.PeltevikPrefs.list("ExcludePaths");
            string[] regPaths = com.peltevik.util.PeltevikPrefs.list("RegExcludePaths");
            secpol.FileExcludePath = getExPaths(filePaths);
            secpol.RegExcludePath = getRegExPaths(regPaths);
            return secpol;
        }

        /// <summary>
        /// Trims each registry entry and removes one trailing backslash, so " HKLM\Software\ "
        /// becomes "HKLM\Software". The result has the same length as the input, and an entry that
        /// is blank after trimming leaves its slot null.
        /// </summary>
        private string[] getRegExPaths(string[] paths)
        {
            if (paths == null)
                return new string[0];
            string[] result = new string[paths.Length];
            for (int i = 0; i < paths.Length; i++)
            {
                string entry = com.ms.vjsharp.lang.StringImpl.trim(paths[i]);
                if (com.ms.vjsharp.lang.StringImpl.length(entry) != 0)
                {
                    if (com.ms.vjsharp.lang.StringImpl.endsWith(entry, "\\"))
                        entry = com.ms.vjsharp.lang.StringImpl.substring(entry, 0, com.ms.vjsharp.lang.StringImpl.length(entry) - 1);
                    result[i] = entry;
                }
            }
            return result;
        }

        /// <summary>
        /// Trims each file entry, removes one trailing "=", then removes one trailing backslash or
        /// slash, in that order. Example: " C:\temp\= " trims to "C:\temp\=", then becomes
        /// "C:\temp\", then "C:\temp". Only one character goes per step, so "C:\temp\\" keeps one
        /// backslash. Blank entries leave null slots, as in getRegExPaths.
        /// </summary>
        private string[] getExPaths(string[] paths)
        {
            if (paths == null)
                return new string[0];
            string[] result = new string[paths.Length];
            for (int i = 0; i < paths.Length; i++)
            {
                string entry = com.ms.vjsharp.lang.StringImpl.trim(paths[i]);
                if (com.ms.vjsharp.lang.StringImpl.length(entry) != 0)
                {
                    if (com.ms.vjsharp.lang.StringImpl.endsWith(entry, "="))
                        entry = com.ms.vjsharp.lang.StringImpl.substring(entry, 0, com.ms.vjsharp.lang.StringImpl.length(entry) - 1);
                    if (com.ms.vjsharp.lang.StringImpl.endsWith(entry, "\\") || com.ms.vjsharp.lang.StringImpl.endsWith(entry, "/"))
                        entry = com.ms.vjsharp.lang.StringImpl.substring(entry, 0, com.ms.vjsharp.lang.StringImpl.length(entry) - 1);
                    result[i] = entry;
                }
            }
            return result;
        }

        /// <summary>
        /// Shallow copy: the clone shares the same secpol object with this instance.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Delegates to the runtime's ObjectImpl.jloToString rather than to secpol, so the policy
        /// text is not printed.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
    }
}
