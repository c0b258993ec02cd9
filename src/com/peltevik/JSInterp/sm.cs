/*
 * A java.lang.SecurityManager subclass. Each check override logs the request to SMLog.log and then
 * either returns, which permits the action, or throws SecurityException. Path checks follow a
 * fixed order: tstAlist can allow at once, the base directory in mPath gets its own rules, a
 * crtpolicy flag decides, and checkXlist runs last. Network, exec, window and class checks read
 * crtpolicy flags, and the boolean accessors expose those flags. crtpolicy and mPath must be set
 * before a check runs, since the checks dereference them.
 */
namespace com.peltevik.JSInterp
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/peltevik/JSInterp/MotSecInterface;")]
    public partial class sm : java.lang.SecurityManager, MotSecInterface
    {
        private string[] xlist;
        private string[] alist;
        private bool is_globalWrite;
        private bool is_globalRead;
        private bool is_globalDelete;
        private bool is_globalExec;
        private bool is_globalUI;
        private bool is_globalNet;
        /// <summary>
        /// While true, checkRead(string) logs and returns before any policy test, so every path
        /// read is permitted.
        /// </summary>
        private bool internalCheck;
        private bool is_non_system_classes;
        private bool is_native_classes;
        private bool isWindows;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public string PeltevikPath;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public Path mPath;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public MotSecPolicy crtpolicy;

        public virtual void dump() => crtpolicy.dumpPolicy();

        /// <summary>
        /// Appends a newline after each xlist entry, so an empty list gives an empty string.
        /// </summary>
        public virtual string getExList()
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            for (int i = 0; i < xlist.Length; i++)
            {
                sb.append(xlist[i]);
                sb.append("\n");
            }
            return sb.ToString();
        }

        public virtual int getExListlength() => xlist.Length;

        /// <summary>
        /// Walks up from filename to the nearest ancestor that exists and returns its canonical
        /// path. It returns null if the parent chain ends first. Example: for "C:\app\new\x.txt"
        /// where only "C:\app" exists, it tries "C:\app\new", then "C:\app", and returns that
        /// canonical form.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        private string getValidPath(string filename)
        {
            java.io.File file = new java.io.File(filename);
            if (!file.exists())
            {
                string parent = file.getParent();
                if ((object)parent == null)
                    return null;
                return getValidPath(parent);
            }
            return file.getCanonicalPath();
        }

        /// <summary>
        /// Returning normally permits the action, so these log-only overrides allow class loader
        /// creation, thread and thread group access, and exit. The Thread overload does not even
        /// log.
        /// </summary>
        public override void checkCreateClassLoader() => SMLog.log.println("checkCreateClassLoader");

        public override void checkAccess(java.lang.Thread g)
        {
        }

        public override void checkAccess(java.lang.ThreadGroup g) => SMLog.log.println(new java.lang.StringBuffer().append("checkAccess: ").append((object)g).ToString());

        public override void checkExit(int status) => SMLog.log.println(new java.lang.StringBuffer().append("checkExit: ").append(status).ToString());

        /// <summary>
        /// A command inside mPath returns without GlobalExec being consulted. Any other command
        /// needs GlobalExec and then goes through checkXlist. Example with base "C:\app":
        /// "C:\app\bin\tool.exe" returns at once, while "C:\Windows\cmd.exe" throws when GlobalExec
        /// is false.
        /// </summary>
        public override void checkExec(string cmd)
        {
            SMLog.log.println(new java.lang.StringBuffer().append("checkExec: ").append(cmd).ToString());
            if (mPath.isSubdir(cmd))
                return;
            if (!crtpolicy.GlobalExec)
            {
                SMLog.log.println(new java.lang.StringBuffer().append("no global exec access: ").append(cmd).ToString());
                throw new java.lang.SecurityException(new java.lang.StringBuffer().append("no global exec access: ").append(cmd).ToString());
            }
            checkXlist(cmd);
        }

        public override void checkLink(string lib) => SMLog.log.println(new java.lang.StringBuffer().append("checkLink: ").append(lib).ToString());

        /// <summary>
        /// A descriptor carries no path, so only GlobalRead decides; checkWrite(fd) does the same
        /// with GlobalWrite.
        /// </summary>
        public override void checkRead(java.io.FileDescriptor fd)
        {
            SMLog.log.println(new java.lang.StringBuffer().append("checkRead fd").append(com.ms.vjsharp.lang.ObjectImpl.toString((object)fd)).ToString());
            if (!crtpolicy.GlobalRead)
            {
                SMLog.log.println("no global read access ");
                throw new java.lang.SecurityException("no global read access ");
            }
        }

        /// <summary>
        /// Reads inside the base directory pass before GlobalRead is tested. Moving the GlobalRead
        /// test earlier would block the program's own files whenever global reading is off. Files
        /// outside the base need GlobalRead and then pass through checkXlist.
        /// </summary>
        public override void checkRead(string @file)
        {
            if (internalCheck)
            {
                SMLog.log.println(new java.lang.StringBuffer().append("resolving path name ").append(@file).ToString());
                return;
            }
            if (JS.is_debug)
                SMLog.log.println(new java.lang.StringBuffer().append("SM: reading file: ").append(@file).ToString());
            SMLog.log.println(new java.lang.StringBuffer().append("checkRead: ").append(@file).ToString());
            if (tstAlist(@file))
                return;
            if (mPath.isSubdir(@file))
                return;
            if (!crtpolicy.GlobalRead)
            {
                SMLog.log.println(new java.lang.StringBuffer().append("no global read access: ").append(@file).ToString());
                throw new java.lang.SecurityException(new java.lang.StringBuffer().append("no global read access: ").append(@file).ToString());
            }
            checkXlist(@file);
        }

        /// <summary>
        /// The context is ignored; the same rules as checkRead(string) apply.
        /// </summary>
        public override void checkRead(string @file, object context) => checkRead(@file);

        public override void checkWrite(java.io.FileDescriptor fd)
        {
            SMLog.log.println(new java.lang.StringBuffer().append("checkWrite fd: ").append((object)fd).ToString());
            if (!crtpolicy.GlobalWrite)
            {
                SMLog.log.println("no global write access ");
                throw new java.lang.SecurityException("no global write access ");
            }
        }

        /// <summary>
        /// Inside the base directory only tmp, log and wwwroot are writable, and anything else
        /// there is refused even when GlobalWrite is true. Outside the base, GlobalWrite decides,
        /// followed by checkXlist. canWrite must come before isSubdir, because those subdirectories
        /// also satisfy isSubdir and would otherwise be refused. Example with base "C:\app":
        /// "C:\app\tmp\x" passes, "C:\app\conf.ini" throws "no write access", and "D:\x" depends on
        /// GlobalWrite.
        /// </summary>
        public override void checkWrite(string @file)
        {
            SMLog.log.println(new java.lang.StringBuffer().append("checkWrite: ").append(@file).ToString());
            if (JS.is_debug)
                SMLog.log.println(new java.lang.StringBuffer().append("checkWrite: ").append(@file).ToString());
            if (tstAlist(@file))
                return;
            if (mPath.canWrite(@file))
                return;
            if (mPath.isSubdir(@file))
            {
                SMLog.log.println(new java.lang.StringBuffer().append("no write access: ").append(@file).ToString());
                throw new java.lang.SecurityException(new java.lang.StringBuffer().append("no write access: ").append(@file).ToString());
            }
            if (!crtpolicy.GlobalWrite)
            {
                SMLog.log.println(new java.lang.StringBuffer().append("no global write access: ").append(@file).ToString());
                throw new java.lang.SecurityException(new java.lang.StringBuffer().append("no global write access: ").append(@file).ToString());
            }
            checkXlist(@file);
        }

        /// <summary>
        /// Same layering as checkWrite but using canDelete, so inside the base only tmp and log
        /// allow deletion; wwwroot files are writable but not deletable.
        /// </summary>
        public override void checkDelete(string @file)
        {
            SMLog.log.println(new java.lang.StringBuffer().append("checkDelete: ").append(@file).ToString());
            if (tstAlist(@file))
                return;
            if (mPath.canDelete(@file))
                return;
            if (mPath.isSubdir(@file))
            {
                SMLog.log.println(new java.lang.StringBuffer().append("no delete access: ").append(@file).ToString());
                throw new java.lang.SecurityException(new java.lang.StringBuffer().append("no delete access: ").append(@file).ToString());
            }
            if (!crtpolicy.GlobalDelete)
            {
                SMLog.log.println(new java.lang.StringBuffer().append("no global delete access: ").append(@file).ToString());
                throw new java.lang.SecurityException(new java.lang.StringBuffer().append("no global delete access: ").append(@file).ToString());
            }
            checkXlist(@file);
        }

        /// <summary>
        /// Every socket operation (connect, listen, accept, multicast) is gated only by GlobalNet;
        /// host, port and address are not inspected.
        /// </summary>
        public override void checkConnect(string host, int port)
        {
            SMLog.log.println("checkConnect");
            if (!crtpolicy.GlobalNet)
            {
                SMLog.log.println("no global net access ");
                throw new java.lang.SecurityException("no global net access ");
            }
        }

        public override void checkConnect(string host, int port, object context)
        {
            SMLog.log.println("checkConnect");
            if (!crtpolicy.GlobalNet)
            {
                SMLog.log.println("no global net access ");
                throw new java.lang.SecurityException("no global net access ");
            }
        }

        public override void checkListen(int port)
        {
            SMLog.log.println("checkListen");
            if (!crtpolicy.GlobalNet)
            {
                SMLog.log.println("no global net access ");
                throw new java.lang.SecurityException("no global net access ");
            }
        }

        public override void checkAccept(string host, int port)
        {
            SMLog.log.println("checkAccept");
            if (!crtpolicy.GlobalNet)
            {
                SMLog.log.println("no global net access ");
                throw new java.lang.SecurityException("no global net access ");
            }
        }

        public override void checkMulticast(java.net.InetAddress maddr)
        {
            SMLog.log.println("checkMulticast");
            if (!crtpolicy.GlobalNet)
            {
                SMLog.log.println("no global net access ");
                throw new java.lang.SecurityException("no global net access ");
            }
        }

        public override void checkMulticast(java.net.InetAddress maddr, sbyte ttl)
        {
            SMLog.log.println("checkMulticast");
            if (!crtpolicy.GlobalNet)
            {
                SMLog.log.println("no global net access ");
                throw new java.lang.SecurityException("no global net access ");
            }
        }

        /// <summary>
        /// The no-argument and two-argument property checks only log, and the single-key form
        /// returns silently, so property access is permitted.
        /// </summary>
        public override void checkPropertiesAccess() => SMLog.log.println("checkPropertiesAccess");

        public override void checkPropertyAccess(string key)
        {
        }

        public override void checkPropertyAccess(string key, string def) => SMLog.log.println(new java.lang.StringBuffer().append("checkPropertyAccess: ").append(key).append("  = ").append(def).ToString());

        /// <summary>
        /// Gated by GlobalDialog. It never returns false, so a denial shows up only as the
        /// exception.
        /// </summary>
        public override bool checkTopLevelWindow(object window)
        {
            SMLog.log.println("checkTopLevelWindow");
            if (!crtpolicy.GlobalDialog)
            {
                SMLog.log.println("no global UI access ");
                throw new java.lang.SecurityException("no global UI access ");
            }
            return true;
        }

        /// <summary>
        /// Print jobs, clipboard, event queue, package access and definition, factories and
        /// security providers are logged and allowed; member access is allowed without logging.
        /// </summary>
        public override void checkPrintJobAccess() => SMLog.log.println("checkPrintJobAccess");

        public override void checkSystemClipboardAccess() => SMLog.log.println("checkSystemClipboardAccess");

        public override void checkAwtEventQueueAccess() => SMLog.log.println("checkAwtEventQueueAccess");

        public override void checkPackageAccess(string pkg) => SMLog.log.println(new java.lang.StringBuffer().append("checkPackageAccess: ").append(pkg).ToString());

        public override void checkPackageDefinition(string pkg) => SMLog.log.println(new java.lang.StringBuffer().append("checkPackageDefinition: ").append(pkg).ToString());

        public override void checkSetFactory() => SMLog.log.println("checkSetFactory");

        public override void checkMemberAccess(java.lang.Class clazz, int which)
        {
        }

        public override void checkSecurityAccess(string provider) => SMLog.log.println(new java.lang.StringBuffer().append("checkSecurityAccess: ").append(provider).ToString());

        /// <summary>
        /// Returns the JDirect flag, the same value as checkNativeAccess.
        /// </summary>
        public virtual bool get_is_native_classes()
        {
            if (!crtpolicy.JDirect)
                return false;
            return true;
        }

        /// <summary>
        /// Unlike the accessors below, these two throw SecurityException naming the class when
        /// ExternalClasses or JDirect is off, so a normal return means the class is allowed.
        /// </summary>
        public virtual void checkNonSystemClass(string className)
        {
            if (!crtpolicy.ExternalClasses)
                throw new java.lang.SecurityException(new java.lang.StringBuffer().append("no non-system Java access: ").append(className).ToString());
        }

        public virtual void checkNativeClass(string className)
        {
            if (!crtpolicy.JDirect)
                throw new java.lang.SecurityException(new java.lang.StringBuffer().append("Only fully trusted classes can have native methods: ").append(className).ToString());
        }

        /// <summary>
        /// Each accessor returns its crtpolicy flag as it stands at call time; checkGUIAccess is
        /// the only member here that reads GlobalUI.
        /// </summary>
        public virtual bool checkGUIAccess() => crtpolicy.GlobalUI;

        public virtual bool checkDialogAccess() => crtpolicy.GlobalDialog;

        public virtual bool checkActiveXScripting() => crtpolicy.ActiveXScripting;

        public virtual bool checkGlobalRead() => crtpolicy.GlobalRead;

        public virtual bool checkGlobalWrite() => crtpolicy.GlobalWrite;

        public virtual bool checkGlobalDelete() => crtpolicy.GlobalDelete;

        public virtual bool checkGlobalExec() => crtpolicy.GlobalExec;

        public virtual bool checkNetAccess() => crtpolicy.GlobalNet;

        public virtual bool checkRegGlobalRead() => crtpolicy.RegGlobalRead;

        public virtual bool checkRegGlobalWrite() => crtpolicy.RegGlobalWrite;

        public virtual bool checkRegGlobalDelete() => crtpolicy.RegGlobalDelete;

        public virtual bool checkNativeAccess() => crtpolicy.JDirect;

        public virtual bool checkClassAccess() => crtpolicy.ExternalClasses;

        /// <summary>
        /// Shallow copy: the clone shares crtpolicy and mPath with this instance, so a policy
        /// change made through either affects both.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
    }
}
