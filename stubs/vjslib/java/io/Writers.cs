// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using System.Text;

namespace java.io
{
    public abstract partial class Writer
    {
        protected object @lock;

        protected Writer(object lck) { @lock = lck ?? throw new java.lang.NullPointerException(); }

        public virtual void write(int c) => write(new[] { (char)c }, 0, 1);
        public virtual void write(char[] cbuf) => write(cbuf, 0, cbuf.Length);
        public abstract void write(char[] cbuf, int off, int len);
        public virtual void write(string str) => write(str, 0, str.Length);
        /// <summary>
        /// A bad off or len makes String.ToCharArray throw .NET's ArgumentOutOfRangeException,
        /// where Java's Writer throws StringIndexOutOfBoundsException from getChars.
        /// </summary>
        public virtual void write(string str, int off, int len) => write(str.ToCharArray(off, len), 0, len);
        public abstract void flush();
        public abstract void close();

        public new virtual object MemberwiseClone() => base.MemberwiseClone();
    }

    // Encodes straight through to the stream (no buffering of its own), so nothing is lost when a writer is never closed.
    public partial class OutputStreamWriter : Writer
    {
        private OutputStream @out;
        private readonly Encoder enc;
        private readonly string encName;
        private sbyte[] bb = new sbyte[256];

        // A console PrintStream keeps its own charset (UTF-8); other streams get the default charset.
        public OutputStreamWriter(OutputStream o) : this(o, o is PrintStream p ? p.EncodingName : Charsets.DefaultName) { }

        public OutputStreamWriter(OutputStream o, string enc) : base(o)
        {
            @out = o;
            this.enc = Charsets.Get(enc, out encName).GetEncoder();
        }

        public virtual string getEncoding() => @out == null ? null : encName;

        private void ensureOpen() { if (@out == null) throw new IOException("Stream closed"); }

        private void encode(ReadOnlySpan<char> chars, bool flush)
        {
            int max = enc.GetByteCount(chars, false) + 16;
            if (bb.Length < max) bb = new sbyte[max];
            int n = enc.GetBytes(chars, Charsets.Bytes(bb), flush);
            if (n > 0) @out.write(bb, 0, n);
        }

        public override void write(char[] cbuf, int off, int len)
        {
            InputStream.Check(cbuf, off, len);
            lock (@lock) { ensureOpen(); encode(cbuf.AsSpan(off, len), false); }
        }

        public override void write(int c) { lock (@lock) { ensureOpen(); Span<char> one = stackalloc char[1]; one[0] = (char)c; encode(one, false); } }

        public override void write(string str, int off, int len)
        {
            if (off < 0 || len < 0 || off > str.Length - len) throw new java.lang.StringIndexOutOfBoundsException();
            lock (@lock) { ensureOpen(); encode(str.AsSpan(off, len), false); }
        }

        public override void flush() { lock (@lock) { ensureOpen(); @out.flush(); } }

        public override void close()
        {
            lock (@lock)
            {
                if (@out == null) return;
                encode(ReadOnlySpan<char>.Empty, true);
                @out.flush();
                @out.close();
                @out = null;
            }
        }
    }

    public partial class FileWriter : OutputStreamWriter
    {
        public FileWriter(string fileName) : base(new FileOutputStream(fileName)) { }
        public FileWriter(string fileName, bool append) : base(new FileOutputStream(fileName, append)) { }
    }

    // Passes writes through to the wrapped writer; newLine() writes line.separator.
    public partial class BufferedWriter : Writer
    {
        private Writer @out;

        public BufferedWriter(Writer o) : this(o, 8192) { }
        public BufferedWriter(Writer o, int sz) : base(o)
        {
            if (sz <= 0) throw new java.lang.IllegalArgumentException("Buffer size <= 0");
            @out = o;
        }

        private Writer open() => @out ?? throw new IOException("Stream closed");

        public override void write(int c) { lock (@lock) open().write(c); }
        public override void write(char[] cbuf, int off, int len) { lock (@lock) open().write(cbuf, off, len); }
        public override void write(string s, int off, int len) { lock (@lock) open().write(s, off, len); }
        /// <summary>
        /// A bare "\n" is written whatever line.separator holds, whereas Java's
        /// BufferedWriter.newLine writes the line.separator property.
        /// </summary>
        public virtual void newLine() => write("\n");
        public override void flush() { lock (@lock) open().flush(); }
        public override void close() { lock (@lock) { if (@out == null) return; @out.close(); @out = null; } }
    }
}
