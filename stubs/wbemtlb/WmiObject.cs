// Stands in for WMI's class objects and instances (the WbemClassObject coclass of wbemtlb): a class of
// the in-memory store (WmiStore) with a copy of the property values. Every object handed out is a copy,
// so a Put changes the store only through IWbemServices.PutInstance.
using System;
using System.Collections.Generic;
using System.Text;

namespace wbemtlb
{
    internal sealed class WmiObject : WbemClassObject
    {
        internal const int WBEM_FLAG_KEYS_ONLY = 0x4, WBEM_FLAG_LOCAL_ONLY = 0x10, WBEM_FLAG_PROPAGATED_ONLY = 0x20,
            WBEM_FLAG_SYSTEM_ONLY = 0x30, WBEM_MASK_CONDITION_ORIGIN = 0x70,
            WBEM_FLAVOR_ORIGIN_PROPAGATED = 0x20, WBEM_FLAVOR_ORIGIN_SYSTEM = 0x40;

        private static readonly string[] systemNames = { "__GENUS", "__CLASS", "__SUPERCLASS", "__DYNASTY", "__RELPATH", "__PROPERTY_COUNT", "__DERIVATION", "__SERVER", "__NAMESPACE", "__PATH" };

        internal readonly WmiClass Class;
        internal readonly bool IsInstance;
        internal bool Embedded;   // a property value, not an object of the repository: it has no path
        private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private List<string> enumNames;
        private int enumAt;

        internal WmiObject(WmiClass c, bool instance) { Class = c; IsInstance = instance; }

        internal object Value(string name) => values.TryGetValue(name, out object v) ? v : null;
        internal void Set(string name, object v) { values[name] = v; }

        internal WmiObject Clone()
        {
            var o = new WmiObject(Class, IsInstance) { Embedded = Embedded };
            foreach (var kv in values) o.values[kv.Key] = kv.Value is WmiObject e ? e.Clone() : kv.Value is Array a ? a.Clone() : kv.Value;
            return o;
        }

        private static bool IsSystem(string name) => Array.FindIndex(systemNames, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)) >= 0;

        private string RelPath
        {
            get
            {
                if (!IsInstance) return Class.Name;
                List<string> keys = Class.Keys;
                if (keys.Count == 0) return Class.Name + "=@";
                var parts = new List<string>();
                foreach (string k in keys) { WmiProperty p = Class.Property(k); parts.Add(p.Name + "=" + WmiValue.Mof(Value(k), p.CimType)); }
                return Class.Name + "." + string.Join(",", parts);
            }
        }

        // A system property: (value, CIM type).
        private (object, int) SystemValue(string name)
        {
            List<string> derivation = Class.Derivation;
            switch (name.ToUpperInvariant())
            {
                case "__GENUS": return (IsInstance ? 2 : 1, WmiValue.CIM_SINT32);
                case "__CLASS": return (Class.Name, WmiValue.CIM_STRING);
                case "__SUPERCLASS": return (Class.Superclass?.Name, WmiValue.CIM_STRING);
                case "__DYNASTY": return (derivation.Count > 0 ? derivation[derivation.Count - 1] : Class.Name, WmiValue.CIM_STRING);
                case "__RELPATH": return (Embedded ? null : RelPath, WmiValue.CIM_STRING);
                case "__PROPERTY_COUNT": return (Class.Properties.Count, WmiValue.CIM_SINT32);
                case "__DERIVATION": return (derivation.ToArray(), WmiValue.CIM_STRING | WmiValue.CIM_FLAG_ARRAY);
                case "__SERVER": return (Embedded ? null : Class.Namespace.Store.Server, WmiValue.CIM_STRING);
                case "__NAMESPACE": return (Embedded ? null : Class.Namespace.Name, WmiValue.CIM_STRING);
                default: return (Embedded ? null : "\\\\" + Class.Namespace.Store.Server + "\\" + Class.Namespace.Name + ":" + RelPath, WmiValue.CIM_STRING);
            }
        }

        private List<string> Names(int lFlags)
        {
            var names = new List<string>();
            int origin = lFlags & WBEM_MASK_CONDITION_ORIGIN;
            if (origin == 0 || origin == WBEM_FLAG_SYSTEM_ONLY) names.AddRange(systemNames);
            if (origin == WBEM_FLAG_SYSTEM_ONLY) return names;
            List<string> keys = Class.Keys;
            foreach (WmiProperty p in Class.Properties)
            {
                if ((lFlags & WBEM_FLAG_KEYS_ONLY) != 0 && !keys.Exists(k => string.Equals(k, p.Name, StringComparison.OrdinalIgnoreCase))) continue;
                bool local = p.Origin == Class.Name;
                if (origin == WBEM_FLAG_LOCAL_ONLY && !local || origin == WBEM_FLAG_PROPAGATED_ONLY && local) continue;
                names.Add(p.Name);
            }
            return names;
        }

        // A null value comes as VT_NULL, which interop boxes as DBNull.
        private static object Out(object v) => v == null ? DBNull.Value : v is Array a ? a.Clone() : v;

        public void Get(string wszName, int lFlags, ref object pVal, ref int pType, ref int plFlavor)
        {
            if (wszName == null) throw WmiStore.Error(WmiStore.WBEM_E_INVALID_PARAMETER);
            if (IsSystem(wszName))
            {
                (object v, int t) = SystemValue(wszName);
                pVal = Out(v); pType = t; plFlavor = WBEM_FLAVOR_ORIGIN_SYSTEM;
                return;
            }
            WmiProperty p = Class.Property(wszName) ?? throw WmiStore.Error(WmiStore.WBEM_E_NOT_FOUND);
            pVal = Out(Value(p.Name));
            pType = p.CimType;
            plFlavor = p.Origin == Class.Name ? 0 : WBEM_FLAVOR_ORIGIN_PROPAGATED;
        }

