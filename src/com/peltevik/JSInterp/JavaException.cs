/*
 * Wraps a Java exception as an interpreter error: its message is that exception's text, and
 * getException returns the original.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.peltevik.JSInterp
{
    public class JavaException : InterpException
    {

        [JavaFlags(0)]
        public java.lang.Exception ex;
        public JavaException(java.lang.Exception e) : base(e.ToString())
        {
            this.ex = e;
        }
        public override java.lang.Exception getException()
        {
            return this.ex;
        }
    }
}
