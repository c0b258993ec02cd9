// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using System.Text;

namespace java.io
{
    public abstract partial class Reader
    {
        protected object @lock;

        protected Reader(object lck) { @lock = lck ?? throw new java.lang.NullPointerException(); }

        public virtual int read()
        {
            char[] c = new char[1];
            return read(c, 0, 1) == -1 ? -1 : c[0];
        }

        public abstract int read(char[] cbuf, int off, int len);

        public virtual bool ready() => false;
        public abstract void close();

        public new virtual object MemberwiseClone() => base.MemberwiseClone();
    }

    public partial class InputStreamReader : Reader
    {
        private InputStream @in;
        private readonly Decoder dec;
        private readonly string encName;
        private readonly sbyte[] bb = new sbyte[8192];
        private readonly char[] cb;
        private int cpos, clen;
        private bool eof;

        public InputStreamReader(InputStream i) : this(i, Charsets.DefaultName) { }

        public InputStreamReader(InputStream i, string enc) : base(i)
        {
            @in = i;
            Encoding e = Charsets.Get(enc, out encName);
            dec = e.GetDecoder();
            cb = new char[e.GetMaxCharCount(bb.Length) + 2];
        }

        public virtual string getEncoding() => @in == null ? null : encName;

        /// <summary>
        /// Close is checked only on a refill before end of stream, so reads after close may still
        /// return buffered characters or -1. Java's InputStreamReader throws an IOException
        /// instead.
        /// </summary>
        private bool fill()
        {
            while (cpos >= clen)
            {
                if (eof) return false;
                if (@in == null) throw new IOException("Stream closed");
                int n = @in.read(bb, 0, bb.Length);
                cpos = 0;
                if (n < 0) { eof = true; clen = dec.GetChars(ReadOnlySpan<byte>.Empty, cb, true); }
                else clen = dec.GetChars(Charsets.Bytes(bb, 0, n), cb, false);
            }
            return true;
        }

        public override int read(char[] cbuf, int off, int len)
        {
            InputStream.Check(cbuf, off, len);
            lock (@lock)
            {
                if (len == 0) return 0;
                if (!fill()) return -1;
                int n = Math.Min(len, clen - cpos);
                Array.Copy(cb, cpos, cbuf, off, n);
                cpos += n;
                return n;
            }
        }

        public override int read() { lock (@lock) return fill() ? cb[cpos++] : -1; }

        public override bool ready()
        {
            lock (@lock)
            {
                if (@in == null) throw new IOException("Stream closed");
                return cpos < clen || @in.available() > 0;
            }
        }

        public override void close() { lock (@lock) { if (@in != null) { @in.close(); @in = null; } } }
    }

    public partial class FileReader : InputStreamReader
    {
        public FileReader(string fileName) : base(new FileInputStream(fileName)) { }
        public FileReader(File file) : base(new FileInputStream(file)) { }
    }

    public partial class BufferedReader : Reader
    {
        private Reader @in;
        private readonly char[] cb;
        private int pos, lim;
        private bool skipLF;

        public BufferedReader(Reader i) : this(i, 8192) { }
        public BufferedReader(Reader i, int sz) : base(i)
        {
            if (sz <= 0) throw new java.lang.IllegalArgumentException("Buffer size <= 0");
            @in = i; cb = new char[sz];
        }

        private void ensureOpen() { if (@in == null) throw new IOException("Stream closed"); }

        private bool fill()
        {
            ensureOpen();
            int n;
            do n = @in.read(cb, 0, cb.Length); while (n == 0);
            if (n < 0) return false;
            pos = 0; lim = n;
            return true;
        }

        /// <summary>
        /// This read, the array read and readLine all return characters still buffered after close.
        /// Java's BufferedReader throws an IOException on any read once closed.
        /// </summary>
        public override int read()
        {
            lock (@lock)
            {
                while (true)
                {
                    if (pos >= lim && !fill()) return -1;
                    char c = cb[pos++];
                    if (skipLF) { skipLF = false; if (c == '\n') continue; }
                    return c;
                }
            }
        }

        public override int read(char[] cbuf, int off, int len)
        {
            InputStream.Check(cbuf, off, len);
            lock (@lock)
            {
                if (len == 0) return 0;
                if (pos >= lim && !fill()) return -1;
                if (skipLF) { skipLF = false; if (cb[pos] == '\n') { pos++; if (pos >= lim && !fill()) return -1; } }
                int n = Math.Min(len, lim - pos);
                Array.Copy(cb, pos, cbuf, off, n);
                pos += n;
                return n;
            }
        }

        // Lines end at \n, \r or \r\n; null at end of stream.
        public virtual string readLine()
        {
            lock (@lock)
            {
                StringBuilder sb = null;
                while (true)
                {
                    if (pos >= lim && !fill()) return sb?.ToString();
                    if (skipLF) { skipLF = false; if (cb[pos] == '\n') { pos++; continue; } }
                    int start = pos;
                    while (pos < lim && cb[pos] != '\n' && cb[pos] != '\r') pos++;
                    if (pos < lim)
                    {
                        string line = (sb != null ? sb.Append(cb, start, pos - start).ToString() : new string(cb, start, pos - start));
                        if (cb[pos++] == '\r') skipLF = true;
                        return line;
                    }
                    (sb ??= new StringBuilder()).Append(cb, start, pos - start);
                }
            }
        }

        public override bool ready()
        {
            lock (@lock)
            {
                ensureOpen();
                if (skipLF && pos < lim && cb[pos] == '\n') { pos++; skipLF = false; }
                return pos < lim || @in.ready();
            }
        }

        public override void close() { lock (@lock) { if (@in != null) { @in.close(); @in = null; } } }
    }
}
