// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using S = System.IO;

namespace java.io
{
    public abstract partial class InputStream
    {
        public abstract int read();
        public virtual int read(sbyte[] b) => read(b, 0, b.Length);

        public virtual int read(sbyte[] b, int off, int len)
        {
            Check(b, off, len);
            if (len == 0) return 0;
            int c = read();
            if (c < 0) return -1;
            b[off] = (sbyte)c;
            int i = 1;
            try
            {
                for (; i < len; i++)
                {
                    c = read();
                    if (c < 0) break;
                    b[off + i] = (sbyte)c;
                }
            }
            catch (IOException) { }
            return i;
        }

        public virtual int available() => 0;
        public virtual void close() { }

        internal static void Check(Array b, int off, int len)
        {
            if (b == null) throw new java.lang.NullPointerException();
            if (off < 0 || len < 0 || off > b.Length - len) throw new java.lang.IndexOutOfBoundsException();
        }

        // Reads from a .NET stream with Java's conventions: -1 at end of stream, java.io exceptions.
        internal static int ReadFrom(S.Stream s, sbyte[] b, int off, int len)
        {
            Check(b, off, len);
            if (len == 0) return 0;
            try { int n = s.Read(Charsets.Bytes(b).Slice(off, len)); return n == 0 ? -1 : n; }
            catch (Exception e) { throw IOErrors.Map(e); }
        }

        internal static int ReadByte(S.Stream s)
        {
            try { return s.ReadByte(); } catch (Exception e) { throw IOErrors.Map(e); }
        }

        internal static int Available(S.Stream s)
        {
            try { return s.CanSeek ? (int)Math.Min(int.MaxValue, Math.Max(0, s.Length - s.Position)) : 0; } catch (Exception) { return 0; }
        }
    }

    // InputStream over any .NET stream (console, zip entries, resources).
    internal sealed partial class StreamInputStream : InputStream
    {
        private readonly S.Stream s;
        internal StreamInputStream(S.Stream s) { this.s = s; }
        public override int read() => ReadByte(s);
        public override int read(sbyte[] b, int off, int len) => ReadFrom(s, b, off, len);
        public override int available() => Available(s);
        public override void close() => s.Dispose();
    }

    public partial class FileInputStream : InputStream
    {
        private readonly S.FileStream s;

        public FileInputStream(string name)
        {
            if (name == null) throw new java.lang.NullPointerException();
            java.lang.System.getSecurityManager()?.checkRead(name);
            string p = File.Native(name);
            if (S.Directory.Exists(p)) throw new FileNotFoundException(name + " (Is a directory)");
            try { s = new S.FileStream(p, S.FileMode.Open, S.FileAccess.Read, S.FileShare.ReadWrite | S.FileShare.Delete, 4096); }
            catch (Exception e) { throw IOErrors.Map(e, name); }
        }

        public FileInputStream(File file) : this(file.getPath()) { }

        public override int read() => ReadByte(s);
        public override int read(sbyte[] b, int off, int len) => ReadFrom(s, b, off, len);
        public override int available() => Available(s);
        public override void close() => s.Dispose();
    }

    public partial class ByteArrayInputStream : InputStream
    {
        protected sbyte[] buf;
        protected int pos, count;

        public ByteArrayInputStream(sbyte[] buf) : this(buf, 0, buf.Length) { }
        public ByteArrayInputStream(sbyte[] buf, int offset, int length)
        {
            this.buf = buf; pos = offset;
            count = Math.Min(offset + length, buf.Length);
        }

        public override int read() { lock (this) return pos < count ? buf[pos++] & 0xff : -1; }

        public override int read(sbyte[] b, int off, int len)
        {
            Check(b, off, len);
            lock (this)
            {
                if (pos >= count) return -1;
                if (len > count - pos) len = count - pos;
                if (len <= 0) return 0;
                Array.Copy(buf, pos, b, off, len);
                pos += len;
                return len;
            }
        }

