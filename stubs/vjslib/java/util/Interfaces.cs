// Part of the stand-in for the Visual J# runtime (vjslib).
namespace java.util
{
    public partial interface Enumeration { bool hasMoreElements(); object nextElement(); }
    public partial interface Iterator { }
    public partial interface Map { int size(); bool isEmpty(); object get(object key); object put(object key, object value); object remove(object key); }

    public partial class NoSuchElementException : java.lang.RuntimeException { public NoSuchElementException() { } }
    public partial class EmptyStackException : java.lang.RuntimeException { public EmptyStackException() { } }

    public partial class MissingResourceException : java.lang.RuntimeException { public MissingResourceException(string s, string className, string key) : base(s) { } }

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

    // java.util.ArrayList and Iterator exist only as the targets of using aliases.
    public partial class ArrayList { }
}
