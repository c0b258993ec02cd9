// Stands in for the WMI repository (the CIM object manager behind wbemtlb): a plain in-memory store
// of namespaces, classes and instances, loaded once per process from a small JSON data file (see
// wmi.json beside this file). The file is named by the motprefs entry [Wbem] DataFile= (a relative
// path is taken from the install path, peltevik.installpath); with no such entry or file this machine
// has no WMI and the coclasses cannot be created. Changes (PutInstance) stay in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;

namespace wbemtlb
{
    internal sealed class WmiStore
    {
        internal const int WBEM_E_FAILED = unchecked((int)0x80041001), WBEM_E_NOT_FOUND = unchecked((int)0x80041002),
            WBEM_E_TYPE_MISMATCH = unchecked((int)0x80041005), WBEM_E_INVALID_PARAMETER = unchecked((int)0x80041008),
            WBEM_E_NOT_SUPPORTED = unchecked((int)0x8004100C), WBEM_E_INVALID_NAMESPACE = unchecked((int)0x8004100E),
            WBEM_E_INVALID_CLASS = unchecked((int)0x80041010), WBEM_E_INVALID_OPERATION = unchecked((int)0x80041016),
            WBEM_E_ALREADY_EXISTS = unchecked((int)0x80041019), WBEM_E_READ_ONLY = unchecked((int)0x80041023),
            WBEM_E_INVALID_OBJECT_PATH = unchecked((int)0x8004103A), REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        // What IWbemStatusCodeText answers (WMI's texts end in a blank, as the real ones do).
        internal static readonly Dictionary<int, string> Texts = new Dictionary<int, string>
        {
            [0] = "No error ", [WBEM_E_FAILED] = "Generic failure ", [WBEM_E_NOT_FOUND] = "Not found ",
            [WBEM_E_TYPE_MISMATCH] = "Type mismatch ", [WBEM_E_INVALID_PARAMETER] = "Invalid parameter ",
            [WBEM_E_NOT_SUPPORTED] = "Not supported ", [WBEM_E_INVALID_NAMESPACE] = "Invalid namespace ",
            [WBEM_E_INVALID_CLASS] = "Invalid class ", [WBEM_E_INVALID_OPERATION] = "Invalid operation ",
            [WBEM_E_ALREADY_EXISTS] = "Already exists ", [WBEM_E_READ_ONLY] = "Read-only ",
            [WBEM_E_INVALID_OBJECT_PATH] = "Invalid object path ", [REGDB_E_CLASSNOTREG] = "Class not registered ",
            [unchecked((int)0x80070057)] = "The parameter is incorrect. ",
        };

        internal static COMException Error(int hr) =>
            new COMException(Texts.TryGetValue(hr, out string t) ? t.Trim() : "Error 0x" + hr.ToString("X8"), hr);

        private static readonly Dictionary<string, WmiStore> opened = new Dictionary<string, WmiStore>();

        internal readonly Dictionary<string, WmiNamespace> Namespaces = new Dictionary<string, WmiNamespace>(StringComparer.OrdinalIgnoreCase);
        internal readonly string Server = Environment.MachineName.ToUpperInvariant();

        // The store of this process, from the data file the setting names.
        internal static WmiStore Open()
        {
            string file = com.peltevik.util.PeltevikPrefs.getProperty("Wbem.DataFile");
            if (file == null || file.Trim().Length == 0) throw Error(REGDB_E_CLASSNOTREG);
            file = file.Trim();
            if (!Path.IsPathRooted(file)) file = Path.Combine(java.lang.System.getProperty("peltevik.installpath") ?? ".", file);
            file = Path.GetFullPath(file);
            lock (opened)
            {
                if (!opened.TryGetValue(file, out WmiStore s))
                {
                    if (!File.Exists(file)) throw Error(REGDB_E_CLASSNOTREG);
                    s = new WmiStore();
                    s.Load(File.ReadAllText(file, Encoding.UTF8), file);
                    opened[file] = s;
                }
                return s;
            }
        }

