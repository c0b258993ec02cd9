/*
 * Identifier name with an optional integer index; has_index, set only by setIndex, tells whether
 * index holds a value, since index otherwise stays 0, which is itself a usable value.
 */
using com.ms.vjsharp.cor;

namespace com.peltevik.JSInterp
{
    public class Ident
    {

        [JavaFlags(0)]
        public string name;
        [JavaFlags(0)]
        public int index;
        [JavaFlags(0)]
        public bool has_index;
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        public Ident(string name)
        {
            this.name = name;
            this.has_index = false;
        }
        public virtual void setIndex(int inx)
        {
            this.has_index = true;
            this.index = inx;
        }
        /// <summary>
        /// For name a, setIndex(3) yields Ident'a[3]'; without setIndex the same ident prints
        /// Ident'a'.
        /// </summary>
        public override string ToString()
        {
            if (this.has_index)
            {
                return "Ident'" + this.name + "[" + this.index + "]" + "'";
            }
            else
            {
                return "Ident'" + this.name + "'";
            }
        }
    }

}
