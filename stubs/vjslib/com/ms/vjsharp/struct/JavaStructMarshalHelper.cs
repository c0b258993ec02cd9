// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace com.ms.vjsharp.@struct
{
    // Marker for J# @dll.struct classes (getUrtStruct/copyToJavaStruct are found by reflection when present).
    public partial interface IJavaStruct { }

    public static partial class JavaStructMarshalHelper
    {
        public static string marshalToSystemString(string s) => s;
        public static string marshalToJavaString(string s) => s;

        // The StringBuilder behind the StringBuffer, sized to its capacity, so native code fills the StringBuffer itself.
        public static StringBuilder marshalToSystemStringBuilder(java.lang.StringBuffer sb) => sb?.Builder;

        public static object marshalPInvokeObjectToUrt(object o)
        {
            if (o is IJavaStruct) return o.GetType().GetMethod("getUrtStruct", Type.EmptyTypes)?.Invoke(o, null) ?? o;
            return o;
        }

        public static void marshalPInvokeObjectFromUrt(object urt, object java)
        {
            if (java is IJavaStruct) java.GetType().GetMethod("copyToJavaStruct", new[] { typeof(object) })?.Invoke(java, new[] { urt });
        }

        // Reads the helper struct named by the class's [JavaStruct] attribute from native memory.
        public static object ptrToStruct(java.lang.Class cls, IntPtr p)
        {
            Type t = cls.ToType();
            var a = t.GetCustomAttribute<global::com.ms.vjsharp.cor.JavaStructAttribute>();
            Type helper = a == null ? t : java.lang.Class.Find(a.Helper) ?? t.Assembly.GetType(a.Helper) ?? throw new java.lang.ClassNotFoundException(a.Helper);
            return Marshal.PtrToStructure(p, helper);
        }
    }
}
