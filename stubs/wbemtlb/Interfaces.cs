// Stands in for the wbemtlb interop assembly (tlbimp of the WMI type library, wbemcli): the interfaces
// and coclass interfaces the WMI helpers (com.peltevik.api.wbem.JCW) call, with the parameter passing tlbimp gives them.
// Behind them is the in-memory WMI host of this folder (WmiStore).

namespace wbemtlb
{
    /// <summary>
    /// These are plain .NET interfaces without the ComImport, Guid and CoClass attributes that
    /// tlbimp puts on its output. Unlike with the interop assembly, a coclass interface such as
    /// WbemContext cannot be created with new, and only managed classes implement them.
    /// </summary>
    public interface IWbemLocator
    {
        void ConnectServer(string strNetworkResource, string strUser, string strPassword, string strLocale, int lSecurityFlags, string strAuthority, WbemContext pCtx, ref IWbemServices ppNamespace);
    }

    public interface IWbemServices
    {
        void OpenNamespace(string strNamespace, int lFlags, WbemContext pCtx, ref IWbemServices ppWorkingNamespace, ref IWbemCallResult ppResult);
        void CancelAsyncCall(IWbemObjectSink pSink);
        void QueryObjectSink(int lFlags, ref IWbemObjectSink ppResponseHandler);
        void GetObject(string strObjectPath, int lFlags, WbemContext pCtx, ref WbemClassObject ppObject, ref IWbemCallResult ppCallResult);
        void GetObjectAsync(string strObjectPath, int lFlags, WbemContext pCtx, IWbemObjectSink pResponseHandler);
        void PutClass(WbemClassObject pObject, int lFlags, WbemContext pCtx, ref IWbemCallResult ppCallResult);
        void PutClassAsync(WbemClassObject pObject, int lFlags, WbemContext pCtx, IWbemObjectSink pResponseHandler);
        void DeleteClass(string strClass, int lFlags, WbemContext pCtx, ref IWbemCallResult ppCallResult);
        void DeleteClassAsync(string strClass, int lFlags, WbemContext pCtx, IWbemObjectSink pResponseHandler);
        void CreateClassEnum(string strSuperclass, int lFlags, WbemContext pCtx, ref IEnumWbemClassObject ppEnum);
        void CreateClassEnumAsync(string strSuperclass, int lFlags, WbemContext pCtx, IWbemObjectSink pResponseHandler);
        void PutInstance(WbemClassObject pInst, int lFlags, WbemContext pCtx, ref IWbemCallResult ppCallResult);
        void PutInstanceAsync(WbemClassObject pInst, int lFlags, WbemContext pCtx, IWbemObjectSink pResponseHandler);
        void DeleteInstance(string strObjectPath, int lFlags, WbemContext pCtx, ref IWbemCallResult ppCallResult);
        void DeleteInstanceAsync(string strObjectPath, int lFlags, WbemContext pCtx, IWbemObjectSink pResponseHandler);
        void CreateInstanceEnum(string strFilter, int lFlags, WbemContext pCtx, ref IEnumWbemClassObject ppEnum);
        void CreateInstanceEnumAsync(string strFilter, int lFlags, WbemContext pCtx, IWbemObjectSink pResponseHandler);
        void ExecQuery(string strQueryLanguage, string strQuery, int lFlags, WbemContext pCtx, ref IEnumWbemClassObject ppEnum);
        void ExecQueryAsync(string strQueryLanguage, string strQuery, int lFlags, WbemContext pCtx, IWbemObjectSink pResponseHandler);
        void ExecNotificationQuery(string strQueryLanguage, string strQuery, int lFlags, WbemContext pCtx, ref IEnumWbemClassObject ppEnum);
        void ExecNotificationQueryAsync(string strQueryLanguage, string strQuery, int lFlags, WbemContext pCtx, IWbemObjectSink pResponseHandler);
        void ExecMethod(string strObjectPath, string strMethodName, int lFlags, WbemContext pCtx, WbemClassObject pInParams, ref WbemClassObject ppOutParams, ref IWbemCallResult ppCallResult);
        void ExecMethodAsync(string strObjectPath, string strMethodName, int lFlags, WbemContext pCtx, WbemClassObject pInParams, IWbemObjectSink pResponseHandler);
    }

    public interface IEnumWbemClassObject
    {
        void Reset();
        void Next(int lTimeout, uint uCount, ref WbemClassObject apObjects, ref uint puReturned);
        void NextAsync(uint uCount, IWbemObjectSink pSink);
        void Clone(ref IEnumWbemClassObject ppEnum);
        void Skip(int lTimeout, uint nCount);
    }

