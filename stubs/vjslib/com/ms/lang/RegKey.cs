// Part of the stand-in for the Visual J# runtime (vjslib).
namespace com.ms.lang
{
    public partial class RegKeyException : java.lang.Exception { public RegKeyException() { } public RegKeyException(string s) : base(s) { } }

    // The Windows registry through J#'s RegKey, over the registry store (RegStore): opening a missing key
    // throws RegKeyException unless KEYOPEN_CREATE makes it; enumKey gives null past the end.
    public partial class RegKey
    {
        public const int KEYOPEN_CREATE = 4;

        private readonly string root, path;

        public RegKey(int root, string subkey, int access) : this(RegStore.RootName(root), subkey, access) { }

        private RegKey(string root, string path, int access)
        {
            this.root = root;
            this.path = path ?? "";
            if (root == null)
                throw new RegKeyException("no such root: " + path);
            if ((access & KEYOPEN_CREATE) != 0)
                change(top => RegStore.Walk(top, root, this.path, true) != null);
            else
                key();
        }

        // this key in a fresh read of the store; RegKeyException when it is gone
        private RegStore.Key key() => key(RegStore.Load());
        private RegStore.Key key(RegStore.Key top) => RegStore.Walk(top, root, path, false) ?? throw new RegKeyException("no such key: " + root + "\\" + path);

        private RegStore.Value value(string name) => key().Val(name) ?? throw new RegKeyException("no such value: " + name);

        // reads the store, applies the change (false: nothing to change) and writes it back
        private void change(System.Func<RegStore.Key, bool> apply)
        {
            RegStore.Key top = RegStore.Load();
            if (!apply(top))
                throw new RegKeyException(root + "\\" + path);
            try { RegStore.Save(top); }
            catch (System.Exception e) when (e is System.IO.IOException || e is System.UnauthorizedAccessException) { throw new RegKeyException(e.Message); }
        }

        public virtual string enumKey(int index) { var k = key(); return index >= 0 && index < k.kids.Count ? k.kids[index].name : null; }
        public virtual int getIntValue(string name)
        {
            RegStore.Value v = value(name);
            if (v.type != RegStore.REG_DWORD || !RegStore.ParseDword(v.data, out uint d)) throw new RegKeyException("not a DWORD: " + name);
            return (int)d;
        }
        public virtual int getIntValue(string name, int def) { try { return getIntValue(name); } catch (RegKeyException) { return def; } }
        public virtual string getStringValue(string name)
        {
            RegStore.Value v = value(name);
            if (v.type != RegStore.REG_SZ && v.type != RegStore.REG_EXPAND_SZ && v.type != RegStore.REG_MULTI_SZ) throw new RegKeyException("not a string: " + name);
            return v.data;
        }
        public virtual string getStringValue(string name, string def) { try { return getStringValue(name); } catch (RegKeyException) { return def; } }
        public virtual void close() { }
    }
}
