using System;
using com.ms.vjsharp.cor;

namespace com.peltevik.JSInterp
{
    public class InterpException : java.lang.Exception
    {

        [JavaFlags(0)]
        public int line_num;
        [JavaFlags(0)]
        public string message;
        /// <summary>
        /// Without an explicit line, takes SimpleNode.current_line as it stands when the exception
        /// is built.
        /// </summary>
        public InterpException(string message) : this(SimpleNode.current_line, message)
        {
        }
        public InterpException(int line_num, string message) : base("Line: " + line_num + ": " + message)
        {
            this.line_num = 0;
            this.message = null;
            this.line_num = line_num;
            this.message = message;
        }
        // The exception a script's catch receives: this error itself (JavaException: the called code's exception).
        public virtual java.lang.Exception getException()
        {
            return this;
        }

        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
