using com.ms.vjsharp.cor;
using java.lang;

namespace com.peltevik.JSInterp
{
    // The class loader JS.init picks under the J# runtime: class names resolve through the loaded
    // assemblies (java.lang.Class.forName). Classes inside archives (Java class files) are not loadable
    // on .NET; the archive methods belong to the map-archive work and only record what they are given.
    public class JSharpClassLoader : java.lang.ClassLoader, IMapArchiveLoader
    {
        private java.lang.Class glue;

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
            return java.lang.Class.forName(className);
        }

        public virtual void addArchive(zunpack archive)
        {
            CLLog.log.println(new StringBuffer().append("addArchive (map archive) : ").append(archive.getPackageName()).ToString());
        }

        public virtual void addArchive(ZipFile archive)
        {
            CLLog.log.println(new StringBuffer().append("addArchive (plugin archive) : ").append(archive.getName()).ToString());
        }

        public virtual void addPackage(string packageName)
        {
            CLLog.log.println(new StringBuffer().append("addPackage : ").append(packageName).ToString());
            if (!JS.importedPackages.contains(packageName))
            {
                JS.importedPackages.addElement(packageName);
            }
        }
    }
}
