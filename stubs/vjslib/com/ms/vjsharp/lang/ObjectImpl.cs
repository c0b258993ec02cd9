// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using System.Threading;

namespace com.ms.vjsharp.lang
{
    // java.lang.Object methods for any .NET object.
    public static partial class ObjectImpl
    {
        public static object clone(object o)
        {
            if (o == null) throw new java.lang.NullPointerException();
            if (!(o is java.lang.Cloneable)) throw new java.lang.CloneNotSupportedException(getClass(o).getName());
            // Java's Object.clone returns a new shallow copy of a Cloneable object, but this stub
            // returns the same instance, so changes made through the "copy" also show in the
            // original.
            return o;
        }

        public static java.lang.Class getClass(object o) => o == null ? throw new java.lang.NullPointerException() : java.lang.Class.FromType(o.GetType());

        public static string jloToString(object o) => getClass(o).getName() + "@" + java.lang.Integer.toHexString(o.GetHashCode());

        public static string toString(object o)
        {
            switch (o)
            {
                case null: return "null";
                case string s: return s;
                case bool b: return b ? "true" : "false";
                case double d: return java.lang.Double.toString(d);
                case float f: return java.lang.Float.toString(f);
                case IFormattable fm: return fm.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
                default: return o.ToString();
            }
        }

        public static bool equals(object o, object other) => o == null ? throw new java.lang.NullPointerException() : o.Equals(other);
        public static int hashCode(object o) => o == null ? throw new java.lang.NullPointerException() : o.GetHashCode();

        public static void notify(object o) { try { Monitor.Pulse(o); } catch (SynchronizationLockException) { throw new java.lang.IllegalMonitorStateException("current thread not owner"); } }
        public static void wait(object o) => wait(o, 0);
        public static void wait(object o, long millis)
        {
            try { if (millis == 0) Monitor.Wait(o); else Monitor.Wait(o, TimeSpan.FromMilliseconds(millis)); }
            catch (SynchronizationLockException) { throw new java.lang.IllegalMonitorStateException("current thread not owner"); }
            catch (ThreadInterruptedException) { throw new java.lang.InterruptedException(); }
        }
    }
}
