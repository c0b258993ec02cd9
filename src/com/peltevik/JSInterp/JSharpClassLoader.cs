using com.ms.vjsharp.cor;
using java.lang;

namespace com.peltevik.JSInterp
{
    // The class loader JS.init picks under the J# runtime: class names resolve through the loaded
    // assemblies (java.lang.Class.forName). Java class files inside archives (C rows of map archives,
    // .class entries of plugin archives) cannot become .NET types: they are kept as resources, served by
    // getResourceAsStream together with the other entries of the plugin archives.
    public class JSharpClassLoader : java.lang.ClassLoader, IMapArchiveLoader
    {
        private java.lang.Class glue;
        // entry name -> bytes of the C rows of the map archives (the archives are closed after loading)
        private java.util.Hashtable classBytes = new java.util.Hashtable();
        // plugin archives (com.peltevik.JSInterp.ZipFile), kept open, in the order they were added
        private java.util.Vector archives = new java.util.Vector();

        public JSharpClassLoader(java.lang.Class glue)
        {
            this.glue = glue;
            CLLog.log.println(new StringBuffer().append("JSharpClassLoader created, glue ").append(glue).ToString());
        }

        [JavaThrownExceptions("1;java/lang/ClassNotFoundException;")]
        public override java.lang.Class loadClass(string className)
        {
            return this.loadClass(className, true);
        }

        [JavaThrownExceptions("1;java/lang/ClassNotFoundException;")]
        public override java.lang.Class loadClass(string className, bool resolve)
        {
            CLLog.log.println(new StringBuffer().append("ClassLoad\t: ").append(className).ToString());
            // resolve is ignored and every name goes through Class.forName, so classes are never
            // defined from classBytes or the plugin archives.
            return java.lang.Class.forName(className);
        }

        // A map archive (JS.add_map_file): keeps the bytes of its C rows, first archive wins.
        public virtual void addArchive(zunpack archive)
        {
            CLLog.log.println(new StringBuffer().append("addArchive (map archive) : ").append(archive.getPackageName()).ToString());
            java.util.Hashtable classes = archive.get_classes();
            // An archive without C rows adds nothing.
            if (classes == null)
            {
                return;
            }
            java.util.Enumeration e = classes.keys();
            while (e.hasMoreElements())
            {
                string name = (string)e.nextElement();
                // A name already present keeps its bytes, so the first map archive added wins.
                if (!this.classBytes.containsKey(name))
                {
                    this.classBytes.put(name, classes.get(name));
                    CLLog.log.println(new StringBuffer().append("Class from map archive : ").append(name).ToString());
                }
            }
        }

        // A plugin archive (ApiLoader): searched, open, by getResourceAsStream; the same file is added once.
        public virtual void addArchive(ZipFile archive)
        {
            CLLog.log.println(new StringBuffer().append("addArchive (plugin archive) : ").append(archive.getName()).ToString());
            for (int i = 0; i < this.archives.size(); i++)
            {
                // Duplicates are found by file name only; a later object for the same path is not
                // stored.
                if (com.ms.vjsharp.lang.StringImpl.equals(((ZipFile)this.archives.elementAt(i)).getName(), archive.getName()))
                {
                    return;
                }
            }
            this.archives.addElement(archive);
        }

        // System resources first, then the C rows of the map archives, then the entries of the plugin archives.
        public override java.io.InputStream getResourceAsStream(string name)
        {
            // The base lookup runs first, so a system resource shadows an archive entry of the
            // same name.
            java.io.InputStream s = base.getResourceAsStream(name);
            // A null name stops here, before the hashtable lookup.
            if (s != null || name == null)
            {
                return s;
            }
            object bytes = this.classBytes.get(name);
            if (bytes != null)
            {
                CLLog.log.println(new StringBuffer().append("Resource\t[Map Archive]\t: ").append(name).ToString());
                // Each call returns a fresh stream over the stored bytes.
                return new java.io.ByteArrayInputStream((sbyte[])bytes);
            }
            for (int i = 0; i < this.archives.size(); i++)
            {
                ZipFile zf = (ZipFile)this.archives.elementAt(i);
                try
                {
                    ZipEntry ze = zf.getEntry(name);
                    if (ze != null)
                    {
                        CLLog.log.println(new StringBuffer().append("Resource\t[").append(zf.getName()).append("]\t: ").append(name).ToString());
                        return zf.getInputStream(ze);
                    }
                }
                catch (System.Exception ex)
                {
                    // An archive that fails is logged and the search goes on with the next one.
                    CLLog.log.println(new StringBuffer().append("Resource\t[").append(zf.getName()).append("]\t: cannot read ").append(name).append(" : ").append(ex.Message).ToString());
                }
            }
            return null;
        }

        public virtual void addPackage(string packageName)
        {
            CLLog.log.println(new StringBuffer().append("addPackage : ").append(packageName).ToString());
            // Keeps JS.importedPackages free of duplicates.
            if (!JS.importedPackages.contains(packageName))
            {
                JS.importedPackages.addElement(packageName);
            }
        }
    }
}
