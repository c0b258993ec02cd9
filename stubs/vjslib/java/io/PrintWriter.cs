// Part of the stand-in for the Visual J# runtime (vjslib).
using com.ms.vjsharp.lang;

namespace java.io
{
    // Java's PrintWriter: never throws (see checkError), flushes on println only when autoFlush is set.
    public partial class PrintWriter : Writer
    {
        protected Writer @out;
        private readonly bool autoFlush;
        private bool trouble;

        public PrintWriter(Writer o) : this(o, false) { }
        public PrintWriter(Writer o, bool autoFlush) : base(o) { @out = o; this.autoFlush = autoFlush; }
        public PrintWriter(OutputStream o) : this(o, false) { }
        /// <summary>
        /// The stream is wrapped in a lone OutputStreamWriter, with no BufferedWriter in between as
        /// Java has, so each write goes straight through to the stream.
        /// </summary>
        public PrintWriter(OutputStream o, bool autoFlush) : this(new OutputStreamWriter(o), autoFlush) { }

        public virtual bool checkError() { if (@out != null) flush(); return trouble; }
        public virtual void setError() { trouble = true; }

        public override void flush() { lock (@lock) try { @out?.flush(); } catch (IOException) { trouble = true; } }
        public override void close() { lock (@lock) try { if (@out != null) { @out.close(); @out = null; } } catch (IOException) { trouble = true; } }

        public override void write(int c) { lock (@lock) try { if (@out == null) trouble = true; else @out.write(c); } catch (IOException) { trouble = true; } }
        public override void write(char[] buf, int off, int len) { lock (@lock) try { if (@out == null) trouble = true; else @out.write(buf, off, len); } catch (IOException) { trouble = true; } }
        public override void write(char[] buf) => write(buf, 0, buf.Length);
        public override void write(string s, int off, int len) { lock (@lock) try { if (@out == null) trouble = true; else @out.write(s, off, len); } catch (IOException) { trouble = true; } }
        public override void write(string s) => write(s, 0, s.Length);

        private void newLine()
        {
            lock (@lock)
                try
                {
                    if (@out == null) { trouble = true; return; }
                    // A bare "\n" is always written, whereas Java's PrintWriter.println writes the
                    // line.separator property.
                    @out.write("\n");
                    if (autoFlush) @out.flush();
                }
                catch (IOException) { trouble = true; }
        }

        public virtual void print(bool b) => write(b ? "true" : "false");
        public virtual void print(char c) => write(c);
        public virtual void print(int i) => write(java.lang.Integer.toString(i));
        public virtual void print(long l) => write(java.lang.Long.toString(l));
        public virtual void print(float f) => write(java.lang.Float.toString(f));
        public virtual void print(double d) => write(java.lang.Double.toString(d));
        public virtual void print(char[] s) => write(s);
        public virtual void print(string s) => write(s ?? "null");
        public virtual void print(object o) => write(ObjectImpl.toString(o));

        public virtual void println() => newLine();
        public virtual void println(bool b) { lock (@lock) { print(b); println(); } }
        public virtual void println(char c) { lock (@lock) { print(c); println(); } }
        public virtual void println(int i) { lock (@lock) { print(i); println(); } }
        public virtual void println(long l) { lock (@lock) { print(l); println(); } }
        public virtual void println(float f) { lock (@lock) { print(f); println(); } }
        public virtual void println(double d) { lock (@lock) { print(d); println(); } }
        public virtual void println(char[] s) { lock (@lock) { print(s); println(); } }
        public virtual void println(string s) { lock (@lock) { print(s); println(); } }
        public virtual void println(object o) { lock (@lock) { print(o); println(); } }
    }
}
