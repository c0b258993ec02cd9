// Stands in for the WMI coclasses of wbemtlb (WbemLocator, WbemStatusCodeText, WbemContext,
// UnsecuredApartment) and the IWbemServices / IEnumWbemClassObject objects WMI hands out, answered
// from the in-memory store (WmiStore). Failures are COMExceptions carrying the WBEM_E_* HRESULT, as
// interop raises them. The code sends no WQL: ExecQuery and the asynchronous, method and class-writing
// calls answer WBEM_E_NOT_SUPPORTED.
using System;
using System.Collections.Generic;

namespace wbemtlb
{
    // Creating it fails (class not registered) when the machine has no WMI, i.e. no data file is set.
    public class WbemLocatorClass : IWbemLocator
    {
        private readonly WmiStore store;

        public WbemLocatorClass() { store = WmiStore.Open(); }

        public virtual void ConnectServer(string strNetworkResource, string strUser, string strPassword, string strLocale, int lSecurityFlags, string strAuthority, WbemContext pCtx, ref IWbemServices ppNamespace)
        {
            if (strNetworkResource == null) throw WmiStore.Error(WmiStore.WBEM_E_INVALID_PARAMETER);
            // User, password, locale, authority, security flags and context are all ignored, so no
            // connection fails on them. WMI logs on with the credentials and sets the connection's
            // locale from them.
            ppNamespace = new WmiServices(store.FindNamespace(strNetworkResource) ?? throw WmiStore.Error(WmiStore.WBEM_E_INVALID_NAMESPACE));
        }
    }

    internal sealed class WmiServices : IWbemServices
    {
        private const int WBEM_FLAG_SHALLOW = 1;
        private readonly WmiNamespace ns;

        internal WmiServices(WmiNamespace ns) { this.ns = ns; }

        public void OpenNamespace(string strNamespace, int lFlags, WbemContext pCtx, ref IWbemServices ppWorkingNamespace, ref IWbemCallResult ppResult)
        {
            WmiNamespace sub = strNamespace == null ? null : ns.Store.FindNamespace(ns.Name + "\\" + strNamespace.Replace('/', '\\'));
            ppWorkingNamespace = new WmiServices(sub ?? throw WmiStore.Error(WmiStore.WBEM_E_INVALID_NAMESPACE));
        }

        public void GetObject(string strObjectPath, int lFlags, WbemContext pCtx, ref WbemClassObject ppObject, ref IWbemCallResult ppCallResult)
        {
            // A null or empty path throws WBEM_E_INVALID_OBJECT_PATH here. WMI instead returns an
            // empty class object that can become a new class. lFlags and ppCallResult are ignored.
            ppObject = ns.Resolve(strObjectPath);
        }

        public void CreateInstanceEnum(string strFilter, int lFlags, WbemContext pCtx, ref IEnumWbemClassObject ppEnum)
        {
            WmiClass c = ns.Find(strFilter) ?? throw WmiStore.Error(WmiStore.WBEM_E_INVALID_CLASS);
            var list = new List<WbemClassObject>();
            foreach (WmiObject o in ns.InstancesOf(c, (lFlags & WBEM_FLAG_SHALLOW) != 0)) list.Add(o.Clone());
            ppEnum = new WmiEnum(list, 0);
        }

        public void PutInstance(WbemClassObject pInst, int lFlags, WbemContext pCtx, ref IWbemCallResult ppCallResult)
        {
            ns.Put(pInst as WmiObject ?? throw WmiStore.Error(WmiStore.WBEM_E_INVALID_PARAMETER), lFlags);
        }

        public void CancelAsyncCall(IWbemObjectSink pSink) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void QueryObjectSink(int lFlags, ref IWbemObjectSink ppResponseHandler) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void GetObjectAsync(string strObjectPath, int lFlags, WbemContext pCtx, IWbemObjectSink pResponseHandler) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void PutClass(WbemClassObject pObject, int lFlags, WbemContext pCtx, ref IWbemCallResult ppCallResult) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void PutClassAsync(WbemClassObject pObject, int lFlags, WbemContext pCtx, IWbemObjectSink pResponseHandler) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void DeleteClass(string strClass, int lFlags, WbemContext pCtx, ref IWbemCallResult ppCallResult) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void DeleteClassAsync(string strClass, int lFlags, WbemContext pCtx, IWbemObjectSink pResponseHandler) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        /// <summary>
        /// Class enumeration fails in this stub. WMI returns the subclasses of strSuperclass, or
        /// all classes when it is null.
        /// </summary>
        public void CreateClassEnum(string strSuperclass, int lFlags, WbemContext pCtx, ref IEnumWbemClassObject ppEnum) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void CreateClassEnumAsync(string strSuperclass, int lFlags, WbemContext pCtx, IWbemObjectSink pResponseHandler) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void PutInstanceAsync(WbemClassObject pInst, int lFlags, WbemContext pCtx, IWbemObjectSink pResponseHandler) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        /// <summary>
        /// Deleting an instance fails here. WMI removes the instance the path names.
        /// </summary>
        public void DeleteInstance(string strObjectPath, int lFlags, WbemContext pCtx, ref IWbemCallResult ppCallResult) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void DeleteInstanceAsync(string strObjectPath, int lFlags, WbemContext pCtx, IWbemObjectSink pResponseHandler) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void CreateInstanceEnumAsync(string strFilter, int lFlags, WbemContext pCtx, IWbemObjectSink pResponseHandler) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void ExecQuery(string strQueryLanguage, string strQuery, int lFlags, WbemContext pCtx, ref IEnumWbemClassObject ppEnum) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void ExecQueryAsync(string strQueryLanguage, string strQuery, int lFlags, WbemContext pCtx, IWbemObjectSink pResponseHandler) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void ExecNotificationQuery(string strQueryLanguage, string strQuery, int lFlags, WbemContext pCtx, ref IEnumWbemClassObject ppEnum) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void ExecNotificationQueryAsync(string strQueryLanguage, string strQuery, int lFlags, WbemContext pCtx, IWbemObjectSink pResponseHandler) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void ExecMethod(string strObjectPath, string strMethodName, int lFlags, WbemContext pCtx, WbemClassObject pInParams, ref WbemClassObject ppOutParams, ref IWbemCallResult ppCallResult) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
        public void ExecMethodAsync(string strObjectPath, string strMethodName, int lFlags, WbemContext pCtx, WbemClassObject pInParams, IWbemObjectSink pResponseHandler) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
    }

