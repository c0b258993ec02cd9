/*
 * Adapts calls between the COM interop interfaces in wbemtlb and the same-named interfaces in this
 * namespace, whose out parameters are one-element arrays. The _Helper classes implement the local
 * interface by forwarding to a held wbemtlb object, and they turn any failure into a Java-side
 * exception through COMMarshaller.getJavaException. The _NCW_Helper classes go the other way.
 * Their static methods take a local interface object, fill ref parameters from its array outputs,
 * and convert failures with COMMarshaller.getCOMException. AttemptQI caches a helper on its class
 * wrapper, so repeated lookups through the same wrapper share one helper instance.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace com.peltevik.api.wbem.JCW {
/// <summary>
/// Static bridge for IEnumWbemClassObject calls made with wbemtlb-style ref parameters. Each method
/// follows the same pattern: scratch arrays, a deferred success-code exception and a rethrow in
/// finally.
/// </summary>
[ComVisible(false)]
[EditorBrowsable(EditorBrowsableState.Never)]
public class __IEnumWbemClassObject_NCW_Helper {
  [EditorBrowsable(EditorBrowsableState.Never)]
  public __IEnumWbemClassObject_NCW_Helper() {}
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static void Clone(IEnumWbemClassObject _java_obj, ref wbemtlb.IEnumWbemClassObject ppEnum) {
    // Holds a ComSuccessException with a nonzero HRESULT so that it is rethrown only after the
    // outputs have been written.
    System.Exception exception = null;
    try {
      // The local interface returns its output through element 0 of an array, so a one-slot array
      // stands in for the ref parameter.
      IEnumWbemClassObject[] _tempVar1 = new IEnumWbemClassObject[1];
      _tempVar1[0] = null;
      try {
        _java_obj.Clone(_tempVar1);
      }
      catch (com.ms.com.ComSuccessException ce) {
        // A zero HRESULT (S_OK) is dropped silently. Any other success code, such as S_FALSE, is
        // kept and surfaces from the finally block.
        if (((com.ms.com.ComException)ce).getHResult() != 0) exception = ce;
      }
      // ppEnum is a ref parameter, so this value stays visible to the caller even when the finally
      // block then throws.
      ppEnum = __IEnumWbemClassObject_Helper.getCOMInterface(_tempVar1[0]);
    }
    catch (System.Exception e) {
      // Any other failure, including one from the conversion above, is turned into a COM-side
      // exception for the caller.
      throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
    }
    finally {
      // Because this runs in finally, the success-code exception is raised after normal
      // completion. If the catch above is already throwing, this throw replaces that exception.
      if (exception != null) throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(exception);
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static void Next(IEnumWbemClassObject _java_obj, int lTimeout, uint uCount, ref wbemtlb.WbemClassObject apObjects, ref uint puReturned) {
    System.Exception exception = null;
    try {
      // The uint-to-int cast is unchecked by default, so counts above int.MaxValue wrap:
      // 4294967295 becomes -1 before reaching the local interface.
      int _temp_uCount = (int)uCount;
      // Only slot 0 is read back, so apObjects receives at most one object whatever uCount asks
      // for.
      IWbemClassObject[] _tempVar2 = new IWbemClassObject[1];
      _tempVar2[0] = null;
      int[] _tempVar3 = new int[1];
      _tempVar3[0] = 0;
      try {
        _java_obj.Next(lTimeout, _temp_uCount, _tempVar2, _tempVar3);
      }
      catch (com.ms.com.ComSuccessException ce) {
        if (((com.ms.com.ComException)ce).getHResult() != 0) exception = ce;
      }
      // The wbemtlb interface from __IWbemClassObject_Helper is cast to the WbemClassObject type
      // that the ref parameter expects.
      apObjects = (wbemtlb.WbemClassObject)__IWbemClassObject_Helper.getCOMInterface(_tempVar2[0]);
      try {
        // Takes the count the local call wrote into _tempVar3 and converts it back to uint. A
        // negative int wraps: -1 becomes 4294967295.
        puReturned = (uint)_tempVar3[0];
      }
      catch(System.NullReferenceException) {}
    }
    catch (System.Exception e) {
      throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
    }
    finally {
      if (exception != null) throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(exception);
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static void NextAsync(IEnumWbemClassObject _java_obj, uint uCount, wbemtlb.IWbemObjectSink pSink) {
    System.Exception exception = null;
    try {
      int _temp_uCount = (int)uCount;
      // The COM sink is wrapped as a local IWbemObjectSink so that the local NextAsync can deliver
      // its results through it.
      IWbemObjectSink _temp_pSink = __IWbemObjectSink_Helper.getJavaCOMInterfaceWrapper(pSink);
      try {
        _java_obj.NextAsync(_temp_uCount, _temp_pSink);
      }
      catch (com.ms.com.ComSuccessException ce) {
        if (((com.ms.com.ComException)ce).getHResult() != 0) exception = ce;
      }
    }
    catch (System.Exception e) {
      throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
    }
    finally {
      if (exception != null) throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(exception);
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static void Reset(IEnumWbemClassObject _java_obj) {
    System.Exception exception = null;
    try {
      try {
        // Reset has no outputs, so only the HRESULT handling applies.
        _java_obj.Reset();
      }
      catch (com.ms.com.ComSuccessException ce) {
        if (((com.ms.com.ComException)ce).getHResult() != 0) exception = ce;
      }
    }
    catch (System.Exception e) {
      throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
    }
    finally {
      if (exception != null) throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(exception);
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static void Skip(IEnumWbemClassObject _java_obj, int lTimeout, uint nCount) {
    System.Exception exception = null;
    try {
      // Uses the same unchecked uint-to-int narrowing as Next, so values above int.MaxValue arrive
      // negative.
      int _temp_nCount = (int)nCount;
      try {
        _java_obj.Skip(lTimeout, _temp_nCount);
      }
      catch (com.ms.com.ComSuccessException ce) {
        if (((com.ms.com.ComException)ce).getHResult() != 0) exception = ce;
      }
    }
    catch (System.Exception e) {
      throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
    }
    finally {
      if (exception != null) throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(exception);
    }
  }
  
}
/// <summary>
/// Implements the local IUnsecuredApartment by forwarding to a wbemtlb.IUnsecuredApartment. It also
/// offers the static lookup and conversion routines that other helpers use for this interface.
/// </summary>
[ComVisible(false)]
[EditorBrowsable(EditorBrowsableState.Never)]
public class __IUnsecuredApartment_Helper : IUnsecuredApartment, com.ms.vjsharp.com.IJavaCOMInterfaceWrapper {
  /// <summary>
  /// The COM-side object that every instance method forwards to.
  /// </summary>
  private wbemtlb.IUnsecuredApartment __obj;
  /// <summary>
  /// The class wrapper this helper belongs to. It stays null until AttemptQI supplies one or
  /// getJCCW creates one.
  /// </summary>
  private com.ms.vjsharp.com.IJavaCOMClassWrapper __jccw_obj;
  [EditorBrowsable(EditorBrowsableState.Never)]
  private __IUnsecuredApartment_Helper(wbemtlb.IUnsecuredApartment obj, com.ms.vjsharp.com.IJavaCOMClassWrapper jccw) {
    __obj = obj;
    __jccw_obj = jccw;
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  private __IUnsecuredApartment_Helper(wbemtlb.IUnsecuredApartment obj) {
    __obj = obj;
    __jccw_obj = null;
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static IUnsecuredApartment AttemptQI(object obj) {
    com.ms.vjsharp.com.IJavaCOMClassWrapper jccw = null;
    if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) jccw = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW();
    else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper) jccw = (com.ms.vjsharp.com.IJavaCOMClassWrapper)obj;
    else return (IUnsecuredApartment)obj;
    // The cast below throws if the underlying COM object does not support
    // wbemtlb.IUnsecuredApartment.
    object temp_obj = jccw.getCOMObject();
    wbemtlb.IUnsecuredApartment new_obj = (wbemtlb.IUnsecuredApartment)temp_obj;
    // The helper's full class name serves as the cache key on the wrapper.
    __IUnsecuredApartment_Helper new_jcw = (__IUnsecuredApartment_Helper)jccw.getInterfaceWrapper("com.peltevik.api.wbem.JCW.__IUnsecuredApartment_Helper");
    if (new_jcw == null) {
      new_jcw = new __IUnsecuredApartment_Helper(new_obj, jccw);
      jccw.setInterfaceWrapper("com.peltevik.api.wbem.JCW.__IUnsecuredApartment_Helper", new_jcw);
    }
    return new_jcw;
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public virtual void CreateObjectStub(com.ms.com.IUnknown pObject, com.ms.com.IUnknown[] ppStub) {
    try {
      object _temp_pObject = com.ms.vjsharp.com.COMMarshaller.toSystemObject(pObject);
      object _temp_ppStub = null;
      __obj.CreateObjectStub(_temp_pObject, ref _temp_ppStub);
      if (ppStub != null) ppStub[(0)] = com.ms.vjsharp.com.COMMarshaller.toJavaIUnknown(_temp_ppStub);
    }
    catch (System.Exception e) {
      // Failures are rethrown as Java-side exceptions, the reverse of the conversion the
      // _NCW_Helper classes use.
      throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static bool IsInstanceOf(object obj) {
    com.ms.vjsharp.com.IJavaCOMClassWrapper jccw = null;
    if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) jccw = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW();
    else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper) jccw = (com.ms.vjsharp.com.IJavaCOMClassWrapper)obj;
    else return (obj is IUnsecuredApartment);
    object COM_obj = jccw.getCOMObject();
    return (COM_obj is wbemtlb.IUnsecuredApartment);
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static wbemtlb.IUnsecuredApartment getCOMInterface(object obj) {
    if (obj == null) return null;
    object _temp = null;
    if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) _temp = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW().getCOMObject();
    else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper) _temp = ((com.ms.vjsharp.com.IJavaCOMClassWrapper)obj).getCOMObject();
    else if (obj is com.ms.vjsharp.com.ICOMAccessable) _temp = ((com.ms.vjsharp.com.ICOMAccessable)obj).getNETCallableWrapper();
    else throw new com.ms.com.ComError("Invalid COM Object");
    return (wbemtlb.IUnsecuredApartment)_temp;
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static wbemtlb.IUnsecuredApartment[] getCOMInterfaceArray(object[] objArray) {
    if (objArray == null) return null;
    wbemtlb.IUnsecuredApartment[] sysArray = new wbemtlb.IUnsecuredApartment[objArray.Length];
    for (int i = 0; i < sysArray.Length; i++) sysArray[i] = getCOMInterface(objArray[i]);
    return sysArray;
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public virtual com.ms.vjsharp.com.IJavaCOMClassWrapper getJCCW() {
    if (__jccw_obj == null) __jccw_obj = new com.ms.com.CUnknown(__obj);
    return __jccw_obj;
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static IUnsecuredApartment getJavaCOMInterfaceWrapper(wbemtlb.IUnsecuredApartment obj) {
    if (obj == null) return null;
    else if (obj is com.ms.vjsharp.com.INETCallableWrapper) {
      object inner_obj = ((com.ms.vjsharp.com.INETCallableWrapper)obj).getWrappedObject();
      if (inner_obj is IUnsecuredApartment) return (IUnsecuredApartment)inner_obj;
      else return new __IUnsecuredApartment_Helper(obj);
    }
    else return new __IUnsecuredApartment_Helper(obj);
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static IUnsecuredApartment getJavaCOMInterfaceWrapper(object obj) {
    return getJavaCOMInterfaceWrapper((wbemtlb.IUnsecuredApartment)obj);
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static void getJavaCOMInterfaceWrapperArray(wbemtlb.IUnsecuredApartment[] sysObjArray, IUnsecuredApartment[] javaArray) {
    if (sysObjArray == null || javaArray == null) return ;
    int javaArrayLength = javaArray.Length;
    int sysObjArrayLength = sysObjArray.Length;
    // Copies only the shorter length. With 3 COM objects and a local array of 5, slots 0 to 2 are
    // filled and slots 3 and 4 keep their contents.
    int arrayLength = javaArrayLength >= sysObjArrayLength ? sysObjArrayLength : javaArrayLength;
    for (int i = 0; i < arrayLength; i++) javaArray[i] = getJavaCOMInterfaceWrapper(sysObjArray[i]);
  }
  
}
/// <summary>
/// Bridges COM-style CreateObjectStub calls to a local IUnsecuredApartment, using the same deferred
/// success-code pattern as __IEnumWbemClassObject_NCW_Helper.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[ComVisible(false)]
public class __IUnsecuredApartment_NCW_Helper {
  [EditorBrowsable(EditorBrowsableState.Never)]
  public __IUnsecuredApartment_NCW_Helper() {}
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static void CreateObjectStub(IUnsecuredApartment _java_obj, System.Object pObject, ref System.Object ppStub) {
    System.Exception exception = null;
    try {
      // pObject becomes a Java IUnknown before the local call, and the stub in slot 0 is turned
      // back into a system object afterwards.
      com.ms.com.IUnknown _temp_pObject = com.ms.vjsharp.com.COMMarshaller.toJavaIUnknown(pObject);
      com.ms.com.IUnknown[] _tempVar4 = new com.ms.com.IUnknown[1];
      _tempVar4[0] = null;
      try {
        _java_obj.CreateObjectStub(_temp_pObject, _tempVar4);
      }
      catch (com.ms.com.ComSuccessException ce) {
        if (((com.ms.com.ComException)ce).getHResult() != 0) exception = ce;
      }
      // The stub is assigned before finally runs, so the caller sees it even when a nonzero
      // success code is then thrown.
      ppStub = (System.Object)com.ms.vjsharp.com.COMMarshaller.toSystemObject(_tempVar4[0]);
    }
    catch (System.Exception e) {
      throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
    }
    finally {
      if (exception != null) throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(exception);
    }
  }
  
}
/// <summary>
/// Has the same structure as __IUnsecuredApartment_Helper, here for IWbemCallResult. Each Get
/// method passes lTimeout unchanged to the COM object.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[ComVisible(false)]
public class __IWbemCallResult_Helper : IWbemCallResult, com.ms.vjsharp.com.IJavaCOMInterfaceWrapper {
  private wbemtlb.IWbemCallResult __obj;
  private com.ms.vjsharp.com.IJavaCOMClassWrapper __jccw_obj;
  [EditorBrowsable(EditorBrowsableState.Never)]
  private __IWbemCallResult_Helper(wbemtlb.IWbemCallResult obj, com.ms.vjsharp.com.IJavaCOMClassWrapper jccw) {
    __obj = obj;
    __jccw_obj = jccw;
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  private __IWbemCallResult_Helper(wbemtlb.IWbemCallResult obj) {
    __obj = obj;
    __jccw_obj = null;
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static IWbemCallResult AttemptQI(object obj) {
    com.ms.vjsharp.com.IJavaCOMClassWrapper jccw = null;
    if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) jccw = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW();
    else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper) jccw = (com.ms.vjsharp.com.IJavaCOMClassWrapper)obj;
    else return (IWbemCallResult)obj;
    object temp_obj = jccw.getCOMObject();
    wbemtlb.IWbemCallResult new_obj = (wbemtlb.IWbemCallResult)temp_obj;
    // Cache key for this helper on the class wrapper, as in
    // __IUnsecuredApartment_Helper.AttemptQI.
    __IWbemCallResult_Helper new_jcw = (__IWbemCallResult_Helper)jccw.getInterfaceWrapper("com.peltevik.api.wbem.JCW.__IWbemCallResult_Helper");
    if (new_jcw == null) {
      new_jcw = new __IWbemCallResult_Helper(new_obj, jccw);
      jccw.setInterfaceWrapper("com.peltevik.api.wbem.JCW.__IWbemCallResult_Helper", new_jcw);
    }
    return new_jcw;
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public virtual void GetCallStatus(int lTimeout, int[] plStatus) {
    try {
      int[] _temp_plStatus;
      // With no caller array, the status goes into a throwaway one-slot array, so the COM call
      // still runs and the status is dropped. A caller array of length 0 makes the element access
      // throw, and that error is converted like any other failure.
      if (plStatus == null) _temp_plStatus = new int[1];
      else _temp_plStatus = plStatus;
      __obj.GetCallStatus(lTimeout, ref _temp_plStatus[0]);
    }
    catch (System.Exception e) {
      throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public virtual void GetResultObject(int lTimeout, IWbemClassObject[] ppResultObject) {
    try {
      wbemtlb.WbemClassObject _temp_ppResultObject = null;
      __obj.GetResultObject(lTimeout, ref _temp_ppResultObject);
      // The returned class object is cast to wbemtlb.IWbemClassObject before wrapping. A null
      // ppResultObject drops the result.
      if (ppResultObject != null) ppResultObject[(0)] = __IWbemClassObject_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemClassObject)_temp_ppResultObject);
    }
    catch (System.Exception e) {
      throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public virtual void GetResultServices(int lTimeout, IWbemServices[] ppServices) {
    try {
      wbemtlb.IWbemServices _temp_ppServices = null;
      __obj.GetResultServices(lTimeout, ref _temp_ppServices);
      // Wrapped through __IWbemServices_Helper so that the caller gets the local IWbemServices
      // type.
      if (ppServices != null) ppServices[(0)] = __IWbemServices_Helper.getJavaCOMInterfaceWrapper(_temp_ppServices);
    }
    catch (System.Exception e) {
      throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public virtual void GetResultString(int lTimeout, string[] pstrResultString) {
    try {
      System.String _temp_pstrResultString = null;
      __obj.GetResultString(lTimeout, ref _temp_pstrResultString);
      // The COM string is converted with toJavaString before it is stored in slot 0.
      if (pstrResultString != null) pstrResultString[(0)] = com.ms.vjsharp.com.COMMarshaller.toJavaString(_temp_pstrResultString);
    }
    catch (System.Exception e) {
      throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static bool IsInstanceOf(object obj) {
    com.ms.vjsharp.com.IJavaCOMClassWrapper jccw = null;
    if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) jccw = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW();
    else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper) jccw = (com.ms.vjsharp.com.IJavaCOMClassWrapper)obj;
    else return (obj is IWbemCallResult);
    object COM_obj = jccw.getCOMObject();
    // The result depends on the COM object the wrapper holds, not on the wrapper's own type.
    return (COM_obj is wbemtlb.IWbemCallResult);
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static wbemtlb.IWbemCallResult getCOMInterface(object obj) {
    if (obj == null) return null;
    object _temp = null;
    if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) _temp = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW().getCOMObject();
    else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper) _temp = ((com.ms.vjsharp.com.IJavaCOMClassWrapper)obj).getCOMObject();
    else if (obj is com.ms.vjsharp.com.ICOMAccessable) _temp = ((com.ms.vjsharp.com.ICOMAccessable)obj).getNETCallableWrapper();
    else throw new com.ms.com.ComError("Invalid COM Object");
    return (wbemtlb.IWbemCallResult)_temp;
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static wbemtlb.IWbemCallResult[] getCOMInterfaceArray(object[] objArray) {
    if (objArray == null) return null;
    wbemtlb.IWbemCallResult[] sysArray = new wbemtlb.IWbemCallResult[objArray.Length];
    for (int i = 0; i < sysArray.Length; i++) sysArray[i] = getCOMInterface(objArray[i]);
    return sysArray;
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public virtual com.ms.vjsharp.com.IJavaCOMClassWrapper getJCCW() {
    if (__jccw_obj == null) __jccw_obj = new com.ms.com.CUnknown(__obj);
    return __jccw_obj;
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static IWbemCallResult getJavaCOMInterfaceWrapper(wbemtlb.IWbemCallResult obj) {
    if (obj == null) return null;
    else if (obj is com.ms.vjsharp.com.INETCallableWrapper) {
      object inner_obj = ((com.ms.vjsharp.com.INETCallableWrapper)obj).getWrappedObject();
      if (inner_obj is IWbemCallResult) return (IWbemCallResult)inner_obj;
      else return new __IWbemCallResult_Helper(obj);
    }
    else return new __IWbemCallResult_Helper(obj);
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static IWbemCallResult getJavaCOMInterfaceWrapper(object obj) {
    return getJavaCOMInterfaceWrapper((wbemtlb.IWbemCallResult)obj);
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static void getJavaCOMInterfaceWrapperArray(wbemtlb.IWbemCallResult[] sysObjArray, IWbemCallResult[] javaArray) {
    if (sysObjArray == null || javaArray == null) return ;
    int javaArrayLength = javaArray.Length;
    int sysObjArrayLength = sysObjArray.Length;
    // Fills min(javaArray.Length, sysObjArray.Length) slots, as in the IUnsecuredApartment
    // version.
    int arrayLength = javaArrayLength >= sysObjArrayLength ? sysObjArrayLength : javaArrayLength;
    for (int i = 0; i < arrayLength; i++) javaArray[i] = getJavaCOMInterfaceWrapper(sysObjArray[i]);
  }
  
}
/// <summary>
/// Bridges wbemtlb-style IWbemCallResult calls to the local interface. Each method passes lTimeout
/// through unchanged and reads its single output from slot 0 of a scratch array.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[ComVisible(false)]
public class __IWbemCallResult_NCW_Helper {
  [EditorBrowsable(EditorBrowsableState.Never)]
  public __IWbemCallResult_NCW_Helper() {}
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static void GetCallStatus(IWbemCallResult _java_obj, int lTimeout, ref int plStatus) {
    System.Exception exception = null;
    try {
      int[] _tempVar5 = new int[1];
      _tempVar5[0] = 0;
      try {
        _java_obj.GetCallStatus(lTimeout, _tempVar5);
      }
      catch (com.ms.com.ComSuccessException ce) {
        if (((com.ms.com.ComException)ce).getHResult() != 0) exception = ce;
      }
      try {
        // plStatus is written even when a nonzero success code will be thrown in finally, so the
        // caller can still read the status.
        plStatus = _tempVar5[0];
      }
      catch(System.NullReferenceException) {}
    }
    catch (System.Exception e) {
      throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
    }
    finally {
      if (exception != null) throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(exception);
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static void GetResultObject(IWbemCallResult _java_obj, int lTimeout, ref wbemtlb.WbemClassObject ppResultObject) {
    System.Exception exception = null;
    try {
      IWbemClassObject[] _tempVar6 = new IWbemClassObject[1];
      _tempVar6[0] = null;
      try {
        _java_obj.GetResultObject(lTimeout, _tempVar6);
      }
      catch (com.ms.com.ComSuccessException ce) {
        if (((com.ms.com.ComException)ce).getHResult() != 0) exception = ce;
      }
      // The wbemtlb interface is cast to the WbemClassObject type that the ref parameter expects.
      ppResultObject = (wbemtlb.WbemClassObject)__IWbemClassObject_Helper.getCOMInterface(_tempVar6[0]);
    }
    catch (System.Exception e) {
      throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
    }
    finally {
      if (exception != null) throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(exception);
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static void GetResultServices(IWbemCallResult _java_obj, int lTimeout, ref wbemtlb.IWbemServices ppServices) {
    System.Exception exception = null;
    try {
      IWbemServices[] _tempVar7 = new IWbemServices[1];
      _tempVar7[0] = null;
      try {
        _java_obj.GetResultServices(lTimeout, _tempVar7);
      }
      catch (com.ms.com.ComSuccessException ce) {
        if (((com.ms.com.ComException)ce).getHResult() != 0) exception = ce;
      }
      // Converted back through __IWbemServices_Helper.getCOMInterface, the counterpart of the
      // wrapping in __IWbemCallResult_Helper.GetResultServices.
      ppServices = __IWbemServices_Helper.getCOMInterface(_tempVar7[0]);
    }
    catch (System.Exception e) {
      throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
    }
    finally {
      if (exception != null) throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(exception);
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static void GetResultString(IWbemCallResult _java_obj, int lTimeout, ref System.String pstrResultString) {
    System.Exception exception = null;
    try {
      string[] _tempVar8 = new string[1];
      _tempVar8[0] = null;
      try {
        _java_obj.GetResultString(lTimeout, _tempVar8);
      }
      catch (com.ms.com.ComSuccessException ce) {
        if (((com.ms.com.ComException)ce).getHResult() != 0) exception = ce;
      }
      // toSystemString converts the local string back for the ref parameter, mirroring
      // toJavaString in __IWbemCallResult_Helper.GetResultString.
      pstrResultString = com.ms.vjsharp.com.COMMarshaller.toSystemString(_tempVar8[0]);
    }
    catch (System.Exception e) {
      throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
    }
    finally {
      // A recorded success code is raised last, after pstrResultString has been set.
      if (exception != null) throw (System.Exception)com.ms.vjsharp.com.COMMarshaller.getCOMException(exception);
    }
  }
  
}
}
