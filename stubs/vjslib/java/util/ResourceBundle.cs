// Part of the stand-in for the Visual J# runtime (vjslib).
using System.Collections.Generic;

namespace java.util
{
    public abstract partial class ResourceBundle
    {
        protected ResourceBundle parent;
        internal ResourceBundle Parent => parent;

        protected ResourceBundle() { }

        public abstract object handleGetObject(string key);
        public abstract Enumeration getKeys();

        // Looks for baseName[_lang[_region]].properties through the system class loader's resource search.
        public static ResourceBundle getBundle(string baseName)
        {
            if (baseName == null) throw new java.lang.NullPointerException();
            string lang = java.lang.System.Prop("user.language") ?? "", region = java.lang.System.Prop("user.region") ?? "";
            string path = baseName.Replace('.', '/');
            var names = new List<string> { path };
            if (lang.Length > 0) names.Add(path + "_" + lang);
            if (lang.Length > 0 && region.Length > 0) names.Add(path + "_" + lang + "_" + region);
            ResourceBundle result = null;
            foreach (string n in names)
            {
                // Only .properties resources are searched, unlike Java, which first tries to load
                // a ResourceBundle class with each candidate name.
                java.io.InputStream s = java.lang.ClassLoader.getSystemResourceAsStream(n + ".properties");
                if (s == null) continue;
                ResourceBundle b;
                try { b = new PropertyResourceBundle(s); } finally { s.close(); }
                b.parent = result;
                result = b;
            }
            if (result == null)
                throw new MissingResourceException("Can't find bundle for base name " + baseName + ", locale " + lang + (region.Length > 0 ? "_" + region : ""), baseName + "_" + lang, "");
            return result;
        }
    }

    public partial class PropertyResourceBundle : ResourceBundle
    {
        private readonly Properties lookup = new Properties();

        public PropertyResourceBundle(java.io.InputStream stream) { lookup.load(stream); }

        public override object handleGetObject(string key) => lookup.get(key ?? throw new java.lang.NullPointerException());

        public override Enumeration getKeys()
        {
            var keys = new List<object>();
            var seen = new HashSet<object>();
            for (ResourceBundle b = this; b != null; b = b.Parent)
                for (Enumeration e = b is PropertyResourceBundle p ? p.lookup.keys() : b.getKeys(); e.hasMoreElements();)
                {
                    object k = e.nextElement();
                    if (seen.Add(k)) keys.Add(k);
                }
            return FuncEnumeration.Of(keys);
        }
    }
}
