/*
 * Wraps a COM object that implements wbemtlb.IWbemObjectAccess so it can be used through
 * com.peltevik.api.wbem.IWbemObjectAccess, forwarding each call to the held __obj. Instances come
 * from AttemptQI, which keeps one helper per class wrapper, or from getJavaCOMInterfaceWrapper,
 * which hands back an already wrapped object when it finds one. Each forwarding method passes its
 * arguments through COMMarshaller, calls the COM method, and copies out-values into element 0 of
 * caller-supplied arrays when those arrays are non-null. Exceptions are rethrown through
 * COMMarshaller.getJavaException. The static getCOMInterface and getCOMInterfaceArray go the other
 * way and pull the COM object back out of wrappers.
 */
namespace com.peltevik.api.wbem.JCW;

[System.Runtime.InteropServices.ComVisible(false)]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
[com.ms.vjsharp.cor.JavaInterfaces("2;com/peltevik/api/wbem/IWbemObjectAccess;com/ms/vjsharp/com/IJavaCOMInterfaceWrapper;")]
public class __IWbemObjectAccess_Helper :
    System.Object,
    com.peltevik.api.wbem.IWbemObjectAccess,
    com.ms.vjsharp.com.IJavaCOMInterfaceWrapper
{
    /// <summary>
    /// Target of every forwarding call. It is set only by the constructor, and nothing in this
    /// class reassigns it.
    /// </summary>
    private wbemtlb.IWbemObjectAccess __obj;
    /// <summary>
    /// Class wrapper shared with other interface wrappers of the same COM object. It stays null
    /// when the single-argument constructor is used, and getJCCW then creates a CUnknown for it on
    /// first use.
    /// </summary>
    private com.ms.vjsharp.com.IJavaCOMClassWrapper __jccw_obj;

    [com.ms.vjsharp.cor.JavaFlags(32770)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    private __IWbemObjectAccess_Helper(wbemtlb.IWbemObjectAccess obj, com.ms.vjsharp.com.IJavaCOMClassWrapper jccw)
    {
        __obj = obj;
        __jccw_obj = jccw;
    }

    /// <summary>
    /// Used by getJavaCOMInterfaceWrapper, which has no class wrapper to give, so the shared
    /// wrapper is created lazily by getJCCW instead.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(32770)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    private __IWbemObjectAccess_Helper(wbemtlb.IWbemObjectAccess obj) : this(obj, null)
    {
    }

    /// <summary>
    /// Resolves obj to a class wrapper: interface wrappers hand theirs over through getJCCW, and
    /// class wrappers are used directly. Any other object is simply cast and returned, so null
    /// comes back as null and an object of the wrong type throws InvalidCastException.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static com.peltevik.api.wbem.IWbemObjectAccess AttemptQI(System.Object obj)
    {
        com.ms.vjsharp.com.IJavaCOMClassWrapper classWrapper = null;
        if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)
            classWrapper = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW();
        else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper)
            classWrapper = (com.ms.vjsharp.com.IJavaCOMClassWrapper)obj;
        else
            return (com.peltevik.api.wbem.IWbemObjectAccess)obj;
        System.Object sysobj = classWrapper.getCOMObject();
        // The cast throws InvalidCastException if the COM object lacks the interface. Because it
        // comes before the cache lookup, a failed attempt leaves nothing stored on the class
        // wrapper.
        wbemtlb.IWbemObjectAccess comInterface = (wbemtlb.IWbemObjectAccess)sysobj;
        // The cache key is this class's full name, so every AttemptQI call on the same class
        // wrapper returns the same helper instance after the first.
        __IWbemObjectAccess_Helper newQI = (__IWbemObjectAccess_Helper)classWrapper.getInterfaceWrapper("com.peltevik.api.wbem.JCW.__IWbemObjectAccess_Helper");
        if (newQI == null)
        {
            // The new helper keeps classWrapper, so its getJCCW returns that shared wrapper
            // instead of building a CUnknown.
            newQI = new __IWbemObjectAccess_Helper(comInterface, classWrapper);
            classWrapper.setInterfaceWrapper("com.peltevik.api.wbem.JCW.__IWbemObjectAccess_Helper", newQI);
        }
        return newQI;
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void BeginEnumeration(int lEnumFlags)
    {
        // Plain forward with no argument conversion. The other forwarding methods below use the
        // same try/catch shape.
        try
        {
            __obj.BeginEnumeration(lEnumFlags);
        }
        catch (System.Exception exc)
        {
            // Callers see whatever getJavaException returns instead of the raw exception. This
            // includes IndexOutOfRangeException from writing element 0 of an empty out-array
            // elsewhere in this class, since those writes sit inside the try.
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void BeginMethodEnumeration(int lEnumFlags)
    {
        try
        {
            // The wrapper keeps no enumeration state of its own. Any ordering between
            // BeginMethodEnumeration, NextMethod and EndMethodEnumeration is left to the COM
            // object.
            __obj.BeginMethodEnumeration(lEnumFlags);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void Clone(com.peltevik.api.wbem.IWbemClassObject[] ppCopy)
    {
        try
        {
            // The COM call runs even when ppCopy is null; in that case the clone is fetched and
            // then dropped. Only element 0 of ppCopy is written.
            wbemtlb.WbemClassObject ppCopy_local = null;
            __obj.Clone(ref ppCopy_local);
            // The clone goes through __IWbemClassObject_Helper.getJavaCOMInterfaceWrapper, so a
            // null result from COM reaches the caller as null.
            if (ppCopy != null)
                ppCopy[0] = com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemClassObject)ppCopy_local);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void CompareTo(int lFlags, com.peltevik.api.wbem.IWbemClassObject pCompareTo)
    {
        try
        {
            // getCOMInterface maps a null pCompareTo to null and throws ComError for non-wrapper
            // objects. The cast throws if the extracted object is not a WbemClassObject. Both
            // happen inside the try, so they surface through getJavaException.
            wbemtlb.WbemClassObject pCompareTo_cccsr = (wbemtlb.WbemClassObject)com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getCOMInterface(pCompareTo);
            __obj.CompareTo(lFlags, pCompareTo_cccsr);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void Delete(System.String wszName)
    {
        try
        {
            // The name goes through toSystemString before the call. The same conversion is applied
            // to every string input in this class.
            System.String wszName_local = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName);
            __obj.Delete(wszName_local);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void DeleteMethod(System.String wszName)
    {
        try
        {
            System.String wszName_local = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName);
            // Same conversion as Delete, applied to a method name instead of a property name.
            __obj.DeleteMethod(wszName_local);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void EndEnumeration()
    {
        try
        {
            // Closes the property enumeration opened by BeginEnumeration, forwarding with no
            // arguments.
            __obj.EndEnumeration();
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void EndMethodEnumeration()
    {
        try
        {
            // Closes the method enumeration opened by BeginMethodEnumeration.
            __obj.EndMethodEnumeration();
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void Get(System.String wszName, int lFlags, com.ms.com.Variant pVal, int[] pType,
                            int[] plFlavor)
    {
        try
        {
            System.String wszName_local = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName);
            // pVal's current contents are converted and passed by reference. After the call, the
            // possibly changed value is written back into the same pVal object, so pVal serves as
            // an in/out holder.
            System.Object pVal_local = com.ms.vjsharp.com.COMMarshaller.toSystemObject(pVal);
            int[] pType_cccsr = null;
            // When the caller passes null for pType, a one-element scratch array gives COM a
            // target to write to, and the type is then discarded. A non-null pType is used as is,
            // so COM writes straight into pType[0] and no copy-back is needed.
            if (pType == null)
            {
                pType_cccsr = new int[1];
                pType_cccsr[0] = 0;
            }
            else
                pType_cccsr = pType;
            // Same null handling as pType. The flavor lands directly in plFlavor[0] when that
            // array is supplied.
            int[] plFlavor_cccsr = null;
            if (plFlavor == null)
            {
                plFlavor_cccsr = new int[1];
                plFlavor_cccsr[0] = 0;
            }
            else
                plFlavor_cccsr = plFlavor;
            // Passing array elements by ref lets the COM call write into the caller's int arrays
            // without temporary copies.
            __obj.Get(wszName_local, lFlags, ref pVal_local, ref pType_cccsr[0], ref plFlavor_cccsr[0]);
            com.ms.vjsharp.com.COMMarshaller.toJavaVariant(pVal_local, pVal);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void GetMethod(System.String wszName, int lFlags, com.peltevik.api.wbem.IWbemClassObject[] ppInSignature,
                                  com.peltevik.api.wbem.IWbemClassObject[] ppOutSignature)
    {
        try
        {
            System.String wszName_local = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName);
            // Both signatures start as null and are filled by COM. Each is wrapped and stored only
            // if its target array is non-null, so one can be requested without the other.
            wbemtlb.WbemClassObject ppInSignature_local = null;
            wbemtlb.WbemClassObject ppOutSignature_local = null;
            __obj.GetMethod(wszName_local, lFlags, ref ppInSignature_local, ref ppOutSignature_local);
            if (ppInSignature != null)
                ppInSignature[0] = com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getJavaCOMInterfaceWrapper(
                    (wbemtlb.IWbemClassObject)ppInSignature_local);
            if (ppOutSignature != null)
                ppOutSignature[0] = com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getJavaCOMInterfaceWrapper(
                    (wbemtlb.IWbemClassObject)ppOutSignature_local);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void GetMethodOrigin(System.String wszMethodName, System.String[] pstrClassName)
    {
        try
        {
            System.String wszMethodName_local = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszMethodName);
            System.String pstrClassName_local = null;
            // The class name comes back by reference and is converted with toJavaString only when
            // pstrClassName is non-null; otherwise it is dropped.
            __obj.GetMethodOrigin(wszMethodName_local, ref pstrClassName_local);
            if (pstrClassName != null)
                pstrClassName[0] = com.ms.vjsharp.com.COMMarshaller.toJavaString(pstrClassName_local);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void GetMethodQualifierSet(System.String wszMethod, com.peltevik.api.wbem.IWbemQualifierSet[] ppQualSet)
    {
        try
        {
            System.String wszMethod_local = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszMethod);
            wbemtlb.IWbemQualifierSet ppQualSet_local = null;
            // The qualifier set is wrapped by __IWbemQualifierSet_Helper rather than by this
            // class. The same applies in GetPropertyQualifierSet and GetQualifierSet.
            __obj.GetMethodQualifierSet(wszMethod_local, ref ppQualSet_local);
            if (ppQualSet != null)
                ppQualSet[0] = com.peltevik.api.wbem.JCW.__IWbemQualifierSet_Helper.getJavaCOMInterfaceWrapper(
                    ppQualSet_local);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void GetNames(System.String wszQualifierName, int lFlags, com.ms.com.Variant pQualifierVal,
                                 com.ms.com.SafeArray pNames)
    {
        try
        {
            // The qualifier name is converted like every other string input. The qualifier value
            // is converted from its Variant and passed to COM by reference.
            System.String wszQualifierName_local = com.ms.vjsharp.com.COMMarshaller.toSystemString(
                wszQualifierName);
            System.Object pQualifierVal_local = com.ms.vjsharp.com.COMMarshaller.toSystemObject(
                pQualifierVal);
            // Only pNames receives output here. The by-ref qualifier value is not copied back into
            // pQualifierVal after the call, unlike in Get.
            System.String[] pNames_local = null;
            __obj.GetNames(wszQualifierName_local, lFlags, ref pQualifierVal_local, ref pNames_local);
            // The names array returned by COM is copied into the caller's pNames SafeArray through
            // toJavaSafeArray.
            com.ms.vjsharp.com.COMMarshaller.toJavaSafeArray(pNames_local, pNames);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void GetObjectText(int lFlags, System.String[] pstrObjectText)
    {
        try
        {
            System.String pstrObjectText_local = null;
            // The text is produced even if pstrObjectText is null, but it is only handed back when
            // the array exists.
            __obj.GetObjectText(lFlags, ref pstrObjectText_local);
            if (pstrObjectText != null)
                pstrObjectText[0] = com.ms.vjsharp.com.COMMarshaller.toJavaString(pstrObjectText_local);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void GetPropertyHandle(System.String wszPropertyName, int[] pType, int[] plHandle)
    {
        try
        {
            System.String wszPropertyName_local = com.ms.vjsharp.com.COMMarshaller.toSystemString(
                wszPropertyName);
            // pType and plHandle use the same scratch-array pattern as Get. When the arrays are
            // supplied, the type and handle land directly in their element 0. The handle is the
            // kind of value the lHandle parameters below take.
            int[] pType_cccsr = null;
            if (pType == null)
            {
                pType_cccsr = new int[1];
                pType_cccsr[0] = 0;
            }
            else
                pType_cccsr = pType;
            int[] plHandle_cccsr = null;
            if (plHandle == null)
            {
                plHandle_cccsr = new int[1];
                plHandle_cccsr[0] = 0;
            }
            else
                plHandle_cccsr = plHandle;
            __obj.GetPropertyHandle(wszPropertyName_local, ref pType_cccsr[0], ref plHandle_cccsr[0]);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void GetPropertyInfoByHandle(int lHandle, System.String[] pstrName, int[] pType)
    {
        try
        {
            // The name needs a local and an explicit copy-back because strings cannot be written
            // through a ref to a Java-side array element. pType is written in place like
            // elsewhere.
            System.String pstrName_local = null;
            int[] pType_cccsr = null;
            if (pType == null)
            {
                pType_cccsr = new int[1];
                pType_cccsr[0] = 0;
            }
            else
                pType_cccsr = pType;
            __obj.GetPropertyInfoByHandle(lHandle, ref pstrName_local, ref pType_cccsr[0]);
            if (pstrName != null)
                pstrName[0] = com.ms.vjsharp.com.COMMarshaller.toJavaString(pstrName_local);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void GetPropertyOrigin(System.String wszName, System.String[] pstrClassName)
    {
        try
        {
            // Same shape as GetMethodOrigin, but for a property name.
            System.String wszName_local = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName);
            System.String pstrClassName_local = null;
            __obj.GetPropertyOrigin(wszName_local, ref pstrClassName_local);
            if (pstrClassName != null)
                pstrClassName[0] = com.ms.vjsharp.com.COMMarshaller.toJavaString(pstrClassName_local);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void GetPropertyQualifierSet(System.String wszProperty,
                                                com.peltevik.api.wbem.IWbemQualifierSet[] ppQualSet)
    {
        try
        {
            System.String wszProperty_local = com.ms.vjsharp.com.COMMarshaller.toSystemString(
                wszProperty);
            wbemtlb.IWbemQualifierSet ppQualSet_local = null;
            // Fetches the qualifier set of a single property. The result is wrapped only when
            // ppQualSet is non-null.
            __obj.GetPropertyQualifierSet(wszProperty_local, ref ppQualSet_local);
            if (ppQualSet != null)
                ppQualSet[0] = com.peltevik.api.wbem.JCW.__IWbemQualifierSet_Helper.getJavaCOMInterfaceWrapper(
                    ppQualSet_local);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void GetQualifierSet(com.peltevik.api.wbem.IWbemQualifierSet[] ppQualSet)
    {
        try
        {
            wbemtlb.IWbemQualifierSet ppQualSet_local = null;
            // Fetches the qualifier set of the object itself, with no name argument.
            __obj.GetQualifierSet(ref ppQualSet_local);
            if (ppQualSet != null)
                ppQualSet[0] = com.peltevik.api.wbem.JCW.__IWbemQualifierSet_Helper.getJavaCOMInterfaceWrapper(
                    ppQualSet_local);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void InheritsFrom(System.String strAncestor)
    {
        try
        {
            // Nothing is returned, so callers learn the outcome only from whether an exception is
            // thrown.
            System.String strAncestor_local = com.ms.vjsharp.com.COMMarshaller.toSystemString(strAncestor);
            __obj.InheritsFrom(strAncestor_local);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    /// <summary>
    /// Resolves obj the same way as AttemptQI but only tests the type. It neither creates nor
    /// caches a helper. Null gives false, because an `is` test on null is false.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static bool IsInstanceOf(System.Object obj)
    {
        com.ms.vjsharp.com.IJavaCOMClassWrapper classWrapper = null;
        if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)
            classWrapper = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW();
        else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper)
            classWrapper = (com.ms.vjsharp.com.IJavaCOMClassWrapper)obj;
        else
            return obj is com.peltevik.api.wbem.IWbemObjectAccess;
        System.Object sysobj = classWrapper.getCOMObject();
        return sysobj is wbemtlb.IWbemObjectAccess;
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void Lock(int lFlags)
    {
        try
        {
            // Paired with Unlock. The wrapper holds no lock state and does not check that calls
            // are balanced.
            __obj.Lock(lFlags);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void Next(int lFlags, System.String[] strName, com.ms.com.Variant pVal, int[] pType,
                             int[] plFlavor)
    {
        try
        {
            // The current strName[0] is sent in as the starting value, and a null array sends
            // null. After the call the returned name is written back into strName[0].
            System.String strName_local = com.ms.vjsharp.com.COMMarshaller.toSystemString(
                (strName != null ? strName[0] : null));
            System.Object pVal_local = com.ms.vjsharp.com.COMMarshaller.toSystemObject(pVal);
            int[] pType_cccsr = null;
            if (pType == null)
            {
                pType_cccsr = new int[1];
                pType_cccsr[0] = 0;
            }
            else
                pType_cccsr = pType;
            int[] plFlavor_cccsr = null;
            if (plFlavor == null)
            {
                plFlavor_cccsr = new int[1];
                plFlavor_cccsr[0] = 0;
            }
            else
                plFlavor_cccsr = plFlavor;
            // All four out-values travel by ref. pType and plFlavor are written directly into the
            // caller's arrays, or into the scratch arrays.
            __obj.Next(lFlags, ref strName_local, ref pVal_local, ref pType_cccsr[0], ref plFlavor_cccsr[0]);
            if (strName != null)
                strName[0] = com.ms.vjsharp.com.COMMarshaller.toJavaString(strName_local);
            // pVal is refreshed with the value returned by COM, as in Get.
            com.ms.vjsharp.com.COMMarshaller.toJavaVariant(pVal_local, pVal);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void NextMethod(int lFlags, System.String[] pstrName,
                                   com.peltevik.api.wbem.IWbemClassObject[] ppInSignature,
                                   com.peltevik.api.wbem.IWbemClassObject[] ppOutSignature)
    {
        try
        {
            // The existing elements of all three arrays are sent in. Signature objects are
            // unwrapped through getCOMInterface, null stays null, and a wrapped object that is not
            // a WbemClassObject throws at the cast.
            System.String pstrName_local = com.ms.vjsharp.com.COMMarshaller.toSystemString(
                (pstrName != null ? pstrName[0] : null));
            wbemtlb.WbemClassObject ppInSignature_local = (wbemtlb.WbemClassObject)
                com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getCOMInterface(
                    (ppInSignature != null ? ppInSignature[0] : null));
            wbemtlb.WbemClassObject ppOutSignature_local =
                (wbemtlb.WbemClassObject)com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getCOMInterface(
                    (ppOutSignature != null ? ppOutSignature[0] : null));
            // After the call, each non-null array has element 0 replaced. The signatures are
            // wrapped anew by __IWbemClassObject_Helper rather than reusing the objects passed in.
            __obj.NextMethod(lFlags, ref pstrName_local, ref ppInSignature_local, ref ppOutSignature_local);
            if (pstrName != null)
                pstrName[0] = com.ms.vjsharp.com.COMMarshaller.toJavaString(pstrName_local);
            if (ppInSignature != null)
                ppInSignature[0] = com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getJavaCOMInterfaceWrapper(
                    (wbemtlb.IWbemClassObject)ppInSignature_local);
            if (ppOutSignature != null)
                ppOutSignature[0] =
                    com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getJavaCOMInterfaceWrapper(
                        (wbemtlb.IWbemClassObject)ppOutSignature_local);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void Put(System.String wszName, int lFlags, com.ms.com.Variant pVal, int Type)
    {
        try
        {
            // pVal is converted and passed by reference, but nothing is copied back. Type is
            // forwarded unchanged.
            System.String wszName_local = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName);
            System.Object pVal_local = com.ms.vjsharp.com.COMMarshaller.toSystemObject(pVal);
            __obj.Put(wszName_local, lFlags, ref pVal_local, Type);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void PutMethod(System.String wszName, int lFlags, com.peltevik.api.wbem.IWbemClassObject pInSignature,
                                  com.peltevik.api.wbem.IWbemClassObject pOutSignature)
    {
        try
        {
            System.String wszName_local = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName);
            // Both signatures are unwrapped with getCOMInterface, so null signatures reach COM as
            // null.
            wbemtlb.WbemClassObject pInSignature_cccsr = (wbemtlb.WbemClassObject)
                com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getCOMInterface(pInSignature);
            wbemtlb.WbemClassObject pOutSignature_cccsr = (wbemtlb.WbemClassObject)
                com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getCOMInterface(pOutSignature);
            __obj.PutMethod(wszName_local, lFlags, pInSignature_cccsr, pOutSignature_cccsr);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void ReadDWORD(int lHandle, int[] pdw)
    {
        try
        {
            // int and uint share the same 32 bits, so in the default unchecked context a DWORD of
            // 4294967295 comes back as -1. Any starting value in pdw[0] is sent in by reference.
            uint pdw_cccsr = (uint)(pdw != null ? pdw[0] : 0);
            __obj.ReadDWORD(lHandle, ref pdw_cccsr);
            // With a null pdw the COM read still happens and its value is dropped.
            if (pdw != null)
                pdw[0] = (int)pdw_cccsr;
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void ReadPropertyValue(int lHandle, int lBufferSize, int[] plNumBytes, sbyte[] aData)
    {
        try
        {
            // Same scratch-array handling as in Get. The byte count reported by COM lands in
            // plNumBytes[0] when that array is given.
            int[] plNumBytes_cccsr = null;
            if (plNumBytes == null)
            {
                plNumBytes_cccsr = new int[1];
                plNumBytes_cccsr[0] = 0;
            }
            else
                plNumBytes_cccsr = plNumBytes;
            // The buffer holds lBufferSize bytes but at least one, so element 0 always exists to
            // pass by ref. For example, a lBufferSize of 0 or -5 gives a one-byte buffer, while
            // COM still receives the original lBufferSize.
            byte[] aData_cccsr = new byte[System.Math.Max(lBufferSize, 1)];
            // COM gets a reference to the first byte and writes the value into the buffer from
            // there.
            __obj.ReadPropertyValue(lHandle, lBufferSize, ref plNumBytes_cccsr[0], ref aData_cccsr[0]);
            // BlockCopy moves raw bytes into the sbyte array, so 0xFF arrives as -1. It copies the
            // smaller of the two lengths: a lBufferSize of 8 with aData.Length 4 copies 4 bytes,
            // and aData.Length 16 copies 8, leaving the rest untouched. plNumBytes does not limit
            // the copy.
            if (aData != null)
                System.Buffer.BlockCopy(aData_cccsr, 0, aData, 0, System.Math.Min(aData.Length, aData_cccsr.Length));
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void ReadQWORD(int lHandle, long[] pqw)
    {
        try
        {
            // The 64-bit counterpart of ReadDWORD: long and ulong share their bits, so
            // 18446744073709551615 comes back as -1.
            ulong pqw_cccsr = (ulong)(pqw != null ? pqw[0] : 0);
            __obj.ReadQWORD(lHandle, ref pqw_cccsr);
            if (pqw != null)
                pqw[0] = (long)pqw_cccsr;
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void SpawnDerivedClass(int lFlags, com.peltevik.api.wbem.IWbemClassObject[] ppNewClass)
    {
        try
        {
            wbemtlb.WbemClassObject ppNewClass_local = null;
            // The new class is wrapped only when ppNewClass is non-null. Otherwise it is created
            // and then dropped.
            __obj.SpawnDerivedClass(lFlags, ref ppNewClass_local);
            if (ppNewClass != null)
                ppNewClass[0] = com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getJavaCOMInterfaceWrapper(
                    (wbemtlb.IWbemClassObject)ppNewClass_local);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void SpawnInstance(int lFlags, com.peltevik.api.wbem.IWbemClassObject[] ppNewInstance)
    {
        try
        {
            wbemtlb.WbemClassObject ppNewInstance_local = null;
            // Same shape as SpawnDerivedClass, producing an instance instead of a subclass.
            __obj.SpawnInstance(lFlags, ref ppNewInstance_local);
            if (ppNewInstance != null)
                ppNewInstance[0] = com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getJavaCOMInterfaceWrapper(
                    (wbemtlb.IWbemClassObject)ppNewInstance_local);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void Unlock(int lFlags)
    {
        try
        {
            // Releases what Lock took. The flags are forwarded unchanged.
            __obj.Unlock(lFlags);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void WriteDWORD(int lHandle, int dw)
    {
        try
        {
            // Reinterprets the signed value as unsigned, so a dw of -1 is written as 4294967295.
            uint dw_cccsr = (uint)dw;
            __obj.WriteDWORD(lHandle, dw_cccsr);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void WritePropertyValue(int lHandle, int lNumBytes, sbyte[] aData)
    {
        try
        {
            // The buffer is sized lNumBytes, at least one, and filled from aData up to the shorter
            // length. With lNumBytes 6 and aData.Length 4, bytes 4 and 5 stay zero. A null aData
            // sends all zeros, and lNumBytes itself is passed unchanged.
            byte[] aData_cccsr = new byte[System.Math.Max(lNumBytes, 1)];
            if (aData != null)
                System.Buffer.BlockCopy(aData, 0, aData_cccsr, 0, System.Math.Min(aData.Length, aData_cccsr.Length));
            __obj.WritePropertyValue(lHandle, lNumBytes, ref aData_cccsr[0]);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void WriteQWORD(int lHandle, long pw)
    {
        try
        {
            // Same bit reinterpretation as WriteDWORD, at 64 bits: a pw of -1 is written as
            // 18446744073709551615.
            ulong pw_cccsr = (ulong)pw;
            __obj.WriteQWORD(lHandle, pw_cccsr);
        }
        catch (System.Exception exc)
        {
            throw com.ms.vjsharp.com.COMMarshaller.getJavaException(exc);
        }
    }

    /// <summary>
    /// Extracts the COM object from the three wrapper kinds, and null gives null. Any other object
    /// throws ComError, and the final cast throws if the extracted object lacks the interface.
    /// There is no try/catch here, so these exceptions reach the caller unchanged.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static wbemtlb.IWbemObjectAccess getCOMInterface(System.Object obj)
    {
        if (obj == null)
            return null;
        System.Object retObj = null;
        if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)
            retObj = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW().getCOMObject();
        else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper)
            retObj = ((com.ms.vjsharp.com.IJavaCOMClassWrapper)obj).getCOMObject();
        else if (obj is com.ms.vjsharp.com.ICOMAccessable)
            retObj = ((com.ms.vjsharp.com.ICOMAccessable)obj).getNETCallableWrapper();
        else
            throw new com.ms.com.ComError("Invalid COM Object");
        return (wbemtlb.IWbemObjectAccess)retObj;
    }

    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static wbemtlb.IWbemObjectAccess[] getCOMInterfaceArray(System.Object[] objArray)
    {
        // A null array gives null. Otherwise each element goes through getCOMInterface, null
        // elements stay null, and the first element that fails throws before any array is
        // returned.
        if (objArray == null)
            return null;
        wbemtlb.IWbemObjectAccess[] pArray = null;
        {
            int length = objArray.Length;
            pArray = new wbemtlb.IWbemObjectAccess[length];
            for (int ix = 0; ix < pArray.Length; ix++)
                pArray[ix] = getCOMInterface(objArray[ix]);
        }
        return pArray;
    }

    [com.ms.vjsharp.cor.JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual com.ms.vjsharp.com.IJavaCOMClassWrapper getJCCW()
    {
        // The CUnknown is created once and stored, so later calls return the same wrapper. A
        // helper built with a class wrapper never creates one.
        if (__jccw_obj == null)
            __jccw_obj = new com.ms.com.CUnknown(__obj);
        return __jccw_obj;
    }

    /// <summary>
    /// If the COM object is an INETCallableWrapper around something that already implements the
    /// interface, that object is returned directly. In every other case a new helper is built
    /// without the AttemptQI cache, so two calls on the same object return two distinct helpers.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static com.peltevik.api.wbem.IWbemObjectAccess getJavaCOMInterfaceWrapper(wbemtlb.IWbemObjectAccess obj)
    {
        if (obj == null)
            return null;
        if (obj is com.ms.vjsharp.com.INETCallableWrapper)
        {
            object wrappedObj = ((com.ms.vjsharp.com.INETCallableWrapper)obj).getWrappedObject();
            if (wrappedObj is com.peltevik.api.wbem.IWbemObjectAccess)
                return (com.peltevik.api.wbem.IWbemObjectAccess)wrappedObj;
            else
                return new __IWbemObjectAccess_Helper(obj);
        }
        else
            return new __IWbemObjectAccess_Helper(obj);
    }

    /// <summary>
    /// The cast throws InvalidCastException for objects that do not implement
    /// wbemtlb.IWbemObjectAccess. Null passes through and yields null.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static com.peltevik.api.wbem.IWbemObjectAccess getJavaCOMInterfaceWrapper(System.Object obj) =>
        getJavaCOMInterfaceWrapper((wbemtlb.IWbemObjectAccess)obj);

    [com.ms.vjsharp.cor.JavaFlags(32777)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static void getJavaCOMInterfaceWrapperArray(wbemtlb.IWbemObjectAccess[] sysObjArray,
                                                       com.peltevik.api.wbem.IWbemObjectAccess[] javaArray)
    {
        // Fills javaArray in place rather than returning a new array. If either array is null,
        // nothing is changed.
        if (sysObjArray == null || javaArray == null)
            return;
        // Only the shorter length is processed. With sysObjArray of length 5 and javaArray of
        // length 3, the first 3 are filled; with the lengths reversed, javaArray elements 3 and 4
        // keep their old values.
        int min = (javaArray.Length >= sysObjArray.Length ? sysObjArray.Length : javaArray.Length);
        for (int ix = 0; ix < min; ix++)
            javaArray[ix] = getJavaCOMInterfaceWrapper(sysObjArray[ix]);
    }
}
