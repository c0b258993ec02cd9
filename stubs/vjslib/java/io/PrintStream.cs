// Part of the stand-in for the Visual J# runtime (vjslib).
using System.Text;
using com.ms.vjsharp.lang;

namespace java.io
{
    // Prints text encoded in the stream's charset (System.out/err: UTF-8); never throws (I/O errors are dropped).
    public partial class PrintStream : FilterOutputStream
    {
        private readonly bool autoFlush;
        private readonly Encoding enc;
        internal readonly string EncodingName;

        internal PrintStream(OutputStream o, bool autoFlush, string encoding) : base(o)
        {
            if (o == null) throw new java.lang.NullPointerException("Null output stream");
            this.autoFlush = autoFlush;
            enc = Charsets.Get(encoding, out EncodingName);
        }

        public override void flush() { lock (this) try { @out.flush(); } catch (IOException) { } }
        public override void close() { lock (this) try { @out.close(); } catch (IOException) { } }

        public override void write(int b)
        {
            lock (this)
                try { @out.write(b); if (b == '\n' && autoFlush) @out.flush(); }
                catch (IOException) { }
        }

        public override void write(sbyte[] b, int off, int len)
        {
            lock (this)
                try { @out.write(b, off, len); if (autoFlush) @out.flush(); }
                catch (IOException) { }
        }

        private void text(string s, bool newline)
        {
            // The appended line end is always a bare "\n", whereas Java's PrintStream.println
            // writes the line.separator property.
            if (newline) s += "\n";
            byte[] bytes = enc.GetBytes(s);
            sbyte[] sb = new sbyte[bytes.Length];
            global::System.Buffer.BlockCopy(bytes, 0, sb, 0, bytes.Length);
            lock (this)
                try { @out.write(sb, 0, sb.Length); if (autoFlush && (newline || s.IndexOf('\n') >= 0)) @out.flush(); }
                catch (IOException) { }
        }

        public virtual void print(bool b) => text(b ? "true" : "false", false);
        public virtual void print(char c) => text(c.ToString(), false);
        public virtual void print(int i) => text(java.lang.Integer.toString(i), false);
        public virtual void print(long l) => text(java.lang.Long.toString(l), false);
        public virtual void print(float f) => text(java.lang.Float.toString(f), false);
        public virtual void print(double d) => text(java.lang.Double.toString(d), false);
        /// <summary>
        /// A null array prints nothing here, because the .NET string constructor turns a null array
        /// into an empty string; Java's print(char[]) throws NullPointerException.
        /// </summary>
        public virtual void print(char[] s) => text(new string(s), false);
        public virtual void print(string s) => text(s ?? "null", false);
        public virtual void print(object o) => text(ObjectImpl.toString(o), false);

        public virtual void println() => text("", true);
        public virtual void println(bool b) => text(b ? "true" : "false", true);
        public virtual void println(char c) => text(c.ToString(), true);
        public virtual void println(int i) => text(java.lang.Integer.toString(i), true);
        public virtual void println(long l) => text(java.lang.Long.toString(l), true);
        public virtual void println(float f) => text(java.lang.Float.toString(f), true);
        public virtual void println(double d) => text(java.lang.Double.toString(d), true);
        public virtual void println(char[] s) => text(new string(s), true);
        public virtual void println(string s) => text(s ?? "null", true);
        public virtual void println(object o) => text(ObjectImpl.toString(o), true);
    }
}
