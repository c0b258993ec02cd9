// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace com.ms.dll
{
    // J# native memory helpers; pointers are 32-bit ints as the callers pass them.
    public static partial class DllLib
    {
        public static void copy(int src, int[] dst, int off, int len) => Marshal.Copy(new IntPtr((uint)src), dst, off, len);

        // Builds the Java wrapper object of a J# struct class from native memory, through its static toJavaStruct(object).
        public static object ptrToStruct(java.lang.Class cls, int ptr)
        {
            Type t = cls.ToType();
            MethodInfo m = t.GetMethod("toJavaStruct", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(object) }, null);
            if (m != null)
            {
                try { return m.Invoke(null, new object[] { new IntPtr((uint)ptr) }); }
                catch (TargetInvocationException e) { throw e.InnerException; }
            }
            return Marshal.PtrToStructure(new IntPtr((uint)ptr), t);
        }
    }
}
