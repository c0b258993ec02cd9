// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using System.Linq;
using System.Reflection;

namespace java.lang.reflect
{
    public sealed partial class Modifier
    {
        public const int PUBLIC = 1, PRIVATE = 2, PROTECTED = 4, STATIC = 8, FINAL = 16, SYNCHRONIZED = 32, VOLATILE = 64, TRANSIENT = 128, NATIVE = 256, INTERFACE = 512, ABSTRACT = 1024;

        internal static int Of(MethodBase b)
        {
            int m = b.IsPublic ? PUBLIC : b.IsPrivate ? PRIVATE : b.IsFamily || b.IsFamilyOrAssembly ? PROTECTED : 0;
            if (b.IsStatic) m |= STATIC;
            if (b.IsAbstract) m |= ABSTRACT;
            else if (b is MethodInfo && (b.IsFinal || !b.IsVirtual) && !b.IsStatic && !b.IsPrivate) m |= FINAL;
            if ((b.MethodImplementationFlags & MethodImplAttributes.Synchronized) != 0) m |= SYNCHRONIZED;
            return m;
        }

        internal static int Of(FieldInfo f)
        {
            int m = f.IsPublic ? PUBLIC : f.IsPrivate ? PRIVATE : f.IsFamily || f.IsFamilyOrAssembly ? PROTECTED : 0;
            if (f.IsStatic) m |= STATIC;
            // This stub never sets VOLATILE or TRANSIENT on a field, unlike Java, which reports
            // those modifiers for fields declared with them.
            if (f.IsInitOnly || f.IsLiteral) m |= FINAL;
            return m;
        }

        public static string toString(int m)
        {
            var parts = new global::System.Collections.Generic.List<string>();
            if ((m & PUBLIC) != 0) parts.Add("public");
            if ((m & PROTECTED) != 0) parts.Add("protected");
            if ((m & PRIVATE) != 0) parts.Add("private");
            if ((m & ABSTRACT) != 0) parts.Add("abstract");
            if ((m & STATIC) != 0) parts.Add("static");
            if ((m & FINAL) != 0) parts.Add("final");
            if ((m & TRANSIENT) != 0) parts.Add("transient");
            if ((m & VOLATILE) != 0) parts.Add("volatile");
            if ((m & SYNCHRONIZED) != 0) parts.Add("synchronized");
            if ((m & NATIVE) != 0) parts.Add("native");
            if ((m & INTERFACE) != 0) parts.Add("interface");
            return string.Join(" ", parts);
        }

        internal static string Prefix(int m) { string s = toString(m); return s.Length == 0 ? "" : s + " "; }
        internal static string Params(MethodBase b) => "(" + string.Join(",", b.GetParameters().Select(p => Class.TypeName(p.ParameterType))) + ")";
    }

    public sealed partial class Constructor
    {
        private readonly ConstructorInfo ci;
        internal Constructor(ConstructorInfo ci) { this.ci = ci; }
        public string getName() => Class.NameOf(ci.DeclaringType);
        public int getModifiers() => Modifier.Of(ci);

        public object newInstance(object[] args)
        {
            if (ci.DeclaringType.IsAbstract) throw new InstantiationException(getName());
            try { return ci.Invoke(args ?? new object[0]); }
            catch (TargetInvocationException e) { throw new InvocationTargetException(e.InnerException); }
            catch (ArgumentException e) { throw new IllegalArgumentException(e.Message); }
            catch (TargetParameterCountException e) { throw new IllegalArgumentException(e.Message); }
        }

        public override string ToString() => Modifier.Prefix(getModifiers()) + getName() + Modifier.Params(ci);
    }

    public sealed partial class Method
    {
        private readonly MethodInfo mi;
        internal Method(MethodInfo mi) { this.mi = mi; }
        public int getModifiers() => Modifier.Of(mi);

        /// <summary>
        /// No throws clause is ever appended, unlike Java's Method.toString, which lists declared
        /// exceptions after the parameters.
        /// </summary>
        public override string ToString() => Modifier.Prefix(getModifiers()) + Class.TypeName(mi.ReturnType) + " " + Class.NameOf(mi.DeclaringType) + "." + mi.Name + Modifier.Params(mi);
    }

    public sealed partial class Field
    {
        private readonly FieldInfo fi;
        internal Field(FieldInfo fi) { this.fi = fi; }
        public int getModifiers() => Modifier.Of(fi);
        public override string ToString() => Modifier.Prefix(getModifiers()) + Class.TypeName(fi.FieldType) + " " + Class.NameOf(fi.DeclaringType) + "." + fi.Name;
    }
}