        // { "<namespace>": { "classes": { "<class>": { "superclass": .., "keys": [..], "properties": { "<name>": "<cim type>[]" } } },
        //                    "instances": { "<class>": [ { "<property>": value, .. } ] } } }
        private void Load(string json, string file)
        {
            using var doc = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
            foreach (JsonProperty nsp in doc.RootElement.EnumerateObject())
            {
                var ns = new WmiNamespace(this, nsp.Name.Replace('/', '\\'));
                Namespaces[ns.Name] = ns;
                if (nsp.Value.TryGetProperty("classes", out JsonElement classes))
                {
                    foreach (JsonProperty cp in classes.EnumerateObject()) ns.Add(new WmiClass(ns, cp.Name));
                    foreach (JsonProperty cp in classes.EnumerateObject())
                    {
                        WmiClass c = ns.Find(cp.Name);
                        if (cp.Value.TryGetProperty("superclass", out JsonElement sup))
                            c.Superclass = ns.Find(sup.GetString()) ?? throw new InvalidDataException(file + ": unknown superclass " + sup.GetString() + " of " + c.Name);
                        if (cp.Value.TryGetProperty("keys", out JsonElement keys))
                        {
                            c.OwnKeys = new List<string>();
                            foreach (JsonElement k in keys.EnumerateArray()) c.OwnKeys.Add(k.GetString());
                        }
                        if (cp.Value.TryGetProperty("properties", out JsonElement props))
                            foreach (JsonProperty p in props.EnumerateObject())
                                c.Own.Add(new WmiProperty(p.Name, WmiValue.CimType(p.Value.GetString()) ?? throw new InvalidDataException(file + ": unknown CIM type " + p.Value.GetString()), c.Name));
                    }
                }
                if (nsp.Value.TryGetProperty("instances", out JsonElement instances))
                    foreach (JsonProperty ip in instances.EnumerateObject())
                    {
                        WmiClass c = ns.Find(ip.Name) ?? throw new InvalidDataException(file + ": instances of unknown class " + ip.Name);
                        foreach (JsonElement o in ip.Value.EnumerateArray()) c.Instances.Add(WmiValue.Object(ns, c, o, file));
                    }
            }
        }

        // "\\.\root\cimv2", "\\host\root\cimv2", "//./root/cimv2", "root\cimv2": the server part is ignored.
        internal WmiNamespace FindNamespace(string resource)
        {
            if (resource == null) return null;
            string r = resource.Replace('/', '\\');
            if (r.StartsWith("\\\\"))
            {
                int slash = r.IndexOf('\\', 2);
                r = slash < 0 ? "" : r.Substring(slash + 1);
            }
            return Namespaces.TryGetValue(r, out WmiNamespace ns) ? ns : null;
        }
    }

    internal sealed class WmiNamespace
    {
        internal readonly WmiStore Store;
        internal readonly string Name;
        internal readonly List<WmiClass> Classes = new List<WmiClass>();
        private readonly Dictionary<string, WmiClass> byName = new Dictionary<string, WmiClass>(StringComparer.OrdinalIgnoreCase);

        internal WmiNamespace(WmiStore store, string name) { Store = store; Name = name; }
        internal void Add(WmiClass c) { Classes.Add(c); byName[c.Name] = c; }
        internal WmiClass Find(string name) => name != null && byName.TryGetValue(name, out WmiClass c) ? c : null;

        // Instances of c and (unless shallow) of its subclasses.
        internal IEnumerable<WmiObject> InstancesOf(WmiClass c, bool shallow)
        {
            foreach (WmiClass k in Classes)
                if (k == c || !shallow && k.IsA(c))
                    foreach (WmiObject o in k.Instances) yield return o;
        }

