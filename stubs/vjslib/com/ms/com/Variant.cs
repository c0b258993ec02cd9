// Part of the stand-in for the Visual J# runtime (vjslib).
using System;

namespace com.ms.com
{
    // A VARIANT as a (type, value) pair; VT_* codes as in OLE.
    public sealed partial class Variant
    {
        public const short VariantEmpty = 0, VariantNull = 1, VariantShort = 2, VariantInt = 3, VariantFloat = 4, VariantDouble = 5,
            VariantCurrency = 6, VariantDate = 7, VariantString = 8, VariantDispatch = 9, VariantError = 10, VariantBoolean = 11,
            VariantVariant = 12, VariantObject = 13, VariantByte = 17, VariantArray = 0x2000;

        private short vt;
        private object value;

        public Variant() { }
        public Variant(string s) { putString(s); }
        public Variant(object o) { putObject(o); }

        public void VariantClear() { vt = VariantEmpty; value = null; }
        public short getvt() => vt;
        public void putString(string s) { vt = VariantString; value = s; }
        public void putInt(int i) { vt = VariantInt; value = i; }
        public void putBoolean(bool b) { vt = VariantBoolean; value = b; }
        public void putDouble(double d) { vt = VariantDouble; value = d; }
        public void putNull() { vt = VariantNull; value = null; }

        public void putObject(object o)
        {
            switch (o)
            {
                case null: VariantClear(); break;
                case Variant v: vt = v.vt; value = v.value; break;
                case DBNull _: putNull(); break;
                case string s: putString(s); break;
                case int i: putInt(i); break;
                case short s: vt = VariantShort; value = s; break;
                case bool b: putBoolean(b); break;
                case double d: putDouble(d); break;
                case float f: vt = VariantFloat; value = f; break;
                case byte b: vt = VariantByte; value = (sbyte)b; break;
                case sbyte b: vt = VariantByte; value = b; break;
                case long l: vt = VariantCurrency; value = l; break;
                case decimal m: vt = VariantCurrency; value = decimal.ToOACurrency(m); break;
                case DateTime t: vt = VariantDate; value = t.ToOADate(); break;
                case System.Runtime.InteropServices.ErrorWrapper e: vt = VariantError; value = e.ErrorCode; break;
                case SafeArray a: vt = (short)(VariantArray | a.getvt()); value = a; break;
                case Array a: var sa = new SafeArray(VariantForElement(a.GetType().GetElementType())); sa.fill(a); vt = (short)(VariantArray | sa.getvt()); value = sa; break;
                default: vt = VariantDispatch; value = o; break;
            }
        }

        static short VariantForElement(Type t) =>
            t == typeof(string) ? VariantString : t == typeof(int) ? VariantInt : t == typeof(short) ? VariantShort : t == typeof(bool) ? VariantBoolean :
            t == typeof(double) ? VariantDouble : t == typeof(float) ? VariantFloat : t == typeof(byte) || t == typeof(sbyte) ? VariantByte : VariantVariant;

        private T get<T>(short want)
        {
            if (vt != want) throw new ClassCastException("Variant type is " + vt + ", not " + want);
            return (T)value;
        }

        public string getString() => vt == VariantString ? (string)value : throw new ClassCastException("Variant is not a string");
        public int getInt() => get<int>(VariantInt);
        public short getShort() => get<short>(VariantShort);
        public bool getBoolean() => get<bool>(VariantBoolean);
        public double getDouble() => get<double>(VariantDouble);
        public float getFloat() => get<float>(VariantFloat);
        public long getCurrency() => get<long>(VariantCurrency);
        public double getDate() => get<double>(VariantDate);
        public int getError() => get<int>(VariantError);
        public object getObject() => value is SafeArray a ? a.ToArray() : value;
        public SafeArray toSafeArray() => value as SafeArray ?? throw new ClassCastException("Variant is not an array");
        public override string ToString() => value?.ToString() ?? "";

        public partial class ClassCastException : java.lang.ClassCastException { public ClassCastException(string s) : base(s) { } }
    }

    public sealed partial class SafeArray
    {
        private readonly int vt;
        private object[] items = new object[0];
        private int lbound;

        public SafeArray(int vt) { this.vt = vt; }

        public static SafeArray __getSafeArrayForCOMToJavaCalls(int vt) => new SafeArray(vt);

        internal short getvt() => (short)vt;
        internal void fill(Array a)
        {
            items = new object[a.Length];
            // A multi-dimensional array is flattened, in its enumeration order, into one dimension
            // starting at 0, unlike the J# SafeArray, which keeps each dimension and its bounds.
            lbound = a.Rank == 1 ? a.GetLowerBound(0) : 0;
            int i = 0;
            foreach (object o in a) items[i++] = o;
        }
        internal Array ToArray() => (object[])items.Clone();

        public int getLBound() => lbound;
        public int getUBound() => lbound + items.Length - 1;
        private object at(int i) { int k = i - lbound; if (k < 0 || k >= items.Length) throw new java.lang.ArrayIndexOutOfBoundsException(i); return items[k]; }

        public Variant getVariant(int i) => new Variant(at(i));
        public string getString(int i) => (string)at(i);
        public bool getBoolean(int i) => Convert.ToBoolean(at(i));
        public sbyte getByte(int i) => unchecked((sbyte)Convert.ToInt32(at(i)));
        public short getShort(int i) => Convert.ToInt16(at(i));
        public int getInt(int i) => Convert.ToInt32(at(i));
        public float getFloat(int i) => Convert.ToSingle(at(i));
        public double getDouble(int i) => Convert.ToDouble(at(i));
        public string[] toStringArray() { var r = new string[items.Length]; for (int i = 0; i < r.Length; i++) r[i] = items[i]?.ToString(); return r; }
    }
}
