// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace java.lang
{
    // One Class per System.Type, with Java names (System.String is java.lang.String, nested types Outer$Inner, arrays [I).
    public sealed partial class Class
    {
        static readonly ConcurrentDictionary<Type, Class> cache = new ConcurrentDictionary<Type, Class>();
        static readonly Dictionary<Type, (string name, string code)> primitives = new Dictionary<Type, (string, string)>
        {
            [typeof(bool)] = ("boolean", "Z"), [typeof(char)] = ("char", "C"), [typeof(sbyte)] = ("byte", "B"),
            [typeof(short)] = ("short", "S"), [typeof(int)] = ("int", "I"), [typeof(long)] = ("long", "J"),
            [typeof(float)] = ("float", "F"), [typeof(double)] = ("double", "D"), [typeof(void)] = ("void", "V"),
        };
        static readonly BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

        private readonly Type type;
        private Class(Type type) { this.type = type; }

        public static Class FromType(Type t) => t == null ? null : cache.GetOrAdd(t, x => new Class(x));
        public Type ToType() => type;

        public static Class forName(string name)
        {
            if (name == null) throw new NullPointerException();
            Type t = Find(name);
            if (t == null) throw new ClassNotFoundException(name);
            return FromType(t);
        }

        internal static Type Find(string name)
        {
            if (name == "java.lang.String") return typeof(string);
            if (name == "java.lang.Object") return typeof(object);
            if (name.StartsWith("[")) return ArrayType(name);
            string net = name.Replace('$', '+');
            Type t = Type.GetType(net, false);
            if (t != null) return t;
            var asms = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly a in new[] { Assembly.GetEntryAssembly(), typeof(Class).Assembly }.Concat(asms))
            {
                if (a == null) continue;
                try { t = a.GetType(net, false); } catch (global::System.Exception) { t = null; }
                if (t != null) return t;
            }
            return null;
        }

        static Type ArrayType(string name)
        {
            int dims = 0;
            while (dims < name.Length && name[dims] == '[') dims++;
            string e = name.Substring(dims);
            Type t = e.Length == 1 ? primitives.FirstOrDefault(p => p.Value.code == e).Key
                   : e.StartsWith("L") && e.EndsWith(";") ? Find(e.Substring(1, e.Length - 2)) : null;
            if (t == null || t == typeof(void)) return null;
            for (int i = 0; i < dims; i++) t = t.MakeArrayType();
            return t;
        }

        public string getName() => NameOf(type);

        internal static string NameOf(Type t)
        {
            if (primitives.TryGetValue(t, out var p)) return p.name;
            if (t == typeof(string)) return "java.lang.String";
            if (t == typeof(object)) return "java.lang.Object";
            if (t.IsArray) return "[" + Code(t.GetElementType());
            string n = t.FullName ?? t.Name;
            return n.Replace('+', '$');
        }

        static string Code(Type t) => primitives.TryGetValue(t, out var p) ? p.code : t.IsArray ? NameOf(t) : "L" + NameOf(t) + ";";

        // The name as Java source writes it (int[], java.lang.String), used by the reflection toString forms.
        internal static string TypeName(Type t) => t.IsArray ? TypeName(t.GetElementType()) + "[]" : NameOf(t);

        public bool isPrimitive() => primitives.ContainsKey(type);

        /// <summary>
        /// For an array type this gives the Class of System.Array, the .NET base type of arrays,
        /// whereas Java returns java.lang.Object for an array's superclass.
        /// </summary>
        public Class getSuperclass() => type.IsInterface || isPrimitive() || type == typeof(object) ? null : FromType(type.BaseType);

        public Class[] getInterfaces()
        {
            var all = type.GetInterfaces();
            var inherited = new HashSet<Type>(type.BaseType?.GetInterfaces() ?? Type.EmptyTypes);
            foreach (Type i in all) foreach (Type j in i.GetInterfaces()) inherited.Add(j);
            // An interface is kept only if neither the base class nor another of the type's
            // interfaces brings it in. One that a class names again in its own declaration is
            // therefore dropped, unlike Java, which lists every declared interface in source
            // order.
            return all.Where(i => !inherited.Contains(i)).Select(FromType).ToArray();
        }

        public object newInstance()
        {
            if (type.IsAbstract || type.IsInterface) throw new InstantiationException(getName());
            ConstructorInfo c = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
            if (c == null) throw new InstantiationException(getName());
            // Any constructor that is not public is refused, without Java's check of whether the
            // caller may reach it.
            if (!c.IsPublic) throw new IllegalAccessException(getName());
            return new reflect.Constructor(c).newInstance(null);
        }

        public reflect.Constructor getConstructor(Class[] parameterTypes)
        {
            Type[] p = (parameterTypes ?? new Class[0]).Select(c => c.type).ToArray();
            ConstructorInfo ci = type.GetConstructor(BindingFlags.Public | BindingFlags.Instance, null, p, null);
            if (ci == null) throw new NoSuchMethodException(getName() + ".<init>");
            return new reflect.Constructor(ci);
        }

        public reflect.Constructor[] getDeclaredConstructors() => type.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Select(c => new reflect.Constructor(c)).ToArray();
        public reflect.Method[] getDeclaredMethods() => type.GetMethods(Declared).Where(m => !m.IsSpecialName).Select(m => new reflect.Method(m)).ToArray();
        public reflect.Field[] getDeclaredFields() => type.GetFields(Declared).Where(f => !f.IsSpecialName && !f.Name.Contains('<')).Select(f => new reflect.Field(f)).ToArray();

        public override string ToString() => (type.IsInterface ? "interface " : isPrimitive() ? "" : "class ") + getName();
    }
}
