namespace com.peltevik.JSInterp
{
    // Implemented by loader_glue: instantiates a Runnable class by name inside the class loader and runs it.
    public interface RunClass
    {
        void start(string cname);
    }
}
