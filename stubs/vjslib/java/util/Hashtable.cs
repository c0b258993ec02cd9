// Part of the stand-in for the Visual J# runtime (vjslib).
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace java.util
{
    public abstract partial class Dictionary
    {
        public abstract int size();
        public abstract bool isEmpty();
        public abstract Enumeration keys();
        public abstract Enumeration elements();
        public abstract object get(object key);
        public abstract object put(object key, object value);
        public abstract object remove(object key);
    }

    // Synchronized map with Java's null rules; keys() and elements() enumerate a snapshot.
    public partial class Hashtable : Dictionary, Map, java.lang.Cloneable
    {
        /// <summary>
        /// Every method locks this private dictionary, unlike Java, whose methods synchronize on
        /// the Hashtable itself, so code that locks the Hashtable does not block these calls.
        /// </summary>
        private Dictionary<object, object> map;

        public Hashtable() { map = new Dictionary<object, object>(); }
        public Hashtable(int initialCapacity) { if (initialCapacity < 0) throw new java.lang.IllegalArgumentException("Illegal Capacity: " + initialCapacity); map = new Dictionary<object, object>(initialCapacity); }

        public override int size() { lock (map) return map.Count; }
        public override bool isEmpty() => size() == 0;
        public override Enumeration keys() { lock (map) return FuncEnumeration.Of(map.Keys.ToList()); }
        public override Enumeration elements() { lock (map) return FuncEnumeration.Of(map.Values.ToList()); }

        public override object get(object key)
        {
            if (key == null) throw new java.lang.NullPointerException();
            lock (map) return map.TryGetValue(key, out object v) ? v : null;
        }

        public override object put(object key, object value)
        {
            if (key == null || value == null) throw new java.lang.NullPointerException();
            lock (map) { map.TryGetValue(key, out object old); map[key] = value; return old; }
        }

        public override object remove(object key)
        {
            if (key == null) throw new java.lang.NullPointerException();
            lock (map) return map.Remove(key, out object old) ? old : null;
        }

        public virtual bool containsKey(object key) { if (key == null) throw new java.lang.NullPointerException(); lock (map) return map.ContainsKey(key); }
        public virtual bool contains(object value) { if (value == null) throw new java.lang.NullPointerException(); lock (map) return map.Values.Contains(value); }
        public virtual void clear() { lock (map) map.Clear(); }

        internal List<KeyValuePair<object, object>> Entries() { lock (map) return map.ToList(); }

        public new virtual object MemberwiseClone()
        {
            var h = (Hashtable)base.MemberwiseClone();
            lock (map) h.map = new Dictionary<object, object>(map);
            return h;
        }

        public override string ToString()
        {
            var sb = new StringBuilder("{");
            bool first = true;
            foreach (var e in Entries())
            {
                if (!first) sb.Append(", ");
                first = false;
                sb.Append(com.ms.vjsharp.lang.ObjectImpl.toString(e.Key)).Append('=').Append(com.ms.vjsharp.lang.ObjectImpl.toString(e.Value));
            }
            return sb.Append('}').ToString();
        }
    }
}