        // An object path: [\\server\namespace:]Class | Class=@ | Class.Key=value{,Key=value} | Class=value.
        internal WmiObject Resolve(string path)
        {
            if (string.IsNullOrEmpty(path)) throw WmiStore.Error(WmiStore.WBEM_E_INVALID_OBJECT_PATH);
            WmiNamespace ns = this;
            int colon = path.StartsWith("\\\\") || path.StartsWith("//") ? path.IndexOf(':') : -1;
            if (colon > 0)
            {
                ns = Store.FindNamespace(path.Substring(0, colon)) ?? throw WmiStore.Error(WmiStore.WBEM_E_INVALID_NAMESPACE);
                path = path.Substring(colon + 1);
            }
            int i = 0;
            while (i < path.Length && path[i] != '.' && path[i] != '=') i++;
            WmiClass c = ns.Find(path.Substring(0, i).Trim()) ?? throw WmiStore.Error(WmiStore.WBEM_E_INVALID_CLASS);
            if (i == path.Length) return new WmiObject(c, false);
            List<string> keys = c.Keys;
            var wanted = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (path[i] == '=')
            {
                if (path.Substring(i + 1).Trim() == "@")
                {
                    if (keys.Count != 0) throw WmiStore.Error(WmiStore.WBEM_E_INVALID_OBJECT_PATH);
                }
                else
                {
                    if (keys.Count != 1) throw WmiStore.Error(WmiStore.WBEM_E_INVALID_OBJECT_PATH);
                    i++;
                    wanted[keys[0]] = Literal(path, ref i);
                    if (i != path.Length) throw WmiStore.Error(WmiStore.WBEM_E_INVALID_OBJECT_PATH);
                }
            }
            else
            {
                do
                {
                    int start = ++i;
                    while (i < path.Length && path[i] != '=') i++;
                    if (i == path.Length) throw WmiStore.Error(WmiStore.WBEM_E_INVALID_OBJECT_PATH);
                    string key = path.Substring(start, i - start).Trim();
                    i++;
                    wanted[key] = Literal(path, ref i);
                } while (i < path.Length && path[i] == ',');
                if (i != path.Length || wanted.Count != keys.Count) throw WmiStore.Error(WmiStore.WBEM_E_INVALID_OBJECT_PATH);
                foreach (string k in keys) if (!wanted.ContainsKey(k)) throw WmiStore.Error(WmiStore.WBEM_E_INVALID_OBJECT_PATH);
            }
            foreach (WmiObject o in ns.InstancesOf(c, false))
            {
                bool match = true;
                foreach (var kv in wanted) match &= WmiValue.KeyEquals(o.Value(kv.Key), o.Class.Property(kv.Key).CimType, kv.Value);
                if (match) return o.Clone();
            }
            throw WmiStore.Error(WmiStore.WBEM_E_NOT_FOUND);
        }

        // 'text', "text" (\\, \" and \' escaped) or a bare number or word.
        private static string Literal(string path, ref int i)
        {
            while (i < path.Length && path[i] == ' ') i++;
            if (i == path.Length) throw WmiStore.Error(WmiStore.WBEM_E_INVALID_OBJECT_PATH);
            var sb = new StringBuilder();
            char q = path[i];
            if (q == '"' || q == '\'')
            {
                for (i++; ; i++)
                {
                    if (i == path.Length) throw WmiStore.Error(WmiStore.WBEM_E_INVALID_OBJECT_PATH);
                    char ch = path[i];
                    if (ch == q) { i++; break; }
                    if (ch == '\\' && i + 1 < path.Length && (path[i + 1] == '\\' || path[i + 1] == '"' || path[i + 1] == '\'')) ch = path[++i];
                    sb.Append(ch);
                }
            }
            else
            {
                while (i < path.Length && path[i] != ',') sb.Append(path[i++]);
                if (sb.ToString().Trim().Length == 0) throw WmiStore.Error(WmiStore.WBEM_E_INVALID_OBJECT_PATH);
                return sb.ToString().Trim();
            }
            while (i < path.Length && path[i] == ' ') i++;
            return sb.ToString();
        }

