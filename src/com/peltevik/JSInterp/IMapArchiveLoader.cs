namespace com.peltevik.JSInterp
{
    // Implemented by the interpreter's class loader (JS.jscl): map archives (JS.add_map_file), plugin
    // archives and packages whose short class names scripts may use (ApiLoader).
    public interface IMapArchiveLoader
    {
        /// <summary>
        /// An archive is given either as a zunpack or as a ZipFile.
        /// </summary>
        void addArchive(zunpack archive);
        void addArchive(ZipFile archive);
        void addPackage(string packageName);
    }
}
