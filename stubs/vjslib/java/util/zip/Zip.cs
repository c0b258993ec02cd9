// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using System.IO.Compression;
using System.Linq;
using S = System.IO;

namespace java.util.zip
{
    public partial class ZipException : java.io.IOException { public ZipException(string s) : base(s) { } }

    public partial class ZipEntry
    {
        public const int STORED = 0, DEFLATED = 8;
        private readonly string name;
        private long size = -1, time = -1;
        private int method = -1;

        public ZipEntry(string name)
        {
            if (name == null) throw new java.lang.NullPointerException();
            this.name = name;
        }

        internal ZipEntry(ZipArchiveEntry e) : this(e.FullName)
        {
            size = e.Length;
            time = e.LastWriteTime.ToUnixTimeMilliseconds();
            // The method is guessed from the sizes, so a deflated entry whose compressed size
            // equals its size is reported as STORED, unlike Java, which reads the method from the
            // entry header.
            method = e.CompressedLength == e.Length ? STORED : DEFLATED;
            Entry = e;
        }

        internal ZipArchiveEntry Entry { get; }

        public string getName() => name;
        public long getSize() => size;
        public long getTime() => time;
        public int getMethod() => method;
        public override string ToString() => name;
    }

    // Reads an archive through System.IO.Compression; getEntry returns null for a missing name.
    public partial class ZipFile
    {
        private readonly string name;
        private ZipArchive archive;

        public ZipFile(string name)
        {
            if (name == null) throw new java.lang.NullPointerException();
            java.lang.System.getSecurityManager()?.checkRead(name);
            this.name = name;
            S.FileStream fs;
            try { fs = new S.FileStream(java.io.File.Native(name), S.FileMode.Open, S.FileAccess.Read, S.FileShare.Read); }
            catch (Exception e) { throw java.io.IOErrors.Map(e, name); }
            try { archive = new ZipArchive(fs, ZipArchiveMode.Read); }
            catch (Exception e) { fs.Dispose(); throw new ZipException(e.Message); }
        }

        public ZipFile(java.io.File file) : this(file.getPath()) { }

        private ZipArchive open() => archive ?? throw new java.lang.IllegalStateException("zip file closed");

        public virtual ZipEntry getEntry(string entryName)
        {
            // A null name makes GetEntry throw ArgumentNullException, unlike Java, which throws
            // NullPointerException.
            ZipArchiveEntry e = open().GetEntry(entryName);
            return e == null ? null : new ZipEntry(e);
        }

        public virtual java.io.InputStream getInputStream(ZipEntry entry)
        {
            if (entry == null) throw new java.lang.NullPointerException();
            ZipArchiveEntry e = entry.Entry != null && entry.Entry.Archive == archive ? entry.Entry : open().GetEntry(entry.getName());
            if (e == null) return null;
            try { return new java.io.StreamInputStream(e.Open()); }
            catch (S.InvalidDataException ex) { throw new ZipException(ex.Message); }
        }

        public virtual Enumeration entries() => FuncEnumeration.Of(open().Entries.Select(e => (object)new ZipEntry(e)).ToList());
        public virtual string getName() => name;

        public virtual void close()
        {
            archive?.Dispose();
            archive = null;
        }
    }

    public partial class DeflaterOutputStream : java.io.FilterOutputStream
    {
        public DeflaterOutputStream(java.io.OutputStream o) : base(o) { }
    }

    // Writes an archive through System.IO.Compression (deflated entries).
    public partial class ZipOutputStream : DeflaterOutputStream
    {
        public const int STORED = ZipEntry.STORED;
        private ZipArchive archive;
        private S.Stream current;
        private CompressionLevel level = CompressionLevel.Optimal;

        public ZipOutputStream(java.io.OutputStream o) : base(o)
        {
            archive = new ZipArchive(new OutputStreamAdapter(o), ZipArchiveMode.Create, true);
        }

        public virtual void putNextEntry(ZipEntry e)
        {
            if (archive == null) throw new java.io.IOException("Stream closed");
            closeEntry();
            // A STORED entry needs no preset size or CRC here, and duplicate names are accepted,
            // unlike Java, which throws ZipException in both cases.
            ZipArchiveEntry z = archive.CreateEntry(e.getName(), e.getMethod() == STORED ? CompressionLevel.NoCompression : level);
            z.LastWriteTime = e.getTime() >= 0 ? DateTimeOffset.FromUnixTimeMilliseconds(e.getTime()).ToLocalTime() : DateTimeOffset.Now;
            current = z.Open();
        }

        public virtual void closeEntry()
        {
            current?.Dispose();
            current = null;
        }

        public override void write(int b) => write(new[] { (sbyte)b }, 0, 1);

        public override void write(sbyte[] b, int off, int len)
        {
            java.io.InputStream.Check(b, off, len);
            if (current == null) throw new ZipException("no current ZIP entry");
            try { current.Write(java.io.Charsets.Bytes(b, off, len)); } catch (Exception e) { throw java.io.IOErrors.Map(e); }
        }

        public virtual void finish()
        {
            if (archive == null) return;
            closeEntry();
            archive.Dispose();
            archive = null;
        }

        public override void flush() { current?.Flush(); @out.flush(); }
        public override void close() { finish(); @out.close(); }

        // A write-only .NET stream over a Java OutputStream.
        private sealed class OutputStreamAdapter : S.Stream
        {
            private readonly java.io.OutputStream o;
            private long written;
            internal OutputStreamAdapter(java.io.OutputStream o) { this.o = o; }
            public override bool CanRead => false;
            public override bool CanSeek => false;
            public override bool CanWrite => true;
            public override long Length => written;
            public override long Position { get => written; set => throw new NotSupportedException(); }
            public override void Flush() => o.flush();
            public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
            public override long Seek(long offset, S.SeekOrigin origin) => throw new NotSupportedException();
            public override void SetLength(long value) => throw new NotSupportedException();
            public override void Write(byte[] buffer, int offset, int count)
            {
                var sb = new sbyte[count];
                Buffer.BlockCopy(buffer, offset, sb, 0, count);
                o.write(sb, 0, count);
                written += count;
            }
        }
    }
}
