// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using System.Diagnostics;
using System.Linq;

namespace java.lang
{
    public partial class Runtime
    {
        private static readonly Runtime current = new Runtime();
        private Runtime() { }
        public static Runtime getRuntime() => current;

        public virtual void exit(int status)
        {
            System.getSecurityManager()?.checkExit(status);
            try { System.@out.flush(); System.err.flush(); } catch (global::System.Exception) { }
            Environment.Exit(status);
        }

        /// <summary>
        /// Built from .NET GC figures, taking the larger of committed bytes and the allocated-bytes
        /// estimate, so freeMemory can come out as 0; Java reports the JVM heap instead.
        /// </summary>
        public virtual long totalMemory() => global::System.Math.Max(GC.GetGCMemoryInfo().TotalCommittedBytes, GC.GetTotalMemory(false));
        public virtual long freeMemory() => global::System.Math.Max(0, totalMemory() - GC.GetTotalMemory(false));

        public virtual Process exec(string[] cmdarray) => exec(cmdarray, null);

        public virtual Process exec(string[] cmdarray, string[] envp)
        {
            if (cmdarray == null) throw new NullPointerException();
            if (cmdarray.Length == 0) throw new IllegalArgumentException();
            System.getSecurityManager()?.checkExec(cmdarray[0]);
            var psi = new ProcessStartInfo(cmdarray[0]) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            foreach (string a in cmdarray.Skip(1)) psi.ArgumentList.Add(a);
            if (envp != null)
            {
                psi.Environment.Clear();
                foreach (string kv in envp) { int i = kv.IndexOf('='); if (i > 0) psi.Environment[kv.Substring(0, i)] = kv.Substring(i + 1); }
            }
            try { return new NetProcess(global::System.Diagnostics.Process.Start(psi)); }
            catch (global::System.Exception e) { throw new java.io.IOException(e.Message); }
        }
    }

    public abstract partial class Process
    {
        public abstract int waitFor();
        public abstract int exitValue();
    }

    internal sealed partial class NetProcess : Process
    {
        private readonly global::System.Diagnostics.Process p;

        internal NetProcess(global::System.Diagnostics.Process p) { this.p = p; }

        public override int waitFor()
        {
            try { p.WaitForExit(); return p.ExitCode; }
            catch (global::System.Threading.ThreadInterruptedException) { throw new InterruptedException(); }
        }

        public override int exitValue()
        {
            if (!p.HasExited) throw new IllegalThreadStateException("process hasn't exited");
            return p.ExitCode;
        }
    }
}
