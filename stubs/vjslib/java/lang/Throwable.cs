// Part of the stand-in for the Visual J# runtime (vjslib).

namespace java.lang
{
    // Java's Throwable on top of System.Exception: own message, Java-style toString and stack traces.
    public partial class Throwable : global::System.Exception
    {
        private readonly string detailMessage;

        public Throwable() { }
        public Throwable(string message) : base(message) { detailMessage = message; }
        protected Throwable(string message, global::System.Exception inner) : base(message, inner) { detailMessage = message; }

        public virtual string getMessage() => detailMessage;
        public virtual string getLocalizedMessage() => getMessage();
        public override string Message => getMessage() ?? ToString();

        public override string ToString()
        {
            string m = getLocalizedMessage();
            string n = Class.FromType(GetType()).getName();
            return m != null ? n + ": " + m : n;
        }

        /// <summary>
        /// The trace is .NET's StackTrace with a tab in front, so lines keep the .NET "at
        /// Namespace.Type.Method(...)" form rather than Java's "at pkg.Class.method(File.java:n)".
        /// </summary>
        public virtual void printStackTrace(java.io.PrintStream s) { s.println(ToString()); foreach (string l in TraceLines(this)) s.println(l); }
        public virtual void printStackTrace(java.io.PrintWriter s) { s.println(ToString()); foreach (string l in TraceLines(this)) s.println(l); }

        /// <summary>
        /// Java records the trace when the Throwable is built; .NET fills StackTrace only on throw,
        /// so an exception that was never thrown prints no trace lines here.
        /// </summary>
        internal static global::System.Collections.Generic.IEnumerable<string> TraceLines(global::System.Exception e)
        {
            string st = e.StackTrace;
            if (string.IsNullOrEmpty(st)) yield break;
            foreach (string line in st.Split('\n'))
            {
                string t = line.TrimEnd('\r').TrimStart();
                if (t.Length == 0) continue;
                yield return "\t" + t;
            }
        }

        public new virtual object MemberwiseClone() => base.MemberwiseClone();
    }

    public partial class Exception : Throwable { public Exception() { } public Exception(string s) : base(s) { } protected Exception(string s, global::System.Exception inner) : base(s, inner) { } }
    public partial class Error : Throwable { public Error() { } public Error(string s) : base(s) { } }
    public partial class RuntimeException : Exception { public RuntimeException() { } public RuntimeException(string s) : base(s) { } }

    public partial class LinkageError : Error { public LinkageError() { } public LinkageError(string s) : base(s) { } }
    public partial class ClassFormatError : LinkageError { public ClassFormatError(string s) : base(s) { } }
    public partial class UnsatisfiedLinkError : LinkageError { public UnsatisfiedLinkError() { } }
    public partial class ThreadDeath : Error { public ThreadDeath() { } }

    public partial class ClassNotFoundException : Exception { public ClassNotFoundException(string s) : base(s) { } }
    public partial class CloneNotSupportedException : Exception { public CloneNotSupportedException(string s) : base(s) { } }
    public partial class InterruptedException : Exception { public InterruptedException() { } public InterruptedException(string s) : base(s) { } }
    public partial class IllegalAccessException : Exception { public IllegalAccessException(string s) : base(s) { } }
    public partial class InstantiationException : Exception { public InstantiationException(string s) : base(s) { } }
    public partial class NoSuchMethodException : Exception { public NoSuchMethodException(string s) : base(s) { } }

    public partial class ArithmeticException : RuntimeException { public ArithmeticException(string s) : base(s) { } }
    public partial class ArrayStoreException : RuntimeException { public ArrayStoreException() { } }
    public partial class ClassCastException : RuntimeException { public ClassCastException(string s) : base(s) { } }
    public partial class IllegalArgumentException : RuntimeException { public IllegalArgumentException() { } public IllegalArgumentException(string s) : base(s) { } }
    public partial class NumberFormatException : IllegalArgumentException { public NumberFormatException(string s) : base(s) { } }
    public partial class IllegalThreadStateException : IllegalArgumentException { public IllegalThreadStateException() { } public IllegalThreadStateException(string s) : base(s) { } }
    public partial class IllegalMonitorStateException : RuntimeException { public IllegalMonitorStateException(string s) : base(s) { } }
    public partial class IllegalStateException : RuntimeException { public IllegalStateException(string s) : base(s) { } }
    public partial class IndexOutOfBoundsException : RuntimeException { public IndexOutOfBoundsException() { } public IndexOutOfBoundsException(string s) : base(s) { } }
    public partial class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException { public ArrayIndexOutOfBoundsException(string s) : base(s) { } public ArrayIndexOutOfBoundsException(int i) : base("Array index out of range: " + i) { } }
    public partial class StringIndexOutOfBoundsException : IndexOutOfBoundsException { public StringIndexOutOfBoundsException() { } public StringIndexOutOfBoundsException(string s) : base(s) { } }
    public partial class NegativeArraySizeException : RuntimeException { public NegativeArraySizeException() { } }
    public partial class NullPointerException : RuntimeException { public NullPointerException() { } public NullPointerException(string s) : base(s) { } }
    public partial class SecurityException : RuntimeException { public SecurityException(string s) : base(s) { } }
}

namespace java.lang.reflect
{
    public partial class InvocationTargetException : Exception
    {
        public InvocationTargetException(global::System.Exception target) : this(target, null) { }
        public InvocationTargetException(global::System.Exception target, string s) : base(s, target) { }
    }
}
