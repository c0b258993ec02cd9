/*
 * Script array kept in a java.util.Vector: set grows the vector so any written index fits, get
 * reads by position, and length is one past the highest index that caused growth.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;

namespace com.peltevik.JSInterp
{
    public class Array
    {
        public Array()
        {
            this.arr = new java.util.Vector();
            this.length = 0;
        }
        public virtual object get(int index) => this.arr.elementAt(index);

        public virtual void set(int index, object val)
        {
            // Growth pads with nulls, e.g. size 2 then set(5, x) gives length 6 with slots 2 to 4
            // left null; writes inside the current size leave length untouched.
            if (this.arr.size() <= index)
            {
                this.length = index + 1;
                this.arr.setSize(this.length);
            }
            this.arr.setElementAt(val, index);
        }
        public override string ToString() => "Array[" + this.arr.size() + "]";

        public virtual void print()
        {
            for (int i = 0; i < this.arr.size(); i++)
            {
                java.lang.System.@out.println("arr[" + i + "]=" + this.arr.elementAt(i));
            }
        }
        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(0)]
        public java.util.Vector arr;
        public int length;
    }
}
