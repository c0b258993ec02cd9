// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using System.Runtime.InteropServices;

namespace com.ms.vjsharp.com
{
    public partial interface IJavaCOMClassWrapper { object getCOMObject(); object getInterfaceWrapper(string name); void setInterfaceWrapper(string name, object wrapper); }
    public partial interface IJavaCOMInterfaceWrapper { IJavaCOMClassWrapper getJCCW(); }
    public partial interface INETCallableWrapper { object getWrappedObject(); }
    public partial interface ICOMAccessable { object getNETCallableWrapper(); }

    // Conversions between the J# COM types (com.ms.com) and .NET interop values.
    public static partial class COMMarshaller
    {
        public static Exception getJavaException(Exception e)
        {
            switch (e)
            {
                case java.lang.Throwable _: return e;
                case COMException ce: return ce.ErrorCode >= 0 ? new global::com.ms.com.ComSuccessException(ce.ErrorCode, ce.Message) : (Exception)new global::com.ms.com.ComFailException(ce.ErrorCode, ce.Message);
                default: return new global::com.ms.com.ComFailException(e.HResult, e.Message);
            }
        }

        public static Exception getCOMException(Exception e)
        {
            switch (e)
            {
                case global::com.ms.com.ComException ce: return new COMException(ce.getMessage(), ce.getHResult());
                case COMException _: return e;
                default: return new COMException(e.Message, e.HResult);
            }
        }

        public static string toSystemString(string s) => s;
        public static string toJavaString(string s) => s;

        public static object toSystemObject(object o) => o switch
        {
            global::com.ms.com.Variant v => v.getObject(),
            IJavaCOMClassWrapper w => w.getCOMObject(),
            _ => o,
        };

        public static void toSystemObject(global::com.ms.com.Variant v, ref object o) { o = toSystemObject(v); }
        public static global::com.ms.com.Variant toJavaVariant(object o) => new global::com.ms.com.Variant(o);
        // A COM object (anything that is no VARIANT value) reaches Java as an object Variant holding its wrapper, as in J#.
        public static void toJavaVariant(object o, global::com.ms.com.Variant v) => v.putObject(isCOMObject(o) ? new global::com.ms.com.CUnknown(o) : o);

        static bool isCOMObject(object o) => !(o == null || o is string || o is DBNull || o is Array || o is decimal || o is DateTime || o.GetType().IsPrimitive
            || o is ErrorWrapper || o is global::com.ms.com.Variant || o is global::com.ms.com.SafeArray || o is global::com.ms.com.IUnknown
            || o is IJavaCOMClassWrapper || o is IJavaCOMInterfaceWrapper);
        public static void toJavaSafeArray(Array a, global::com.ms.com.SafeArray sa) { if (a != null) sa.fill(a); }
        public static string[] toSystemStringArray(global::com.ms.com.SafeArray sa) => sa?.toStringArray();
        public static global::com.ms.com.IUnknown toJavaIUnknown(object o) => o == null ? null : o as global::com.ms.com.IUnknown ?? new global::com.ms.com.CUnknown(o);
    }
}
