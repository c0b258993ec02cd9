/*
 * Reads registry values and subkey names through native entry points in the MOTIVEDE library. The
 * constructor normalizes the root to its long HKEY_ name and the path to backslash separators, and
 * each lookup passes those two strings to a native call. That call returns an int which
 * MotEntity.Create turns into an XMLEntity; value lookups read its "value" attribute and subkey
 * listing reads "key" from each child. String lookups fall back to the caller's default when no
 * value comes back.
 */
using System.Runtime.InteropServices;

namespace com.peltevik.api
{
    public class RKey
    {
        /// <summary>
        /// Long-form root such as HKEY_CURRENT_USER after the constructor's mapping; it is public,
        /// so assigning it directly skips that mapping.
        /// </summary>
        public string root;
        /// <summary>
        /// Path under the root with backslash separators; the constructor turns every '/' into '\',
        /// so 'Software/Foo' is stored as 'Software\Foo'.
        /// </summary>
        public string key;

        /// <summary>
        /// Shared lookup from upper-case short root names to long names, filled once by the static
        /// constructor and only read afterwards.
        /// </summary>
        private static java.util.Hashtable rootKeys;

        // the short root names, mapped to the long ones the registry natives take
        static RKey()
        {
            rootKeys = new java.util.Hashtable();
            rootKeys.put("HKCR", "HKEY_CLASSES_ROOT");
            rootKeys.put("HKCU", "HKEY_CURRENT_USER");
            rootKeys.put("HKLM", "HKEY_LOCAL_MACHINE");
            rootKeys.put("HKU", "HKEY_USERS");
            rootKeys.put("HKPD", "HKEY_PERFORMANCE_DATA");
            rootKeys.put("HKCC", "HKEY_CURRENT_CONFIG");
            rootKeys.put("HKDD", "HKEY_DYN_DATA");
        }

        /// <summary>
        /// Both arguments are normalized here, so the root may be given as 'hkcu' or
        /// 'HKEY_CURRENT_USER' and the path with either separator.
        /// </summary>
        public RKey(string root, string key)
        {
            this.root = RKey.mapRoot(root);
            this.key = RKey.mapKey(key);
        }

        /// <summary>
        /// The native call's int result goes through MotEntity.Create; null comes back when
        /// IsInteresting reports true, otherwise the 'value' attribute.
        /// </summary>
        private string getVal(string name)
        {
            int xmlTree = RKey.mdl_GetRegistryEntry(root, key, name);
            XMLEntity entity = MotEntity.Create(xmlTree, "dummy", null);
            if (entity.IsInteresting())
                return null;
            return entity.GetAttribute("value");
        }

        /// <summary>
        /// Same steps as getVal but through the mdl_GetRegistryEntryEx entry point.
        /// </summary>
        private string getValEx(string name)
        {
            int xmlTree = RKey.mdl_GetRegistryEntryEx(root, key, name);
            XMLEntity entity = MotEntity.Create(xmlTree, "dummy", null);
            if (entity.IsInteresting())
                return null;
            return entity.GetAttribute("value");
        }

        /// <summary>
        /// A missing key is only logged, not treated as a failure; the lookup still runs, and dflt
        /// is returned when getVal yields null.
        /// </summary>
        public virtual string getValue(string name, string dflt)
        {
            if (!(exists()))
                ApiLog.log.println(new java.lang.StringBuffer().append("No such key : ").append(getKey()).ToString());
            if (isExcluded())
                return dflt;
            string val = getVal(name);
            if (val == null)
                return dflt;
            return val;
        }

        public virtual string getValueEx(string name, string dflt)
        {
            if (!(exists()))
                ApiLog.log.println(new java.lang.StringBuffer().append("No such key : ").append(getKey()).ToString());
            if (isExcluded())
                return dflt;
            string val = getValEx(name);
            if (val == null)
                return dflt;
            return val;
        }

        /// <summary>
        /// Reads the value as text and parses it with Long.parseLong, so a present but non-numeric
        /// value such as '12a' throws NumberFormatException instead of returning dflt.
        /// </summary>
        public virtual long getValue(string name, long dflt)
        {
            if (!(exists()))
                ApiLog.log.println(new java.lang.StringBuffer().append("No such key : ").append(getKey()).ToString());
            if (isExcluded())
                return dflt;
            string val = getVal(name);
            if (val == null)
                return dflt;
            return java.lang.Long.parseLong(val);
        }

        /// <summary>
        /// Builds the child path with '/' and lets the constructor turn it into '\': key
        /// 'Software\Foo' plus 'Bar' gives 'Software\Foo\Bar'. The root is already long-form, so
        /// mapRoot upper-cases it, finds no table entry and keeps it.
        /// </summary>
        public virtual RKey getSubkey(string name)
        {
            return new RKey(root, new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(key).append("/").ToString()).append(name).ToString());
        }

        /// <summary>
        /// Returns an empty array when the entity check on the native result is true; otherwise the
        /// array is sized by GetNumEntities and filled with each child's 'key' attribute in
        /// enumeration order.
        /// </summary>
        public virtual string[] list()
        {
            int i = 0;
            int xmlTree = RKey.mdl_GetRegSubKeyList(root, key);
            XMLEntity entity = MotEntity.Create(xmlTree, "dummy", null);
            if (entity.IsInteresting())
                return new string[0];
            java.util.Enumeration e = entity.GetEntities();
            string[] keys = new string[entity.GetNumEntities()];
            while (e.hasMoreElements())
            {
                XMLEntity k = (XMLEntity)e.nextElement();
                keys[i++] = k.GetAttribute("key");
            }

            return keys;
        }