    // One object per Next whatever uCount asks (the interop signature carries one back); at the end
    // none and puReturned 0 (WBEM_S_FALSE, a success).
    internal sealed class WmiEnum : IEnumWbemClassObject
    {
        private readonly List<WbemClassObject> objects;
        private int at;

        internal WmiEnum(List<WbemClassObject> objects, int at) { this.objects = objects; this.at = at; }

        public void Reset() { at = 0; }

        public void Next(int lTimeout, uint uCount, ref WbemClassObject apObjects, ref uint puReturned)
        {
            if (uCount == 0 || at >= objects.Count) { apObjects = null; puReturned = 0; return; }
            apObjects = objects[at++];
            puReturned = 1;
        }

        public void Clone(ref IEnumWbemClassObject ppEnum) { ppEnum = new WmiEnum(objects, at); }
        public void Skip(int lTimeout, uint nCount) { at = (int)Math.Min(objects.Count, at + (long)nCount); }
        public void NextAsync(uint uCount, IWbemObjectSink pSink) => throw WmiStore.Error(WmiStore.WBEM_E_NOT_SUPPORTED);
    }

    // Installed with WMI: creating it fails like the locator when no data file is set.
    public class WbemStatusCodeTextClass : IWbemStatusCodeText
    {
        public WbemStatusCodeTextClass() { WmiStore.Open(); }

        public virtual void GetErrorCodeText(int hRes, uint LocaleId, int lFlags, out string MessageText)
        {
            // LocaleId and lFlags are ignored, and only the codes in WmiStore.Texts have their own
            // text. WMI looks the code up in its message tables for the given locale.
            MessageText = WmiStore.Texts.TryGetValue(hRes, out string t) ? t : "Unknown error 0x" + hRes.ToString("X8") + " ";
        }

        public virtual void GetFacilityCodeText(int hRes, uint LocaleId, int lFlags, out string MessageText)
        {
            MessageText = ((hRes >> 16) & 0x1fff) switch { 0 => "Null", 1 => "RPC", 2 => "Dispatch", 4 => "WMI", 7 => "Win32", _ => "Unknown" };
        }
    }

    // Named values handed along with a call; the store reads none.
    public class WbemContextClass : WbemContext
    {
        private readonly List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();
        private int enumAt = -1;

        private int IndexOf(string name) => values.FindIndex(kv => string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase));

        public virtual void Clone(ref WbemContext ppNewCopy) { var c = new WbemContextClass(); c.values.AddRange(values); ppNewCopy = c; }
        public virtual void GetNames(int lFlags, ref string[] pNames) { pNames = values.ConvertAll(kv => kv.Key).ToArray(); }
        public virtual void BeginEnumeration(int lFlags) { enumAt = 0; }

        public virtual void Next(int lFlags, ref string pstrName, ref object pValue)
        {
            if (enumAt < 0) throw WmiStore.Error(WmiStore.WBEM_E_INVALID_OPERATION);
            if (enumAt >= values.Count) { pstrName = null; pValue = null; return; }
            pstrName = values[enumAt].Key;
            pValue = values[enumAt++].Value;
        }

        public virtual void EndEnumeration() { enumAt = -1; }

        public virtual void SetValue(string wszName, int lFlags, ref object pValue)
        {
            int i = IndexOf(wszName);
            if (i >= 0) values[i] = new KeyValuePair<string, object>(values[i].Key, pValue); else values.Add(new KeyValuePair<string, object>(wszName, pValue));
        }

        public virtual void GetValue(string wszName, int lFlags, ref object pValue)
        {
            int i = IndexOf(wszName);
            pValue = i >= 0 ? values[i].Value : throw WmiStore.Error(WmiStore.WBEM_E_NOT_FOUND);
        }

        public virtual void DeleteValue(string wszName, int lFlags) { int i = IndexOf(wszName); if (i >= 0) values.RemoveAt(i); }
        public virtual void DeleteAll() { values.Clear(); }
    }

    // Sinks are called in this process: the stub is the object itself.
    public class UnsecuredApartmentClass : IUnsecuredApartment
    {
        public virtual void CreateObjectStub(object pObject, ref object ppStub) { ppStub = pObject; }
    }
}
