/*
 * Holds a java.lang.Class together with an object instance; the constructor stores both unchanged
 * in public fields, and ToString gives the default Java object text rather than either field's.
 */
using com.ms.vjsharp.cor;

namespace com.peltevik.JSInterp
{
    public class ClassInst
    {

        [JavaFlags(0)]
        public java.lang.Class clazz;
        [JavaFlags(0)]
        public object instance;
        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        public ClassInst(java.lang.Class clazz, object instance)
        {
            this.clazz = clazz;
            this.instance = instance;
        }
        [JavaFlags(4227073)]
        public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString(this);

    }
}
