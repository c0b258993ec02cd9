/*
 * Plain record of a function's name, its args string array and its body node; the constructor sets
 * nothing, so callers fill the public fields, each null until then.
 */
using com.ms.vjsharp.cor;

namespace com.peltevik.JSInterp
{
    public class FunctionSym
    {
        public FunctionSym()
        {
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString(this);

        [JavaFlags(0)]
        public string[] args;

        public string name;

        // the body (a Block node)
        public SimpleNode body;
    }
}
