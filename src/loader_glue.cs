/// <summary>
/// Implements RunClass by loading a class by name, building it through its public no-argument
/// constructor and running it as a Runnable on the calling thread. start returns only after run
/// finishes.
/// </summary>
[com.ms.vjsharp.cor.JavaInterfaces("1;com/peltevik/JSInterp/RunClass;")]
public class loader_glue : com.peltevik.JSInterp.RunClass
{
    [com.ms.vjsharp.cor.JavaThrownExceptions("5;java/lang/ClassNotFoundException;java/lang/InstantiationException;java/lang/NoSuchMethodException;java/lang/IllegalAccessException;java/lang/reflect/InvocationTargetException;")]
    public virtual void start(string cname)
    {
        java.lang.Class runClass = java.lang.Class.forName(cname);
        // Passing null parameter types selects the no-argument constructor. The cast below fails
        // if the class is not a Runnable, after the instance has already been built.
        java.lang.reflect.Constructor ctor = runClass.getConstructor((java.lang.Class[])null);
        java.lang.Runnable runnable = (java.lang.Runnable)(object)ctor.newInstance((object[])null);
        runnable.run();
    }

    public loader_glue()
    {
    }

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    public virtual object MemberwiseClone()
    {
        com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
        return base.MemberwiseClone();
    }

    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
}
