/*
 * Wraps a standard Java zip archive, with opening, lookup, streaming and closing passed straight
 * through. Each entry handed out is wrapped in the package's own entry type, and getInputStream
 * unwraps it again to read from the archive.
 */
namespace com.peltevik.JSInterp
{
    // A zip archive (map archives, plugin archives): a thin wrapper over java.util.zip.ZipFile whose
    // entries are com.peltevik.JSInterp.ZipEntry.
    public class ZipFile
    {
        private java.util.zip.ZipFile zf;

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        public ZipFile(string name)
        {
            this.zf = new java.util.zip.ZipFile(name);
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        public ZipFile(java.io.File file)
        {
            this.zf = new java.util.zip.ZipFile(file);
        }

        public virtual ZipEntry getEntry(string name)
        {
            java.util.zip.ZipEntry ze = this.zf.getEntry(name);
            // A missing name gives null rather than a wrapper around null.
            return ze == null ? null : new ZipEntry(ze);
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        public virtual java.io.InputStream getInputStream(ZipEntry entry)
        {
            return this.zf.getInputStream(entry.entry);
        }

        public virtual java.util.Enumeration entries()
        {
            // All entries are wrapped up front into a Vector, so the returned enumeration is a
            // snapshot and the whole entry list is walked even if the caller stops early.
            java.util.Vector v = new java.util.Vector();
            java.util.Enumeration e = this.zf.entries();
            while (e.hasMoreElements())
            {
                v.addElement(new ZipEntry((java.util.zip.ZipEntry)e.nextElement()));
            }
            return v.elements();
        }

        public virtual string getName()
        {
            return this.zf.getName();
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void close()
        {
            this.zf.close();
        }
    }
}
