/*
 * A plain holder for one permission set: thirteen public boolean flags for exec, network, UI,
 * dialogs, file and registry read, write and delete, external classes, native access and ActiveX
 * scripting, plus file and registry exclusion path arrays. Nothing here enforces the values; sm
 * reads them through its crtpolicy field, and MotSecPrefs.read overwrites every flag and both
 * arrays. dumpPolicy turns the whole state into text.
 */
namespace com.peltevik.JSInterp
{
    [com.ms.vjsharp.cor.JavaFlags(32)]
    public class MotSecPolicy
    {
        public const int ALL_OFF = 1;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool GlobalExec;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool GlobalNet;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool GlobalUI;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool GlobalDialog;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool GlobalWrite;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool GlobalRead;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool GlobalDelete;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool RegGlobalRead;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool RegGlobalWrite;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool RegGlobalDelete;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool ExternalClasses;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool JDirect;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool ActiveXScripting;
        /// <summary>
        /// dumpPolicy reads the Length of both arrays, so a null array makes it throw; the
        /// constructor starts them as empty arrays.
        /// </summary>
        public string[] FileExcludePath;
        public string[] RegExcludePath;

        public virtual void setSecurityLevel(int level)
        {
        }

        /// <summary>
        /// Builds one "Name: value" line per flag, with booleans printed as true or false. Then it
        /// adds one "File: " line per file exclusion and one "Reg: " line per registry exclusion. A
        /// fresh instance gives the thirteen flag lines only: ActiveXScripting: false and every
        /// other flag true.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual string dumpPolicy()
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            sb.append(new java.lang.StringBuffer().append("GlobalExec: ").append(GlobalExec).append("\n").ToString());
            sb.append(new java.lang.StringBuffer().append("GlobalNet: ").append(GlobalNet).append("\n").ToString());
            sb.append(new java.lang.StringBuffer().append("GlobalUI: ").append(GlobalUI).append("\n").ToString());
            sb.append(new java.lang.StringBuffer().append("GlobalDialog: ").append(GlobalDialog).append("\n").ToString());
            sb.append(new java.lang.StringBuffer().append("GlobalWrite: ").append(GlobalWrite).append("\n").ToString());
            sb.append(new java.lang.StringBuffer().append("GlobalRead: ").append(GlobalRead).append("\n").ToString());
            sb.append(new java.lang.StringBuffer().append("GlobalDelete: ").append(GlobalDelete).append("\n").ToString());
            sb.append(new java.lang.StringBuffer().append("RegGlobalRead: ").append(RegGlobalRead).append("\n").ToString());
            sb.append(new java.lang.StringBuffer().append("RegGlobalWrite: ").append(RegGlobalWrite).append("\n").ToString());
            sb.append(new java.lang.StringBuffer().append("RegGlobalDelete: ").append(RegGlobalDelete).append("\n").ToString());
            sb.append(new java.lang.StringBuffer().append("JDirect: ").append(JDirect).append("\n").ToString());
            sb.append(new java.lang.StringBuffer().append("ActiveXScripting: ").append(ActiveXScripting).append("\n").ToString());
            sb.append(new java.lang.StringBuffer().append("ExternalClasses: ").append(ExternalClasses).append("\n").ToString());
            for (int i = 0; i < FileExcludePath.Length; i++)
            {
                sb.append(new java.lang.StringBuffer().append("File: ").append(FileExcludePath[i]).ToString());
                sb.append("\n");
            }
            for (int i = 0; i < RegExcludePath.Length; i++)
            {
                sb.append(new java.lang.StringBuffer().append("Reg: ").append(RegExcludePath[i]).ToString());
                sb.append("\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// String concatenation or logging of a policy prints the full dumpPolicy text.
        /// </summary>
        public override string ToString() => dumpPolicy();

        /// <summary>
        /// The defaults allow everything except ActiveX scripting. A restrictive policy comes only
        /// from clearing flags or from MotSecPrefs.read, where a missing key gives false.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public MotSecPolicy()
        {
            GlobalExec = true;
            GlobalNet = true;
            GlobalUI = true;
            GlobalDialog = true;
            GlobalWrite = true;
            GlobalRead = true;
            GlobalDelete = true;
            RegGlobalRead = true;
            RegGlobalWrite = true;
            RegGlobalDelete = true;
            ExternalClasses = true;
            JDirect = true;
            ActiveXScripting = false;
            FileExcludePath = new string[0];
            RegExcludePath = new string[0];
        }

        /// <summary>
        /// The runtime clone step runs first and its result is discarded. The returned object is
        /// the shallow copy from base.MemberwiseClone, so it shares both exclusion arrays with this
        /// instance.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
            return base.MemberwiseClone();
        }
    }
}
