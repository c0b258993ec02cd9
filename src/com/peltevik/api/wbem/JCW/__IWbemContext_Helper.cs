/*
 * Wraps a COM wbemtlb.IWbemContext so that callers of the Java-side IWbemContext interface can use
 * it. Each instance method converts its arguments through COMMarshaller, calls the held COM
 * object, copies any results into holders the caller supplies, and turns every exception into the
 * one getJavaException builds. The static entry points build or find the wrapper: AttemptQI reuses
 * a wrapper cached on a class wrapper, getJavaCOMInterfaceWrapper makes an uncached one, and
 * getCOMInterface goes the other way by pulling the COM object out of a wrapper. The two private
 * fields hold the COM object and the class wrapper that getJCCW hands out.
 */
#pragma warning disable 1591

namespace com.peltevik.api.wbem.JCW {

[System.Runtime.InteropServices.ComVisible(false)]
[com.ms.vjsharp.cor.JavaInterfaces("2;com/peltevik/api/wbem/IWbemContext;com/ms/vjsharp/com/IJavaCOMIn" +
"terfaceWrapper;")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public class __IWbemContext_Helper : com.peltevik.api.wbem.IWbemContext, com.ms.vjsharp.com.IJavaCOMInterfaceWrapper {
    [com.ms.vjsharp.cor.JavaFlags(32770)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    private __IWbemContext_Helper(wbemtlb.IWbemContext obj, com.ms.vjsharp.com.IJavaCOMClassWrapper jccw) {
        this.__obj = obj;
        this.__jccw_obj = jccw;
    }
    [com.ms.vjsharp.cor.JavaFlags(32770)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    private __IWbemContext_Helper(wbemtlb.IWbemContext obj) {
        this.__obj = obj;
        this.__jccw_obj = null;
    }
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static com.peltevik.api.wbem.IWbemContext AttemptQI(System.Object obj) {
        com.ms.vjsharp.com.IJavaCOMClassWrapper jccw = null;
        if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) {
            jccw = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW();
        }
        else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper) {
            jccw = ((com.ms.vjsharp.com.IJavaCOMClassWrapper)obj);
        }
        else return ((com.peltevik.api.wbem.IWbemContext)obj);
        System.Object comObj = jccw.getCOMObject();
        // This cast throws InvalidCastException when the wrapped COM object is not a
        // wbemtlb.IWbemContext.
        wbemtlb.IWbemContext __obj = ((wbemtlb.IWbemContext)comObj);
        // The lookup key is this type's full name, so repeated calls on the same class wrapper
        // return the same helper instance instead of a new one each time.
        __IWbemContext_Helper javaObj = (__IWbemContext_Helper)jccw.getInterfaceWrapper("com.peltevik.api.wbem.JCW.__IWbemContext_Helper");
        if (javaObj == null) {
            javaObj = new com.peltevik.api.wbem.JCW.__IWbemContext_Helper(__obj, jccw);
            jccw.setInterfaceWrapper("com.peltevik.api.wbem.JCW.__IWbemContext_Helper", (System.Object)javaObj);
        }
        return (javaObj);
    }
    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void BeginEnumeration(int lFlags) {
        try {
            this.__obj.BeginEnumeration(lFlags);
        }
        catch (System.Exception e) {
            // Any failure, whether from the COM call or from argument conversion, is rethrown as
            // the exception getJavaException builds from it.
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
        }
    }
    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void Clone(com.peltevik.api.wbem.IWbemContext[] ppNewCopy) {
        try {
            wbemtlb.WbemContext __obj_1ppNewCopy = null;
            this.__obj.Clone(ref __obj_1ppNewCopy);
            // When ppNewCopy is null, the COM clone still happens but the copy is dropped. A copy
            // that is written is wrapped through getJavaCOMInterfaceWrapper, so it is an uncached
            // helper.
            if (ppNewCopy != null) ppNewCopy[0] = com.peltevik.api.wbem.JCW.__IWbemContext_Helper.
                getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)__obj_1ppNewCopy);
        }
        catch (System.Exception e) {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
        }
    }
    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void DeleteAll() {
        try {
            this.__obj.DeleteAll();
        }
        catch (System.Exception e) {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
        }
    }
    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void DeleteValue(System.String wszName, int lFlags) {
        try {
            // The name is converted before the COM call, so a conversion failure means the COM
            // object is never called.
            System.String __wszName = ((System.String)com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName
                ));
            this.__obj.DeleteValue(__wszName, lFlags);
        }
        catch (System.Exception e) {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
        }
    }
    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void EndEnumeration() {
        try {
            this.__obj.EndEnumeration();
        }
        catch (System.Exception e) {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
        }
    }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [com.ms.vjsharp.cor.JavaFlags(32769)]
    public virtual void GetNames(int lFlags, com.ms.com.SafeArray pNames) {
        try {
            System.String[] __pNames_1pNames = null;
            this.__obj.GetNames(lFlags, ref __pNames_1pNames);
            com.ms.vjsharp.com.COMMarshaller.toJavaSafeArray((System.Array)__pNames_1pNames, pNames);
        }
        catch (System.Exception e) {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
        }
    }
    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void GetValue(System.String wszName, int lFlags, com.ms.com.Variant pValue) {
        try {
            System.String __wszName = ((System.String)com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName
                ));
            System.Object __pValue_1pValue = null;
            this.__obj.GetValue(__wszName, lFlags, ref __pValue_1pValue);
            // The result is copied into the Variant the caller passed in, not returned.
            com.ms.vjsharp.com.COMMarshaller.toJavaVariant(__pValue_1pValue, pValue);
        }
        catch (System.Exception e) {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
        }
    }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    public static bool IsInstanceOf(System.Object obj) {
        com.ms.vjsharp.com.IJavaCOMClassWrapper jccw = null;
        if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) {
            jccw = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW();
        }
        else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper) {
            jccw = ((com.ms.vjsharp.com.IJavaCOMClassWrapper)obj);
        }
        else return (obj is com.peltevik.api.wbem.IWbemContext);
        System.Object comObj = jccw.getCOMObject();
        return (comObj is wbemtlb.IWbemContext);
    }
    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void Next(int lFlags, System.String[] pstrName, com.ms.com.Variant pValue) {
        try {
            System.String __pstrName_1pstrName = null;
            System.Object __pValue_1pValue = null;
            this.__obj.Next(lFlags, ref __pstrName_1pstrName, ref __pValue_1pValue);
            if (pstrName != null) pstrName[0] = ((System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(__pstrName_1pstrName
                ));
            com.ms.vjsharp.com.COMMarshaller.toJavaVariant(__pValue_1pValue, pValue);
        }
        catch (System.Exception e) {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
        }
    }
    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void SetValue(System.String wszName, int lFlags, com.ms.com.Variant pValue) {
        try {
            System.String __wszName = ((System.String)com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName
                ));
            System.Object __pValue = ((System.Object)com.ms.vjsharp.com.COMMarshaller.toSystemObject(pValue)
                );
            this.__obj.SetValue(__wszName, lFlags, ref __pValue);
        }
        catch (System.Exception e) {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
        }
    }
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static wbemtlb.IWbemContext getCOMInterface(System.Object obj) {
        if (obj == null) return null;
        System.Object tempObj = null;
        if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) {
            tempObj = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW().getCOMObject();
        }
        else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper) {
            tempObj = ((com.ms.vjsharp.com.IJavaCOMClassWrapper)obj).getCOMObject();
        }
        else if (obj is com.ms.vjsharp.com.ICOMAccessable) {
            tempObj = ((com.ms.vjsharp.com.ICOMAccessable)obj).getNETCallableWrapper();
        }
        else {
            throw new com.ms.com.ComError("Invalid COM Object");
        }
        // The final cast throws InvalidCastException when the extracted object does not implement
        // wbemtlb.IWbemContext.
        return ((wbemtlb.IWbemContext)tempObj);
    }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    public static wbemtlb.IWbemContext[] getCOMInterfaceArray(System.Object[] objArray) {
        if (objArray == null) return null;
        wbemtlb.IWbemContext[] comObjectArray;
        int iCounter;
        {
            int len987922250 = objArray.Length;
                        if (len987922250 < 0)
                            throw new java.lang.NegativeArraySizeException();
            comObjectArray = new wbemtlb.IWbemContext[len987922250];
            for (iCounter = 0; iCounter < comObjectArray.Length; iCounter++)
                comObjectArray[iCounter] = getCOMInterface(objArray[iCounter]);
        }
        return ((wbemtlb.IWbemContext[])comObjectArray);
    }
    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual com.ms.vjsharp.com.IJavaCOMClassWrapper getJCCW() {
        if (this.__jccw_obj == null) this.__jccw_obj = (new com.ms.com.CUnknown(this.__obj));
        return this.__jccw_obj;
    }
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static com.peltevik.api.wbem.IWbemContext getJavaCOMInterfaceWrapper(wbemtlb.IWbemContext obj) {
        if (obj == null) return null;
        if (obj is com.ms.vjsharp.com.INETCallableWrapper) {
            System.Object wrappedObj = ((com.ms.vjsharp.com.INETCallableWrapper)(com.ms.vjsharp.com.INETCallableWrapper)obj).getWrappedObject();
            if (wrappedObj is com.peltevik.api.wbem.IWbemContext) return ((com.peltevik.api.wbem.IWbemContext)wrappedObj);
            // Each call builds a new helper with no class wrapper, and nothing is cached, unlike
            // AttemptQI.
            return new com.peltevik.api.wbem.JCW.__IWbemContext_Helper(obj);
        }
        else return new com.peltevik.api.wbem.JCW.__IWbemContext_Helper(obj);
    }
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static com.peltevik.api.wbem.IWbemContext getJavaCOMInterfaceWrapper(System.Object obj) {
        return getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)obj);
    }
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static void getJavaCOMInterfaceWrapperArray(wbemtlb.IWbemContext[] sysObjArray, com.peltevik.api.wbem.IWbemContext[] javaArray) {
        if (sysObjArray == null || javaArray == null)
            return ;
        int dimension = javaArray.Length >= sysObjArray.Length ? sysObjArray.Length : javaArray.Length;
        for (int cnt = 0; cnt < dimension; cnt++) javaArray[cnt] = getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)sysObjArray[cnt]);
    }

    /// <summary>
    /// The COM object that every instance method calls through; only the constructors assign it.
    /// </summary>
    private wbemtlb.IWbemContext __obj;
    /// <summary>
    /// Null until getJCCW runs, unless a class wrapper was given at construction.
    /// </summary>
    private com.ms.vjsharp.com.IJavaCOMClassWrapper __jccw_obj;
}; //__IWbemContext_Helper
}; //package com.peltevik.api.wbem.JCW;
#pragma warning restore 1591
