// Part of the stand-in for the Visual J# runtime (vjslib).
namespace com.ms.lang
{
    public partial class RegKeyException : java.lang.Exception { public RegKeyException() { } public RegKeyException(string s) : base(s) { } }

    // The Windows registry through J#'s RegKey; there is no registry here, so opening a key throws RegKeyException (the callers handle it).
    public partial class RegKey
    {
        public const int CLASSES_ROOT = 0, CURRENT_USER = 1, LOCAL_MACHINE = 2, USERS = 3, PERFORMANCE_DATA = 4, CURRENT_CONFIG = 5, DYN_DATA = 6;
        public const int KEYOPEN_READ = 1, KEYOPEN_WRITE = 2, KEYOPEN_ALL = 3, KEYOPEN_CREATE = 4;

        public RegKey(int root, string subkey, int access) { throw new RegKeyException("registry not available: " + subkey); }
        public RegKey(RegKey parent, string subkey, int access) { throw new RegKeyException("registry not available: " + subkey); }

        public virtual string enumKey(int index) => throw new RegKeyException();
        public virtual string enumValue(int index) => throw new RegKeyException();
        public virtual int getIntValue(string name) => throw new RegKeyException();
        public virtual int getIntValue(string name, int def) => def;
        public virtual string getStringValue(string name) => throw new RegKeyException();
        public virtual string getStringValue(string name, string def) => def;
        public virtual void setValue(string name, string value) => throw new RegKeyException();
        public virtual void setValue(string name, int value) => throw new RegKeyException();
        public virtual void deleteValue(string name) => throw new RegKeyException();
        public virtual void deleteSubKey(string name) => throw new RegKeyException();
        public virtual void flush() { }
        public virtual void close() { }
    }
}