        // Stores a copy of an instance under its keys (lFlags: 1 update only, 2 create only).
        internal void Put(WmiObject inst, int lFlags)
        {
            if (!inst.IsInstance || inst.Class.Namespace != this) throw WmiStore.Error(WmiStore.WBEM_E_INVALID_OPERATION);
            List<WmiObject> list = inst.Class.Instances;
            int at = list.FindIndex(o => inst.Class.Keys.TrueForAll(k => WmiValue.KeyEquals(o.Value(k), inst.Class.Property(k).CimType, WmiValue.Text(inst.Value(k)))));
            if (at >= 0 && (lFlags & 2) != 0) throw WmiStore.Error(WmiStore.WBEM_E_ALREADY_EXISTS);
            if (at < 0 && (lFlags & 1) != 0) throw WmiStore.Error(WmiStore.WBEM_E_NOT_FOUND);
            if (at >= 0) list[at] = inst.Clone(); else list.Add(inst.Clone());
        }
    }

    internal sealed class WmiProperty
    {
        internal readonly string Name, Origin;
        internal readonly int CimType;
        internal WmiProperty(string name, int cimType, string origin) { Name = name; CimType = cimType; Origin = origin; }
    }

    internal sealed class WmiClass
    {
        internal readonly WmiNamespace Namespace;
        internal readonly string Name;
        internal WmiClass Superclass;
        internal List<string> OwnKeys;
        internal readonly List<WmiProperty> Own = new List<WmiProperty>();
        internal readonly List<WmiObject> Instances = new List<WmiObject>();

        internal WmiClass(WmiNamespace ns, string name) { Namespace = ns; Name = name; }

        internal List<string> Keys => OwnKeys ?? Superclass?.Keys ?? new List<string>();

        internal bool IsA(WmiClass c) { for (WmiClass k = this; k != null; k = k.Superclass) if (k == c) return true; return false; }

        // Inherited properties first.
        internal List<WmiProperty> Properties
        {
            get
            {
                var all = Superclass?.Properties ?? new List<WmiProperty>();
                foreach (WmiProperty p in Own)
                {
                    int at = all.FindIndex(x => string.Equals(x.Name, p.Name, StringComparison.OrdinalIgnoreCase));
                    if (at >= 0) all[at] = p; else all.Add(p);
                }
                return all;
            }
        }

        internal WmiProperty Property(string name) => Properties.Find(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));