        public override int available() { lock (this) return count - pos; }
    }

    public abstract partial class OutputStream
    {
        public abstract void write(int b);

        public virtual void write(sbyte[] b, int off, int len)
        {
            InputStream.Check(b, off, len);
            for (int i = 0; i < len; i++) write(b[off + i]);
        }

        public virtual void flush() { }
        public virtual void close() { }
    }

    // OutputStream over any .NET stream (console).
    internal sealed partial class StreamOutputStream : OutputStream
    {
        internal readonly S.Stream s;
        internal StreamOutputStream(S.Stream s) { this.s = s; }
        public override void write(int b) { try { s.WriteByte((byte)b); } catch (Exception e) { throw IOErrors.Map(e); } }
        public override void write(sbyte[] b, int off, int len)
        {
            InputStream.Check(b, off, len);
            try { s.Write(Charsets.Bytes(b, off, len)); } catch (Exception e) { throw IOErrors.Map(e); }
        }
        public override void flush() { try { s.Flush(); } catch (Exception e) { throw IOErrors.Map(e); } }
        public override void close() { try { s.Dispose(); } catch (Exception e) { throw IOErrors.Map(e); } }
    }

    // Unbuffered, as in Java: what is written is in the file at once.
    public partial class FileOutputStream : OutputStream
    {
        internal readonly S.FileStream s;

        public FileOutputStream(string name) : this(name, false) { }
        public FileOutputStream(File file) : this(file.getPath(), false) { }

        public FileOutputStream(string name, bool append)
        {
            if (name == null) throw new java.lang.NullPointerException();
            java.lang.System.getSecurityManager()?.checkWrite(name);
            string p = File.Native(name);
            if (S.Directory.Exists(p)) throw new FileNotFoundException(name + " (Is a directory)");
            try { s = new S.FileStream(p, append ? S.FileMode.Append : S.FileMode.Create, S.FileAccess.Write, S.FileShare.ReadWrite | S.FileShare.Delete, 0); }
            catch (Exception e) { throw IOErrors.Map(e, name); }
        }

        public override void write(int b) { try { s.WriteByte((byte)b); } catch (Exception e) { throw IOErrors.Map(e); } }
        public override void write(sbyte[] b, int off, int len)
        {
            InputStream.Check(b, off, len);
            try { s.Write(Charsets.Bytes(b, off, len)); } catch (Exception e) { throw IOErrors.Map(e); }
        }
        public override void flush() { try { s.Flush(); } catch (Exception e) { throw IOErrors.Map(e); } }
        public override void close() { try { s.Dispose(); } catch (Exception e) { throw IOErrors.Map(e); } }
    }

    public partial class ByteArrayOutputStream : OutputStream
    {
        private readonly S.MemoryStream m = new S.MemoryStream();
        public ByteArrayOutputStream() { }
        public override void write(int b) { lock (this) m.WriteByte((byte)b); }
        public override void write(sbyte[] b, int off, int len) { InputStream.Check(b, off, len); lock (this) m.Write(Charsets.Bytes(b, off, len)); }
        public virtual sbyte[] toByteArray() { lock (this) return Charsets.ToSBytes(m.ToArray()); }
        public override string ToString() { lock (this) return Charsets.Default.GetString(m.ToArray()); }
    }

    public partial class FilterOutputStream : OutputStream
    {
        protected OutputStream @out;
        public FilterOutputStream(OutputStream o) { @out = o; }
        public override void write(int b) => @out.write(b);
        /// <summary>
        /// The whole array is forwarded to the wrapped stream. Java's FilterOutputStream instead
        /// checks the bounds and calls its own write(int) once per byte, so a subclass that
        /// overrides only write(int) does not see array writes here.
        /// </summary>
        public override void write(sbyte[] b, int off, int len) => @out.write(b, off, len);
        public override void flush() => @out.flush();
        public override void close() { try { flush(); } catch (IOException) { } @out.close(); }
    }
}
