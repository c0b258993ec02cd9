using com.ms.vjsharp.cor;

namespace com.peltevik.JSInterp
{
    [JavaInterfaces("1;java/lang/Runnable;")]
    public class js_main : java.lang.Runnable
    {
        public js_main()
        {
        }

        // Started by loader_glue inside the interpreter's class loader: runs the map of the command line.
        public virtual void run()
        {
            JS.runMain();
        }

        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            // ObjectImpl.clone runs first and its result is discarded. The copy returned is the
            // shallow one from MemberwiseClone.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}
