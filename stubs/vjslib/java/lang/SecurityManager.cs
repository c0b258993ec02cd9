// Part of the stand-in for the Visual J# runtime (vjslib).
namespace java.lang
{
    // Java 1.1 SecurityManager: every check is a public virtual no-op here; the stand-in's file, exec and network members consult System.getSecurityManager().
    public partial class SecurityManager
    {
        public SecurityManager() { }

        public virtual void checkAccept(string host, int port) { }
        public virtual void checkAccess(Thread t) { }
        public virtual void checkAccess(ThreadGroup g) { }
        public virtual void checkAwtEventQueueAccess() { }
        public virtual void checkConnect(string host, int port) { }
        public virtual void checkConnect(string host, int port, object context) { }
        public virtual void checkCreateClassLoader() { }
        public virtual void checkDelete(string file) { }
        public virtual void checkExec(string cmd) { }
        public virtual void checkExit(int status) { }
        public virtual void checkLink(string lib) { }
        public virtual void checkListen(int port) { }
        public virtual void checkMemberAccess(Class clazz, int which) { }
        public virtual void checkMulticast(java.net.InetAddress addr) { }
        public virtual void checkMulticast(java.net.InetAddress addr, sbyte ttl) { }
        public virtual void checkPackageAccess(string pkg) { }
        public virtual void checkPackageDefinition(string pkg) { }
        public virtual void checkPrintJobAccess() { }
        public virtual void checkPropertiesAccess() { }
        public virtual void checkPropertyAccess(string key) { }
        public virtual void checkPropertyAccess(string key, string def) { }
        public virtual void checkRead(java.io.FileDescriptor fd) { }
        public virtual void checkRead(string file) { }
        public virtual void checkRead(string file, object context) { }
        public virtual void checkSecurityAccess(string action) { }
        public virtual void checkSetFactory() { }
        public virtual void checkSystemClipboardAccess() { }
        /// <summary>
        /// Every check here returns normally and this one returns true, whereas the Java 1.1
        /// SecurityManager throws a SecurityException from each check and returns false here. A
        /// subclass therefore enforces only the checks it overrides.
        /// </summary>
        public virtual bool checkTopLevelWindow(object window) => true;
        public virtual void checkWrite(java.io.FileDescriptor fd) { }
        public virtual void checkWrite(string file) { }

        public new virtual object MemberwiseClone() => base.MemberwiseClone();
    }
}
