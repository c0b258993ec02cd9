/*
 * Wraps a COM wbemtlb.IWbemLocator behind the Java-side IWbemLocator interface, using the same
 * scheme as the context wrapper. AttemptQI finds or caches a wrapper on a class wrapper,
 * getJavaCOMInterfaceWrapper makes an uncached one, getCOMInterface extracts the COM object, and
 * getJCCW lazily supplies a CUnknown. The one operation, ConnectServer, converts five strings and
 * unwraps the context through __IWbemContext_Helper.getCOMInterface. It then calls the COM locator
 * and wraps the returned services object through __IWbemServices_Helper before placing it in the
 * caller's one-element array.
 */
#pragma warning disable 1591

namespace com.peltevik.api.wbem.JCW {

[System.Runtime.InteropServices.ComVisible(false)]
[com.ms.vjsharp.cor.JavaInterfaces("2;com/peltevik/api/wbem/IWbemLocator;com/ms/vjsharp/com/IJavaCOMInte" +
"rfaceWrapper;")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public class __IWbemLocator_Helper : com.peltevik.api.wbem.IWbemLocator, com.ms.vjsharp.com.IJavaCOMInterfaceWrapper {
    [com.ms.vjsharp.cor.JavaFlags(32770)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    private __IWbemLocator_Helper(wbemtlb.IWbemLocator obj, com.ms.vjsharp.com.IJavaCOMClassWrapper jccw) {
        this.__obj = obj;
        this.__jccw_obj = jccw;
    }
    [com.ms.vjsharp.cor.JavaFlags(32770)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    private __IWbemLocator_Helper(wbemtlb.IWbemLocator obj) {
        this.__obj = obj;
        this.__jccw_obj = null;
    }
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static com.peltevik.api.wbem.IWbemLocator AttemptQI(System.Object obj) {
        com.ms.vjsharp.com.IJavaCOMClassWrapper jccw = null;
        if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) {
            jccw = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW();
        }
        else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper) {
            jccw = ((com.ms.vjsharp.com.IJavaCOMClassWrapper)obj);
        }
        else return ((com.peltevik.api.wbem.IWbemLocator)obj);
        System.Object comObj = jccw.getCOMObject();
        wbemtlb.IWbemLocator __obj = ((wbemtlb.IWbemLocator)comObj);
        // The key is this type's full name, which keeps the locator wrapper separate from other
        // helper types cached on the same class wrapper.
        __IWbemLocator_Helper javaObj = (__IWbemLocator_Helper)jccw.getInterfaceWrapper("com.peltevik.api.wbem.JCW.__IWbemLocator_Helper");
        if (javaObj == null) {
            javaObj = new com.peltevik.api.wbem.JCW.__IWbemLocator_Helper(__obj, jccw);
            jccw.setInterfaceWrapper("com.peltevik.api.wbem.JCW.__IWbemLocator_Helper", (System.Object)javaObj);
        }
        return (javaObj);
    }
    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void ConnectServer(System.String strNetworkResource, System.String strUser, System.String strPassword, System.String strLocale, int lSecurityFlags, System.String strAuthority, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemServices[] ppNamespace) {
        try {
            System.String __strNetworkResource = ((System.String)com.ms.vjsharp.com.COMMarshaller.toSystemString(strNetworkResource
                ));
            System.String __strUser = ((System.String)com.ms.vjsharp.com.COMMarshaller.toSystemString(strUser
                ));
            System.String __strPassword = ((System.String)com.ms.vjsharp.com.COMMarshaller.toSystemString(strPassword
                ));
            System.String __strLocale = ((System.String)com.ms.vjsharp.com.COMMarshaller.toSystemString(strLocale
                ));
            System.String __strAuthority = ((System.String)com.ms.vjsharp.com.COMMarshaller.toSystemString(strAuthority
                ));
            // A null pCtx passes through as null. A context object that is not a recognised
            // wrapper makes getCOMInterface throw ComError before the COM call runs.
            wbemtlb.WbemContext __pCtx = ((wbemtlb.WbemContext)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.
                getCOMInterface(pCtx));
            wbemtlb.IWbemServices __ppNamespace_1ppNamespace = null;
            this.__obj.ConnectServer(__strNetworkResource, __strUser, __strPassword, __strLocale, lSecurityFlags, __strAuthority, __pCtx, ref __ppNamespace_1ppNamespace);
            // When ppNamespace is null, the connection is still made but the resulting services
            // object is dropped.
            if (ppNamespace != null) ppNamespace[0] = com.peltevik.api.wbem.JCW.__IWbemServices_Helper.
                getJavaCOMInterfaceWrapper((wbemtlb.IWbemServices)__ppNamespace_1ppNamespace);
        }
        catch (System.Exception e) {
            // Failures in conversion, in the COM call or in wrapping the result are all rethrown
            // as the exception getJavaException builds.
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
        }
    }
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static bool IsInstanceOf(System.Object obj) {
        com.ms.vjsharp.com.IJavaCOMClassWrapper jccw = null;
        if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) {
            jccw = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW();
        }
        else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper) {
            jccw = ((com.ms.vjsharp.com.IJavaCOMClassWrapper)obj);
        }
        else return (obj is com.peltevik.api.wbem.IWbemLocator);
        System.Object comObj = jccw.getCOMObject();
        return (comObj is wbemtlb.IWbemLocator);
    }
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static wbemtlb.IWbemLocator getCOMInterface(System.Object obj) {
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
        return ((wbemtlb.IWbemLocator)tempObj);
    }
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static wbemtlb.IWbemLocator[] getCOMInterfaceArray(System.Object[] objArray) {
        if (objArray == null) return null;
        wbemtlb.IWbemLocator[] comObjectArray;
        int iCounter;
        {
            int len987922251 = objArray.Length;
                        if (len987922251 < 0)
                            throw new java.lang.NegativeArraySizeException();
            comObjectArray = new wbemtlb.IWbemLocator[len987922251];
            for (iCounter = 0; iCounter < comObjectArray.Length; iCounter++)
                comObjectArray[iCounter] = getCOMInterface(objArray[iCounter]);
        }
        return ((wbemtlb.IWbemLocator[])comObjectArray);
    }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [com.ms.vjsharp.cor.JavaFlags(32769)]
    public virtual com.ms.vjsharp.com.IJavaCOMClassWrapper getJCCW() {
        if (this.__jccw_obj == null) this.__jccw_obj = (new com.ms.com.CUnknown(this.__obj));
        return this.__jccw_obj;
    }
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static com.peltevik.api.wbem.IWbemLocator getJavaCOMInterfaceWrapper(wbemtlb.IWbemLocator obj) {
        if (obj == null) return null;
        if (obj is com.ms.vjsharp.com.INETCallableWrapper) {
            System.Object wrappedObj = ((com.ms.vjsharp.com.INETCallableWrapper)(com.ms.vjsharp.com.INETCallableWrapper)obj).getWrappedObject();
            if (wrappedObj is com.peltevik.api.wbem.IWbemLocator) return ((com.peltevik.api.wbem.IWbemLocator)wrappedObj);
            return new com.peltevik.api.wbem.JCW.__IWbemLocator_Helper(obj);
        }
        else return new com.peltevik.api.wbem.JCW.__IWbemLocator_Helper(obj);
    }
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static com.peltevik.api.wbem.IWbemLocator getJavaCOMInterfaceWrapper(System.Object obj) {
        return getJavaCOMInterfaceWrapper((wbemtlb.IWbemLocator)obj);
    }
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static void getJavaCOMInterfaceWrapperArray(wbemtlb.IWbemLocator[] sysObjArray, com.peltevik.api.wbem.IWbemLocator[] javaArray) {
        if (sysObjArray == null || javaArray == null)
            return ;
        int dimension = javaArray.Length >= sysObjArray.Length ? sysObjArray.Length : javaArray.Length;
        for (int cnt = 0; cnt < dimension; cnt++) javaArray[cnt] = getJavaCOMInterfaceWrapper((wbemtlb.IWbemLocator)sysObjArray[cnt]);
    }

    /// <summary>
    /// The COM locator that ConnectServer calls; it is set only by the constructors.
    /// </summary>
    private wbemtlb.IWbemLocator __obj;
    private com.ms.vjsharp.com.IJavaCOMClassWrapper __jccw_obj;
}; //__IWbemLocator_Helper
}; //package com.peltevik.api.wbem.JCW;
#pragma warning restore 1591