        /// <summary>
        /// The root string is first converted to a native handle; only a return of exactly 1 counts
        /// as existing.
        /// </summary>
        public virtual bool exists()
        {
            int hkeyRoot = RKey.mdl_ConvertStrToHKey(root);
            if (RKey.mul_RegKeyExists(hkeyRoot, key) == 1)
                return true;
            return false;
        }

        /// <summary>
        /// Joins root and path with a backslash, e.g. 'HKEY_CURRENT_USER\Software\Foo', the form
        /// used in the 'No such key' log lines.
        /// </summary>
        public virtual string getKey()
        {
            return new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(root).append("\\").ToString()).append(key).ToString();
        }

        private static string mapKey(string key)
        {
            if (key == null)
                return key;
            return com.ms.vjsharp.lang.StringImpl.replace(key, '/', '\\');
        }

        /// <summary>
        /// Upper-cases before the table lookup, so 'hkcu' maps to 'HKEY_CURRENT_USER'; a name not
        /// in the table, e.g. 'hkey_users', comes back upper-cased as 'HKEY_USERS'.
        /// </summary>
        private static string mapRoot(string root)
        {
            if (root == null)
                return null;
            string canonicalRoot = com.ms.vjsharp.lang.StringImpl.toUpperCase(root);
            string mappedRoot = (string)rootKeys.get(canonicalRoot);
            if (mappedRoot != null)
                return mappedRoot;
            return canonicalRoot;
        }

        private bool isExcluded()
        {
            return false;
        }

        /// <summary>
        /// Text after the last delim: ('a/b/c', '/') gives 'c', a trailing delim gives an empty
        /// string, and a path without delim comes back whole.
        /// </summary>
        public static string basename(string path, char delim)
        {
            if (path == null)
                return null;
            int i = com.ms.vjsharp.lang.StringImpl.lastIndexOf(path, delim);
            if (i < 0)
                return path;
            return com.ms.vjsharp.lang.StringImpl.substring(path, i + 1);
        }

        /// <summary>
        /// Text before the last delim: ('a/b/c', '/') gives 'a/b'; with no delim the whole path is
        /// returned, not an empty string.
        /// </summary>
        public static string dirname(string path, char delim)
        {
            if (path == null)
                return null;
            int i = com.ms.vjsharp.lang.StringImpl.lastIndexOf(path, delim);
            if (i < 0)
                return path;
            return com.ms.vjsharp.lang.StringImpl.substring(path, 0, i);
        }

        public new virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        //----------------------------------------------------------
        // Pinvoke declarations
        //----------------------------------------------------------

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), DllImport("MOTIVEDE", EntryPoint = "mul_RegKeyExists", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int NativeRegKeyExists(int hkeyRoot, string path);

        /// <summary>
        /// Each public mdl_/mul_ wrapper converts its string arguments with marshalToSystemString
        /// and forwards them to the private extern bound to the same-named MOTIVEDE entry point,
        /// which receives them as ANSI strings.
        /// </summary>
        [com.ms.vjsharp.cor.PInvokeHelperName("mul_RegKeyExists<PInvokeHelper>MOTIVEDE")]
        public static int mul_RegKeyExists(int hkeyRoot, string path)
        {
            return NativeRegKeyExists(hkeyRoot, com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(path));
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), DllImport("MOTIVEDE", EntryPoint = "mdl_GetRegistryEntry", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int NativeGetRegistryEntry(string root, string key, string val);

        [com.ms.vjsharp.cor.PInvokeHelperName("mdl_GetRegistryEntry<PInvokeHelper>MOTIVEDE")]
        public static int mdl_GetRegistryEntry(string root, string key, string val)
        {
            return NativeGetRegistryEntry(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(root), com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(key), com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(val));
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), DllImport("MOTIVEDE", EntryPoint = "mdl_GetRegistryEntryEx", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int NativeGetRegistryEntryEx(string root, string key, string val);

        [com.ms.vjsharp.cor.PInvokeHelperName("mdl_GetRegistryEntryEx<PInvokeHelper>MOTIVEDE")]
        public static int mdl_GetRegistryEntryEx(string root, string key, string val)
        {
            return NativeGetRegistryEntryEx(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(root), com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(key), com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(val));
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), DllImport("MOTIVEDE", EntryPoint = "mdl_GetRegSubKeyList", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int NativeGetRegSubKeyList(string root, string key);

        [com.ms.vjsharp.cor.PInvokeHelperName("mdl_GetRegSubKeyList<PInvokeHelper>MOTIVEDE")]
        public static int mdl_GetRegSubKeyList(string root, string key)
        {
            return NativeGetRegSubKeyList(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(root), com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(key));
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), DllImport("MOTIVEDE", EntryPoint = "mdl_ConvertStrToHKey", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int NativeConvertStrToHKey(string root);

        /// <summary>
        /// Yields the integer root handle that exists() passes on to mul_RegKeyExists.
        /// </summary>
        [com.ms.vjsharp.cor.PInvokeHelperName("mdl_ConvertStrToHKey<PInvokeHelper>MOTIVEDE")]
        public static int mdl_ConvertStrToHKey(string root)
        {
            return NativeConvertStrToHKey(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(root));
        }
    } //RKey
}