        public void Put(string wszName, int lFlags, ref object pVal, int Type)
        {
            if (wszName == null) throw WmiStore.Error(WmiStore.WBEM_E_INVALID_PARAMETER);
            if (IsSystem(wszName)) throw WmiStore.Error(WmiStore.WBEM_E_READ_ONLY);
            // An unknown name throws WBEM_E_NOT_FOUND even on a class object, and Type is ignored.
            // WMI adds a new property of that Type when Put is called on a class definition.
            WmiProperty p = Class.Property(wszName) ?? throw WmiStore.Error(WmiStore.WBEM_E_NOT_FOUND);
            values[p.Name] = WmiValue.Coerce(pVal, p.CimType);
        }

        public void GetNames(string wszQualifierName, int lFlags, ref object pQualifierVal, ref string[] pNames)
        {
            // wszQualifierName and pQualifierVal are ignored, so a call asking for names by
            // qualifier gives the same list as one without. WMI returns only the properties that
            // carry the qualifier or value.
            pNames = Names(lFlags).ToArray();
        }

        public void BeginEnumeration(int lEnumFlags) { enumNames = Names(lEnumFlags); enumAt = 0; }

        // At the end: WBEM_S_NO_MORE_DATA, a success, so no exception and no name.
        public void Next(int lFlags, ref string strName, ref object pVal, ref int pType, ref int plFlavor)
        {
            if (enumNames == null) throw WmiStore.Error(WmiStore.WBEM_E_INVALID_OPERATION);
            if (enumAt >= enumNames.Count) { strName = null; pVal = null; return; }
            strName = enumNames[enumAt++];
            Get(strName, 0, ref pVal, ref pType, ref plFlavor);
        }

        public void EndEnumeration() { enumNames = null; }

        public void Clone(ref WbemClassObject ppCopy) { ppCopy = Clone(); }

        public void SpawnInstance(int lFlags, ref WbemClassObject ppNewInstance)
        {
            if (IsInstance) throw WmiStore.Error(WmiStore.WBEM_E_INVALID_OPERATION);
            ppNewInstance = new WmiObject(Class, true);
        }

        public void GetPropertyOrigin(string wszName, ref string pstrClassName)
        {
            if (wszName != null && IsSystem(wszName)) { pstrClassName = "___SYSTEM"; return; }
            pstrClassName = (Class.Property(wszName) ?? throw WmiStore.Error(WmiStore.WBEM_E_NOT_FOUND)).Origin;
        }

        // MOF text, as WMI writes it.
        public void GetObjectText(int lFlags, ref string pstrObjectText)
        {
            // No qualifier but key and no method is written, and lFlags is ignored. The MOF that
            // WMI writes for an object includes its qualifiers and methods.
            var sb = new StringBuilder("\n");
            List<string> keys = Class.Keys;
            if (IsInstance) sb.Append("instance of ").Append(Class.Name).Append("\n{\n");
            else sb.Append("class ").Append(Class.Name).Append(Class.Superclass != null ? " : " + Class.Superclass.Name : "").Append("\n{\n");
            foreach (WmiProperty p in IsInstance ? Class.Properties : Class.Own)
            {
                if (IsInstance)
                {
                    object v = Value(p.Name);
                    if (v != null) sb.Append('\t').Append(p.Name).Append(" = ").Append(WmiValue.Mof(v, p.CimType)).Append(";\n");
                }
                else
                {
                    bool key = keys.Exists(k => string.Equals(k, p.Name, StringComparison.OrdinalIgnoreCase));
                    string t = WmiValue.CimName(p.CimType);
                    bool array = t.EndsWith("[]");
                    sb.Append('\t').Append(key ? "[key] " : "").Append(array ? t.Substring(0, t.Length - 2) : t).Append(' ').Append(p.Name).Append(array ? "[]" : "").Append(";\n");
                }
            }
            pstrObjectText = sb.Append("};\n").ToString();
        }

        /// <summary>
        /// Every qualifier set fails with WBEM_E_NOT_SUPPORTED in this stub, for the object, its
        /// properties and its methods alike. WMI returns the set.
        /// </summary>
        public void GetQualifierSet(ref IWbemQualifierSet ppQualSet) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        /// <summary>
        /// Delete fails here. WMI removes the property from a class definition, or resets an
        /// instance's value to the class default.
        /// </summary>
        public void Delete(string wszName) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void GetPropertyQualifierSet(string wszProperty, ref IWbemQualifierSet ppQualSet) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void SpawnDerivedClass(int lFlags, ref WbemClassObject ppNewClass) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void CompareTo(int lFlags, WbemClassObject pCompareTo) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        /// <summary>
        /// Ancestry cannot be tested this way in this stub, unlike WMI, which answers S_OK or
        /// WBEM_S_FALSE. Get of __DERIVATION gives the list of superclasses instead.
        /// </summary>
        public void InheritsFrom(string strAncestor) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void GetMethod(string wszName, int lFlags, ref WbemClassObject ppInSignature, ref WbemClassObject ppOutSignature) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void PutMethod(string wszName, int lFlags, WbemClassObject pInSignature, WbemClassObject pOutSignature) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void DeleteMethod(string wszName) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void BeginMethodEnumeration(int lEnumFlags) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void NextMethod(int lFlags, ref string pstrName, ref WbemClassObject ppInSignature, ref WbemClassObject ppOutSignature) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void EndMethodEnumeration() => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void GetMethodQualifierSet(string wszMethod, ref IWbemQualifierSet ppQualSet) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void GetMethodOrigin(string wszMethodName, ref string pstrClassName) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
    }
}
