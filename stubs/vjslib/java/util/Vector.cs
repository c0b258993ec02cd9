// Part of the stand-in for the Visual J# runtime (vjslib).
using System.Collections.Generic;
using System.Text;

namespace java.util
{
    // Synchronized list; elements() is an index-based live enumeration (Java 1.1 enumerations are not fail-fast).
    public partial class Vector : java.lang.Cloneable
    {
        private List<object> items;

        public Vector() : this(10) { }
        public Vector(int initialCapacity) : this(initialCapacity, 0) { }
        /// <summary>
        /// The capacityIncrement argument is ignored and growth is left to List&lt;T&gt;, unlike
        /// Java, which grows the array by that increment.
        /// </summary>
        public Vector(int initialCapacity, int capacityIncrement)
        {
            if (initialCapacity < 0) throw new java.lang.IllegalArgumentException("Illegal Capacity: " + initialCapacity);
            items = new List<object>(initialCapacity);
        }

        private object at(int i)
        {
            if (i < 0 || i >= items.Count) throw new java.lang.ArrayIndexOutOfBoundsException(i >= items.Count ? i + " >= " + items.Count : "Array index out of range: " + i);
            return items[i];
        }

        public virtual int size() { lock (this) return items.Count; }
        public virtual bool isEmpty() => size() == 0;

        public virtual void setSize(int n)
        {
            lock (this)
            {
                if (n < 0) throw new java.lang.ArrayIndexOutOfBoundsException(n);
                if (n < items.Count) items.RemoveRange(n, items.Count - n);
                else while (items.Count < n) items.Add(null);
            }
        }

        public virtual Enumeration elements() => new FuncEnumeration(i => { lock (this) return i < items.Count ? (true, items[i]) : (false, null); });

        public virtual bool contains(object o) => indexOf(o, 0) >= 0;
        public virtual int indexOf(object o) => indexOf(o, 0);
        public virtual int indexOf(object o, int index)
        {
            lock (this)
                for (int i = index; i < items.Count; i++)
                    if (o == null ? items[i] == null : o.Equals(items[i])) return i;
            return -1;
        }

        public virtual object elementAt(int index) { lock (this) return at(index); }
        public virtual object firstElement() { lock (this) { if (items.Count == 0) throw new NoSuchElementException(); return items[0]; } }
        public virtual void setElementAt(object o, int index) { lock (this) { at(index); items[index] = o; } }
        public virtual void removeElementAt(int index) { lock (this) { at(index); items.RemoveAt(index); } }
        public virtual void insertElementAt(object o, int index)
        {
            lock (this)
            {
                if (index < 0 || index > items.Count) throw new java.lang.ArrayIndexOutOfBoundsException(index + " > " + items.Count);
                items.Insert(index, o);
            }
        }
        public virtual void addElement(object o) { lock (this) items.Add(o); }
        public virtual bool removeElement(object o) { lock (this) { int i = indexOf(o); if (i < 0) return false; items.RemoveAt(i); return true; } }
        public virtual void removeAllElements() { lock (this) items.Clear(); }
        /// <summary>
        /// An array that is too small or null throws .NET ArgumentException or
        /// ArgumentNullException here, unlike Java, which throws ArrayIndexOutOfBoundsException or
        /// NullPointerException.
        /// </summary>
        public virtual void copyInto(object[] array) { lock (this) items.CopyTo(array, 0); }

        public new virtual object MemberwiseClone()
        {
            lock (this)
            {
                var v = (Vector)base.MemberwiseClone();
                v.items = new List<object>(items);
                return v;
            }
        }

        public override string ToString()
        {
            var sb = new StringBuilder("[");
            lock (this)
                for (int i = 0; i < items.Count; i++)
                {
                    if (i > 0) sb.Append(", ");
                    sb.Append(com.ms.vjsharp.lang.ObjectImpl.toString(items[i]));
                }
            return sb.Append(']').ToString();
        }
    }

    public partial class Stack : Vector
    {
        public Stack() { }
        public virtual object push(object item) { addElement(item); return item; }
        public virtual object pop() { lock (this) { object o = peek(); removeElementAt(size() - 1); return o; } }
        public virtual object peek() { lock (this) { int n = size(); if (n == 0) throw new EmptyStackException(); return elementAt(n - 1); } }
        public virtual bool empty() => size() == 0;
    }
}