    public interface IWbemClassObject
    {
        void GetQualifierSet(ref IWbemQualifierSet ppQualSet);
        void Get(string wszName, int lFlags, ref object pVal, ref int pType, ref int plFlavor);
        void Put(string wszName, int lFlags, ref object pVal, int Type);
        void Delete(string wszName);
        void GetNames(string wszQualifierName, int lFlags, ref object pQualifierVal, ref string[] pNames);
        void BeginEnumeration(int lEnumFlags);
        void Next(int lFlags, ref string strName, ref object pVal, ref int pType, ref int plFlavor);
        void EndEnumeration();
        void GetPropertyQualifierSet(string wszProperty, ref IWbemQualifierSet ppQualSet);
        void Clone(ref WbemClassObject ppCopy);
        void GetObjectText(int lFlags, ref string pstrObjectText);
        void SpawnDerivedClass(int lFlags, ref WbemClassObject ppNewClass);
        void SpawnInstance(int lFlags, ref WbemClassObject ppNewInstance);
        void CompareTo(int lFlags, WbemClassObject pCompareTo);
        void GetPropertyOrigin(string wszName, ref string pstrClassName);
        void InheritsFrom(string strAncestor);
        void GetMethod(string wszName, int lFlags, ref WbemClassObject ppInSignature, ref WbemClassObject ppOutSignature);
        void PutMethod(string wszName, int lFlags, WbemClassObject pInSignature, WbemClassObject pOutSignature);
        void DeleteMethod(string wszName);
        void BeginMethodEnumeration(int lEnumFlags);
        void NextMethod(int lFlags, ref string pstrName, ref WbemClassObject ppInSignature, ref WbemClassObject ppOutSignature);
        void EndMethodEnumeration();
        void GetMethodQualifierSet(string wszMethod, ref IWbemQualifierSet ppQualSet);
        void GetMethodOrigin(string wszMethodName, ref string pstrClassName);
    }

    // The coclass interface tlbimp makes for WbemClassObject; class objects and instances are handed out as it.
    public interface WbemClassObject : IWbemClassObject { }

    public interface IWbemObjectAccess : IWbemClassObject
    {
        void GetPropertyHandle(string wszPropertyName, ref int pType, ref int plHandle);
        void WritePropertyValue(int lHandle, int lNumBytes, ref byte aData);
        void ReadPropertyValue(int lHandle, int lBufferSize, ref int plNumBytes, ref byte aData);
        void ReadDWORD(int lHandle, ref uint pdw);
        void WriteDWORD(int lHandle, uint dw);
        void ReadQWORD(int lHandle, ref ulong pqw);
        void WriteQWORD(int lHandle, ulong pw);
        void GetPropertyInfoByHandle(int lHandle, ref string pstrName, ref int pType);
        void Lock(int lFlags);
        void Unlock(int lFlags);
    }

    public interface IWbemQualifierSet
    {
        void Get(string wszName, int lFlags, ref object pVal, ref int plFlavor);
        void Put(string wszName, ref object pVal, int lFlavor);
        void Delete(string wszName);
        void GetNames(int lFlags, ref string[] pNames);
        void BeginEnumeration(int lFlags);
        void Next(int lFlags, ref string pstrName, ref object pVal, ref int plFlavor);
        void EndEnumeration();
    }

    public interface IWbemContext
    {
        void Clone(ref WbemContext ppNewCopy);
        void GetNames(int lFlags, ref string[] pNames);
        void BeginEnumeration(int lFlags);
        void Next(int lFlags, ref string pstrName, ref object pValue);
        void EndEnumeration();
        void SetValue(string wszName, int lFlags, ref object pValue);
        void GetValue(string wszName, int lFlags, ref object pValue);
        void DeleteValue(string wszName, int lFlags);
        void DeleteAll();
    }

    // The coclass interface tlbimp makes for WbemContext.
    public interface WbemContext : IWbemContext { }

    public interface IWbemCallResult
    {
        void GetResultObject(int lTimeout, ref WbemClassObject ppResultObject);
        void GetResultString(int lTimeout, ref string pstrResultString);
        void GetResultServices(int lTimeout, ref IWbemServices ppServices);
        void GetCallStatus(int lTimeout, ref int plStatus);
    }

    public interface IWbemObjectSink
    {
        void Indicate(int lObjectCount, ref WbemClassObject apObjArray);
        void SetStatus(int lFlags, int hResult, string strParam, WbemClassObject pObjParam);
    }

    public interface IWbemStatusCodeText
    {
        void GetErrorCodeText(int hRes, uint LocaleId, int lFlags, out string MessageText);
        void GetFacilityCodeText(int hRes, uint LocaleId, int lFlags, out string MessageText);
    }

    public interface IUnsecuredApartment
    {
        void CreateObjectStub(object pObject, ref object ppStub);
    }
}
