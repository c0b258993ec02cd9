/*
 * Lets a Java-side IWbemLocator be called with COM-style arguments. ConnectServer converts the
 * five strings with toJavaString, wraps the incoming COM context through __IWbemContext_Helper,
 * and passes a one-element array to receive the services result. Slot 0 is then unwrapped through
 * __IWbemServices_Helper.getCOMInterface into ppNamespace. A success exception with HResult 0 is
 * ignored, one with another HResult is rethrown from finally after ppNamespace is set, and every
 * other exception goes through getCOMException.
 */
#pragma warning disable 1591

namespace com.peltevik.api.wbem.JCW {

[System.Runtime.InteropServices.ComVisible(false)]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public class __IWbemLocator_NCW_Helper {
    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public __IWbemLocator_NCW_Helper() {
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    public static void ConnectServer(com.peltevik.api.wbem.IWbemLocator _java_obj, System.String strNetworkResource, System.String strUser, System.String strPassword, System.String strLocale, int lSecurityFlags, System.String strAuthority, wbemtlb.WbemContext pCtx, ref wbemtlb.IWbemServices ppNamespace) {
        System.Exception remainingException = null;
        try {
            System.String __strNetworkResource = ((System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strNetworkResource
                ));
            System.String __strUser = ((System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strUser
                ));
            System.String __strPassword = ((System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strPassword
                ));
            System.String __strLocale = ((System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strLocale
                ));
            System.String __strAuthority = ((System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strAuthority
                ));
            // A null pCtx becomes a null Java context. A .NET callable wrapper around a Java
            // context is handed over as that Java object, without a new wrapper.
            com.peltevik.api.wbem.IWbemContext _temp_pCtx = com.peltevik.api.wbem.JCW.__IWbemContext_Helper.
                getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx);
            com.peltevik.api.wbem.IWbemServices[] _temp_ppNamespace;
            {
                int len_9122135 = 1;
                                if (len_9122135 < 0)
                                    throw new java.lang.NegativeArraySizeException();
                _temp_ppNamespace = new com.peltevik.api.wbem.IWbemServices[len_9122135];
                _temp_ppNamespace[0] = null;
            }
            try {
                _java_obj.ConnectServer(__strNetworkResource, __strUser, __strPassword, __strLocale, lSecurityFlags, __strAuthority, _temp_pCtx, _temp_ppNamespace);
            }
            catch(com.ms.com.ComSuccessException _ex) {
                if (((com.ms.com.ComException)_ex).getHResult() != 0) remainingException = _ex;
            }
            // If the Java locator leaves slot 0 null, ppNamespace becomes null, because
            // getCOMInterface returns null for null. A result that is not a recognised wrapper
            // fails with ComError.
            ppNamespace = ((wbemtlb.IWbemServices)com.peltevik.api.wbem.JCW.__IWbemServices_Helper.
                getCOMInterface(_temp_ppNamespace[0]));
        }
        catch (System.Exception e) {
            throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
        }
        finally {
            // When a nonzero success code was saved, the exception reaches the caller only after
            // ppNamespace has been assigned.
            if(remainingException != null) throw com.ms.vjsharp.com.COMMarshaller.getCOMException(remainingException);
        }
    }
}; //__IWbemLocator_NCW_Helper
}; //package com.peltevik.api.wbem.JCW;
#pragma warning restore 1591
