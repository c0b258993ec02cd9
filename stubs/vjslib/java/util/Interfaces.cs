// Part of the stand-in for the Visual J# runtime (vjslib).
namespace java.util
{
    public partial interface Enumeration { bool hasMoreElements(); object nextElement(); }
    public partial interface Iterator { bool hasNext(); object next(); void remove(); }
    public partial interface Collection { int size(); bool isEmpty(); bool contains(object o); }
    public partial interface List : Collection { }
    public partial interface Map { int size(); bool isEmpty(); object get(object key); object put(object key, object value); object remove(object key); }

    public partial class NoSuchElementException : java.lang.RuntimeException { public NoSuchElementException() { } public NoSuchElementException(string s) : base(s) { } }
    public partial class EmptyStackException : java.lang.RuntimeException { public EmptyStackException() { } }

    public partial class MissingResourceException : java.lang.RuntimeException
    {
        private readonly string className, key;
        public MissingResourceException(string s, string className, string key) : base(s) { this.className = className; this.key = key; }
        public virtual string getClassName() => className;
        public virtual string getKey() => key;
    }

    // Enumeration over a snapshot or an index-based live view.
    internal sealed partial class FuncEnumeration : Enumeration
    {
        private readonly global::System.Func<int, (bool ok, object value)> at;
        private int i;
        internal FuncEnumeration(global::System.Func<int, (bool, object)> at) { this.at = at; }
        internal static FuncEnumeration Of(System.Collections.Generic.IList<object> items) => new FuncEnumeration(i => i < items.Count ? (true, items[i]) : (false, null));
        public bool hasMoreElements() => at(i).ok;
        public object nextElement() { var r = at(i); if (!r.ok) throw new NoSuchElementException(); i++; return r.value; }
    }

    // java.util.ArrayList exists only as the target of a using alias; a small List over List<object>.
    public partial class ArrayList : List
    {
        private readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();
        public ArrayList() { }
        public ArrayList(int capacity) { items.Capacity = capacity; }
        public virtual int size() => items.Count;
        public virtual bool isEmpty() => items.Count == 0;
        public virtual bool contains(object o) => items.Contains(o);
        public virtual bool add(object o) { items.Add(o); return true; }
        public virtual object get(int i) { if (i < 0 || i >= items.Count) throw new java.lang.IndexOutOfBoundsException("Index: " + i + ", Size: " + items.Count); return items[i]; }
        public virtual object set(int i, object o) { object old = get(i); items[i] = o; return old; }
        public virtual object remove(int i) { object old = get(i); items.RemoveAt(i); return old; }
        public virtual void clear() => items.Clear();
        public virtual Iterator iterator() => new ListIterator(items);

        private sealed class ListIterator : Iterator
        {
            private readonly System.Collections.Generic.List<object> items; private int i = 0, last = -1;
            internal ListIterator(System.Collections.Generic.List<object> items) { this.items = items; }
            public bool hasNext() => i < items.Count;
            public object next() { if (i >= items.Count) throw new NoSuchElementException(); last = i; return items[i++]; }
            public void remove() { if (last < 0) throw new java.lang.IllegalStateException(); items.RemoveAt(last); i = last; last = -1; }
        }
    }
}
