/*
 * Wraps one entry of the standard Java zip API so the archive wrapper can hand out entries of its
 * own type; name, size and time are read straight from the wrapped entry.
 */
namespace com.peltevik.JSInterp
{
    // An entry of a com.peltevik.JSInterp.ZipFile: a thin wrapper over java.util.zip.ZipEntry.
    public class ZipEntry
    {
        internal java.util.zip.ZipEntry entry;

        public ZipEntry(java.util.zip.ZipEntry entry)
        {
            this.entry = entry;
        }

        public virtual string getName()
        {
            return this.entry.getName();
        }

        public virtual long getSize()
        {
            return this.entry.getSize();
        }

        public virtual long getTime()
        {
            return this.entry.getTime();
        }

        public override string ToString()
        {
            return this.entry.getName();
        }
    }
}
