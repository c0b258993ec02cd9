// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using System.Runtime.InteropServices;

namespace com.ms.com
{
    public partial interface IUnknown { }
    public partial interface NoAutoScripting { }

    public static partial class HResults
    {
        public const int S_OK = 0;
    }

    public partial class ComException : java.lang.RuntimeException
    {
        protected int hr;
        public ComException(int hr) : base("HRESULT 0x" + java.lang.Integer.toHexString(hr)) { this.hr = hr; }
        public ComException(int hr, string s) : base(s) { this.hr = hr; }
        public virtual int getHResult() => hr;
    }

    public partial class ComFailException : ComException
    {
        public ComFailException(int hr) : base(hr) { }
        public ComFailException(int hr, string s) : base(hr, s) { }
    }

    public partial class ComSuccessException : ComException
    {
        public ComSuccessException(int hr, string s) : base(hr, s) { }
    }

    public partial class ComError : java.lang.Error
    {
        public ComError(string s) : base(s) { }
    }

    public sealed partial class _Guid
    {
        private Guid guid;
        public _Guid(int a, short b, short c, byte d, byte e, byte f, byte g, byte h, byte i, byte j, byte k) { guid = new Guid(a, b, c, d, e, f, g, h, i, j, k); }
        public Guid ToGuid() => guid;
        public override string ToString() => "{" + guid.ToString().ToUpperInvariant() + "}";
        public override bool Equals(object o) => o is _Guid g && g.guid == guid;
        public override int GetHashCode() => guid.GetHashCode();
    }

    // COM interface pointers exist only on Windows; elsewhere a COM object is a managed stand-in and its
    // "pointer" a handle (never 0) into a table, 0 for null, which native stand-ins take as they are.
    public static partial class ComLib
    {
        private static readonly System.Collections.Generic.Dictionary<int, object> handles = new System.Collections.Generic.Dictionary<int, object>();
        private static int lastHandle;

        public static int unknownToPtr(object o, _Guid iid)
        {
            if (!OperatingSystem.IsWindows())
            {
                if (o == null) return 0;
                // Unlike the J# runtime, which returns a real interface pointer queried for iid,
                // this branch ignores iid and hands out a table handle that keeps o reachable
                // until ptrRelease removes it.
                lock (handles) { do lastHandle = lastHandle == int.MaxValue ? 1 : lastHandle + 1; while (handles.ContainsKey(lastHandle)); handles[lastHandle] = o; return lastHandle; }
            }
            IntPtr unk = Marshal.GetIUnknownForObject(o);
            try
            {
                Guid g = iid.ToGuid();
                int hr = Marshal.QueryInterface(unk, in g, out IntPtr p);
                if (hr != 0) throw new ComFailException(hr);
                return p.ToInt32();
            }
            finally { Marshal.Release(unk); }
        }

        public static void ptrRelease(int p)
        {
            // Off Windows p is only dropped from the table and no reference count changes; 0 or an
            // unknown handle is ignored.
            if (!OperatingSystem.IsWindows()) { lock (handles) handles.Remove(p); return; }
            if (p != 0) Marshal.Release(new IntPtr(p));
        }
    }

    public partial class CUnknown : IUnknown, global::com.ms.vjsharp.com.IJavaCOMClassWrapper
    {
        private readonly object comObject;
        private readonly System.Collections.Generic.Dictionary<string, object> wrappers = new System.Collections.Generic.Dictionary<string, object>();
        public CUnknown(object comObject) { this.comObject = comObject; }
        public virtual object getCOMObject() => comObject;
        public virtual object getInterfaceWrapper(string name) { lock (wrappers) return wrappers.TryGetValue(name, out object w) ? w : null; }
        public virtual void setInterfaceWrapper(string name, object w) { lock (wrappers) wrappers[name] = w; }
    }
}