        internal List<string> Derivation { get { var d = new List<string>(); for (WmiClass k = Superclass; k != null; k = k.Superclass) d.Add(k.Name); return d; } }
    }

    // CIM types and values as WMI hands them to automation (VARIANT types boxed the way interop boxes them).
    internal static class WmiValue
    {
        internal const int CIM_SINT8 = 16, CIM_UINT8 = 17, CIM_SINT16 = 2, CIM_UINT16 = 18, CIM_SINT32 = 3, CIM_UINT32 = 19,
            CIM_SINT64 = 20, CIM_UINT64 = 21, CIM_REAL32 = 4, CIM_REAL64 = 5, CIM_BOOLEAN = 11, CIM_STRING = 8,
            CIM_DATETIME = 101, CIM_REFERENCE = 102, CIM_CHAR16 = 103, CIM_OBJECT = 13, CIM_FLAG_ARRAY = 0x2000;

        private static readonly Dictionary<string, int> names = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
        {
            ["sint8"] = CIM_SINT8, ["uint8"] = CIM_UINT8, ["sint16"] = CIM_SINT16, ["uint16"] = CIM_UINT16, ["sint32"] = CIM_SINT32,
            ["uint32"] = CIM_UINT32, ["sint64"] = CIM_SINT64, ["uint64"] = CIM_UINT64, ["real32"] = CIM_REAL32, ["real64"] = CIM_REAL64,
            ["boolean"] = CIM_BOOLEAN, ["string"] = CIM_STRING, ["datetime"] = CIM_DATETIME, ["reference"] = CIM_REFERENCE,
            ["char16"] = CIM_CHAR16, ["object"] = CIM_OBJECT,
        };

        internal static int? CimType(string name)
        {
            if (name == null) return null;
            bool array = name.EndsWith("[]");
            if (!names.TryGetValue(array ? name.Substring(0, name.Length - 2) : name, out int t)) return null;
            return array ? t | CIM_FLAG_ARRAY : t;
        }

        internal static string CimName(int type)
        {
            foreach (var kv in names) if (kv.Value == (type & ~CIM_FLAG_ARRAY)) return (type & CIM_FLAG_ARRAY) != 0 ? kv.Key + "[]" : kv.Key;
            return "?";
        }

        static Type Boxed(int t) => t switch
        {
            CIM_SINT32 or CIM_UINT32 or CIM_UINT16 => typeof(int),
            CIM_SINT16 or CIM_SINT8 or CIM_CHAR16 => typeof(short),
            CIM_UINT8 => typeof(byte),
            CIM_REAL32 => typeof(float),
            CIM_REAL64 => typeof(double),
            CIM_BOOLEAN => typeof(bool),
            CIM_OBJECT => typeof(object),
            _ => typeof(string),
        };

        // A value of the data file.
        internal static object FromJson(WmiNamespace ns, int type, JsonElement v, string file)
        {
            if (v.ValueKind == JsonValueKind.Null) return null;
            if ((type & CIM_FLAG_ARRAY) != 0)
            {
                if (v.ValueKind != JsonValueKind.Array) throw new InvalidDataException(file + ": " + v + " is not an array");
                int t = type & ~CIM_FLAG_ARRAY;
                Array a = Array.CreateInstance(Boxed(t), v.GetArrayLength());
                int i = 0;
                foreach (JsonElement e in v.EnumerateArray()) a.SetValue(FromJson(ns, t, e, file), i++);
                return a;
            }
            if (type == CIM_OBJECT)
            {
                string cls = v.ValueKind == JsonValueKind.Object && v.TryGetProperty("__class", out JsonElement ce) ? ce.GetString() : null;
                WmiClass c = ns.Find(cls) ?? throw new InvalidDataException(file + ": embedded object without a known __class: " + v);
                WmiObject o = Object(ns, c, v, file);
                o.Embedded = true;
                return o;
            }
            object raw = v.ValueKind switch
            {
                JsonValueKind.String => v.GetString(),
                JsonValueKind.True => true,
                JsonValueKind.False => false,
                _ => v.GetRawText(),
            };
            try { return Coerce(raw, type); }
            catch (COMException) { throw new InvalidDataException(file + ": " + v.GetRawText() + " is not a " + CimName(type)); }
        }

        internal static WmiObject Object(WmiNamespace ns, WmiClass c, JsonElement o, string file)
        {
            var inst = new WmiObject(c, true);
            foreach (JsonProperty p in o.EnumerateObject())
            {
                if (p.Name == "__class") continue;
                WmiProperty prop = c.Property(p.Name) ?? throw new InvalidDataException(file + ": " + c.Name + " has no property " + p.Name);
                inst.Set(prop.Name, FromJson(ns, prop.CimType, p.Value, file));
            }
            return inst;
        }

        // A value put into a property of the given type; WBEM_E_TYPE_MISMATCH if it does not fit.
        internal static object Coerce(object v, int type)
        {
            if (v == null || v is DBNull) return null;
            if ((type & CIM_FLAG_ARRAY) != 0)
            {
                if (!(v is Array src) || v is string) throw WmiStore.Error(WmiStore.WBEM_E_TYPE_MISMATCH);
                int t = type & ~CIM_FLAG_ARRAY;
                Array a = Array.CreateInstance(Boxed(t), src.Length);
                for (int i = 0; i < src.Length; i++) a.SetValue(Coerce(src.GetValue(i), t), i);
                return a;
            }
            if (v is Array) throw WmiStore.Error(WmiStore.WBEM_E_TYPE_MISMATCH);
            var inv = CultureInfo.InvariantCulture;
            try
            {
                switch (type)
                {
                    case CIM_OBJECT:
                        return v as WmiObject ?? throw WmiStore.Error(WmiStore.WBEM_E_TYPE_MISMATCH);
                    case CIM_BOOLEAN:
                        if (v is string bs) return bool.Parse(bs.Trim());
                        return Convert.ToBoolean(v, inv);
                    case CIM_REAL32: return Convert.ToSingle(v, inv);
                    case CIM_REAL64: return Convert.ToDouble(v, inv);
                    case CIM_CHAR16 when v is string cs && cs.Length == 1: return (short)cs[0];
                    case CIM_UINT64: return Convert.ToUInt64(v is string us ? us.Trim() : v, inv).ToString(inv);
                    case CIM_STRING: case CIM_DATETIME: case CIM_REFERENCE:
                        return v is bool b ? (b ? "TRUE" : "FALSE") : Convert.ToString(v, inv);
                }
                long n = Convert.ToInt64(v is string s ? s.Trim() : v, inv);
                (long lo, long hi) = type switch
                {
                    CIM_SINT8 => (sbyte.MinValue, sbyte.MaxValue), CIM_UINT8 => (0, byte.MaxValue),
                    CIM_SINT16 or CIM_CHAR16 => (short.MinValue, short.MaxValue), CIM_UINT16 => (0, ushort.MaxValue),
                    CIM_SINT32 => (int.MinValue, int.MaxValue), CIM_UINT32 => (0, uint.MaxValue),
                    _ => (long.MinValue, long.MaxValue),
                };
                // A uint32 above int.MaxValue leaves this method as a negative int, the way WMI
                // hands out uint32 as VT_I4. If that negative int is put back, it is refused here
                // as below 0, whereas WMI takes a VT_I4 of any value for a uint32 property. For
                // example, a stored 4294967295 reads as -1, and putting -1 gives
                // WBEM_E_TYPE_MISMATCH.
                if (n < lo || n > hi) throw WmiStore.Error(WmiStore.WBEM_E_TYPE_MISMATCH);
                switch (type)
                {
                    case CIM_SINT64: return n.ToString(inv);
                    case CIM_UINT8: return (byte)n;
                    case CIM_SINT8: case CIM_SINT16: case CIM_CHAR16: return (short)n;
                    default: return unchecked((int)n);
                }
            }
            catch (FormatException) { throw WmiStore.Error(WmiStore.WBEM_E_TYPE_MISMATCH); }
            catch (InvalidCastException) { throw WmiStore.Error(WmiStore.WBEM_E_TYPE_MISMATCH); }
            catch (OverflowException) { throw WmiStore.Error(WmiStore.WBEM_E_TYPE_MISMATCH); }
        }

        // A key value against a literal of an object path: strings without regard to case, others by value.
        internal static bool KeyEquals(object value, int type, string literal)
        {
            if (value == null) return false;
            if (value is string s && (type == CIM_STRING || type == CIM_DATETIME || type == CIM_REFERENCE))
                return string.Equals(s, literal, StringComparison.OrdinalIgnoreCase);
            try { return Equals(Text(Coerce(literal, type)), Text(value)); }
            catch (COMException) { return false; }
        }

        internal static string Text(object v) => v switch
        {
            null => null,
            bool b => b ? "TRUE" : "FALSE",
            IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
            _ => v.ToString(),
        };

        // A value as MOF writes it (GetObjectText and key values of __RELPATH).
        internal static string Mof(object v, int type)
        {
            switch (v)
            {
                case null: return "NULL";
                case WmiObject o: { string t = null; o.GetObjectText(0, ref t); return t.Trim().TrimEnd(';'); }
                case Array a:
                    var parts = new List<string>();
                    foreach (object e in a) parts.Add(Mof(e, type & ~CIM_FLAG_ARRAY));
                    return "{" + string.Join(", ", parts) + "}";
            }
            if (type == CIM_STRING || type == CIM_DATETIME || type == CIM_REFERENCE)
                return "\"" + Text(v).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
            return Text(v);
        }
    }
}
