/*
 * Lets a Java-side IWbemContext implementation be called with COM-shaped arguments. Each static
 * method takes the Java object together with COM-style arguments, converts strings and Variants
 * through COMMarshaller, and replaces by-ref outputs with one-element arrays or empty holders. It
 * then calls the Java method and copies the results back into the ref parameters. A
 * ComSuccessException whose HResult is 0 is swallowed, while one with any other HResult is saved
 * and thrown from finally after the outputs are set. Every other exception is rethrown as the
 * exception getCOMException builds.
 */
#pragma warning disable 1591

namespace com.peltevik.api.wbem.JCW {

[System.Runtime.InteropServices.ComVisible(false)]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public class __IWbemContext_NCW_Helper {
    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public __IWbemContext_NCW_Helper() {
    }

    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static void BeginEnumeration(com.peltevik.api.wbem.IWbemContext _java_obj, int lFlags) {
        // Holds a ComSuccessException with a nonzero HResult so that it can be rethrown only after
        // any output conversion has finished.
        System.Exception remainingException = null;
        try {
            try {
                _java_obj.BeginEnumeration(lFlags);
            }
            catch(com.ms.com.ComSuccessException _ex) {
                // An HResult of 0 is dropped, so the call counts as a plain success.
                if (((com.ms.com.ComException)_ex).getHResult() != 0) remainingException = _ex;
            }
        }
        catch (System.Exception e) {
            // Covers failures from the Java method and from the marshalling steps alike.
            throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
        }
        finally {
            // This throw also runs when the catch above is already throwing, and it then replaces
            // that exception. That happens only if a later step fails after a nonzero success code
            // was saved.
            if(remainingException != null) throw com.ms.vjsharp.com.COMMarshaller.getCOMException(remainingException);
        }
    }
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static void Clone(com.peltevik.api.wbem.IWbemContext _java_obj, ref wbemtlb.WbemContext ppNewCopy) {
        System.Exception remainingException = null;
        try {
            com.peltevik.api.wbem.IWbemContext[] _temp_ppNewCopy;
            {
                int len_9122136 = 1;
                                if (len_9122136 < 0)
                                    throw new java.lang.NegativeArraySizeException();
                _temp_ppNewCopy = new com.peltevik.api.wbem.IWbemContext[len_9122136];
                _temp_ppNewCopy[0] = null;
            }
            try {
                _java_obj.Clone(_temp_ppNewCopy);
            }
            catch(com.ms.com.ComSuccessException _ex) {
                if (((com.ms.com.ComException)_ex).getHResult() != 0) remainingException = _ex;
            }
            ppNewCopy = ((wbemtlb.WbemContext)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.
                getCOMInterface(_temp_ppNewCopy[0]));
        }
        catch (System.Exception e) {
            throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
        }
        finally {
            if(remainingException != null) throw com.ms.vjsharp.com.COMMarshaller.getCOMException(remainingException);
        }
    }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    public static void DeleteAll(com.peltevik.api.wbem.IWbemContext _java_obj) {
        System.Exception remainingException = null;
        try {
            try {
                _java_obj.DeleteAll();
            }
            catch(com.ms.com.ComSuccessException _ex) {
                if (((com.ms.com.ComException)_ex).getHResult() != 0) remainingException = _ex;
            }
        }
        catch (System.Exception e) {
            throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
        }
        finally {
            if(remainingException != null) throw com.ms.vjsharp.com.COMMarshaller.getCOMException(remainingException);
        }
    }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    public static void DeleteValue(com.peltevik.api.wbem.IWbemContext _java_obj, System.String wszName, int lFlags) {
        System.Exception remainingException = null;
        try {
            // Strings go through toJavaString here, which is the opposite direction to the
            // conversions in __IWbemContext_Helper.
            System.String __wszName = ((System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(wszName
                ));
            try {
                _java_obj.DeleteValue(__wszName, lFlags);
            }
            catch(com.ms.com.ComSuccessException _ex) {
                if (((com.ms.com.ComException)_ex).getHResult() != 0) remainingException = _ex;
            }
        }
        catch (System.Exception e) {
            throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
        }
        finally {
            if(remainingException != null) throw com.ms.vjsharp.com.COMMarshaller.getCOMException(remainingException);
        }
    }
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static void EndEnumeration(com.peltevik.api.wbem.IWbemContext _java_obj) {
        System.Exception remainingException = null;
        try {
            try {
                _java_obj.EndEnumeration();
            }
            catch(com.ms.com.ComSuccessException _ex) {
                if (((com.ms.com.ComException)_ex).getHResult() != 0) remainingException = _ex;
            }
        }
        catch (System.Exception e) {
            throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
        }
        finally {
            if(remainingException != null) throw com.ms.vjsharp.com.COMMarshaller.getCOMException(remainingException);
        }
    }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    public static void GetNames(com.peltevik.api.wbem.IWbemContext _java_obj, int lFlags, ref System.String[] pNames) {
        System.Exception remainingException = null;
        try {
            // The Java method fills this SafeArray in place, and toSystemStringArray then turns it
            // into the String[] stored in pNames.
            com.ms.com.SafeArray __pNames = com.ms.com.SafeArray.__getSafeArrayForCOMToJavaCalls(8);
            try {
                _java_obj.GetNames(lFlags, __pNames);
            }
            catch(com.ms.com.ComSuccessException _ex) {
                if (((com.ms.com.ComException)_ex).getHResult() != 0) remainingException = _ex;
            }
            pNames = ((System.String[])com.ms.vjsharp.com.COMMarshaller.toSystemStringArray(__pNames));
        }
        catch (System.Exception e) {
            throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
        }
        finally {
            if(remainingException != null) throw com.ms.vjsharp.com.COMMarshaller.getCOMException(remainingException);
        }
    }
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static void GetValue(com.peltevik.api.wbem.IWbemContext _java_obj, System.String wszName, int lFlags, ref System.Object pValue) {
        System.Exception remainingException = null;
        try {
            System.String __wszName = ((System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(wszName
                ));
            // An empty Variant is passed for the Java method to fill, and toSystemObject then
            // copies its contents into pValue.
            com.ms.com.Variant __pValue = new com.ms.com.Variant();
            try {
                _java_obj.GetValue(__wszName, lFlags, __pValue);
            }
            catch(com.ms.com.ComSuccessException _ex) {
                if (((com.ms.com.ComException)_ex).getHResult() != 0) remainingException = _ex;
            }
            com.ms.vjsharp.com.COMMarshaller.toSystemObject(__pValue, ref pValue);
        }
        catch (System.Exception e) {
            throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
        }
        finally {
            if(remainingException != null) throw com.ms.vjsharp.com.COMMarshaller.getCOMException(remainingException);
        }
    }
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static void Next(com.peltevik.api.wbem.IWbemContext _java_obj, int lFlags, ref System.String pstrName, ref System.Object pValue) {
        System.Exception remainingException = null;
        try {
            System.String[] _temp_pstrName;
            {
                int len_9122137 = 1;
                                if (len_9122137 < 0)
                                    throw new java.lang.NegativeArraySizeException();
                _temp_pstrName = new System.String[len_9122137];
                _temp_pstrName[0] = null;
            }
            com.ms.com.Variant __pValue = new com.ms.com.Variant();
            try {
                _java_obj.Next(lFlags, _temp_pstrName, __pValue);
            }
            catch(com.ms.com.ComSuccessException _ex) {
                if (((com.ms.com.ComException)_ex).getHResult() != 0) remainingException = _ex;
            }
            // This runs even when a nonzero success code was saved, so the caller's ref parameters
            // are assigned before finally throws.
            pstrName = ((System.String)com.ms.vjsharp.com.COMMarshaller.toSystemString(_temp_pstrName
                [0]));
            com.ms.vjsharp.com.COMMarshaller.toSystemObject(__pValue, ref pValue);
        }
        catch (System.Exception e) {
            throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
        }
        finally {
            if(remainingException != null) throw com.ms.vjsharp.com.COMMarshaller.getCOMException(remainingException);
        }
    }
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static void SetValue(com.peltevik.api.wbem.IWbemContext _java_obj, System.String wszName, int lFlags, ref System.Object pValue) {
        System.Exception remainingException = null;
        try {
            System.String __wszName = ((System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(wszName
                ));
            // pValue is only read here; the Java call cannot change what the caller sees through
            // this ref parameter.
            com.ms.com.Variant __pValue = com.ms.vjsharp.com.COMMarshaller.toJavaVariant(pValue
                );
            try {
                _java_obj.SetValue(__wszName, lFlags, __pValue);
            }
            catch(com.ms.com.ComSuccessException _ex) {
                if (((com.ms.com.ComException)_ex).getHResult() != 0) remainingException = _ex;
            }
        }
        catch (System.Exception e) {
            throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
        }
        finally {
            if(remainingException != null) throw com.ms.vjsharp.com.COMMarshaller.getCOMException(remainingException);
        }
    }
}; //__IWbemContext_NCW_Helper
}; //package com.peltevik.api.wbem.JCW;
#pragma warning restore 1591
