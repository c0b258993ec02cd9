/*
 * Stateless object whose only behaviour is printing as <null>; it overrides no equality, so
 * separate instances compare unequal.
 */
using com.ms.vjsharp.cor;

namespace com.peltevik.JSInterp
{
    public class NullConstant
    {
        public NullConstant()
        {
        }
        public override string ToString()
        {
            return "<null>";
        }

        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
