/*
 * Adapts a COM IWbemQualifierSet to the Java-side IWbemQualifierSet interface, using the same
 * lookup, caching and unwrapping scheme as the object sink adapter. Each instance method converts
 * its Java arguments to system types and forwards them to the held COM interface. It then copies
 * any out values back into the caller's Variant, array or SafeArray, and rethrows failures through
 * COMMarshaller.getJavaException. Enumeration state lives in the COM object, so BeginEnumeration,
 * the Next calls and EndEnumeration all act on the one held interface.
 */
#pragma warning disable 108

namespace com.peltevik.api.wbem.JCW
{
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/peltevik/api/wbem/IWbemQualifierSet;com/ms/vjsharp/com/IJavaCOMInterfaceWrapper;")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class __IWbemQualifierSet_Helper : global::com.peltevik.api.wbem.IWbemQualifierSet, com.ms.vjsharp.com.IJavaCOMInterfaceWrapper
    {
        /// <summary>
        /// The COM qualifier set that every instance method forwards to; it also holds the
        /// enumeration position.
        /// </summary>
        private global::wbemtlb.IWbemQualifierSet __obj;
        /// <summary>
        /// Null when getJavaCOMInterfaceWrapper built this helper; getJCCW creates the wrapper on
        /// demand.
        /// </summary>
        private global::com.ms.vjsharp.com.IJavaCOMClassWrapper __jccw_obj;

 		/// <summary>
 		/// Called only from AttemptQI, which stores the result on jccw so later lookups reuse it.
 		/// </summary>
 		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
 		private __IWbemQualifierSet_Helper(global::wbemtlb.IWbemQualifierSet obj, global::com.ms.vjsharp.com.IJavaCOMClassWrapper jccw)
        {
            __obj = obj;
            __jccw_obj = jccw;
        }

 		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
 		private __IWbemQualifierSet_Helper(global::wbemtlb.IWbemQualifierSet obj)
        {
            __obj = obj;
            __jccw_obj = null;
        }

 		/// <summary>
 		/// Returns one cached helper per class wrapper, keyed by this class's full name. An object
 		/// that is not a wrapper is cast straight to the Java interface, and that cast throws
 		/// InvalidCastException if the object does not implement it.
 		/// </summary>
 		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static global::com.peltevik.api.wbem.IWbemQualifierSet AttemptQI(object obj)
        {
            global::com.ms.vjsharp.com.IJavaCOMClassWrapper jccw = null;
            
            if (obj is global::com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)
                jccw = ((global::com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW(); 
            else if (obj is global::com.ms.vjsharp.com.IJavaCOMClassWrapper)
                jccw = (global::com.ms.vjsharp.com.IJavaCOMClassWrapper)obj; 
            else
                return (com.peltevik.api.wbem.IWbemQualifierSet)obj;

            object comObj = jccw.getCOMObject();

            // Throws InvalidCastException when the COM object lacks IWbemQualifierSet, so nothing
            // gets cached for it.
            global::wbemtlb.IWbemQualifierSet coreCOMObject = (global::wbemtlb.IWbemQualifierSet)comObj;

            com.peltevik.api.wbem.JCW.__IWbemQualifierSet_Helper retVal = (com.peltevik.api.wbem.JCW.__IWbemQualifierSet_Helper)jccw.getInterfaceWrapper("com.peltevik.api.wbem.JCW.__IWbemQualifierSet_Helper");

            if (retVal == null)
            {
                retVal = new __IWbemQualifierSet_Helper(coreCOMObject, jccw);
                jccw.setInterfaceWrapper("com.peltevik.api.wbem.JCW.__IWbemQualifierSet_Helper", (object)retVal);
            }

            return retVal;
        }

		/// <summary>
		/// lFlags goes through unchanged; the position set here is what later Next calls read from.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void BeginEnumeration(int lFlags)
        {
            try
            {
                
               
                __obj.BeginEnumeration(lFlags);        
            }
            catch (global::System.Exception __ex)
            {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(__ex);
            }

        }

		/// <summary>
		/// The name is converted to a system string before it reaches COM.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void Delete(string wszName)
        {
            try
            {
                string wszNameConv = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName);

            
                __obj.Delete(wszNameConv);         
            }
            catch (global::System.Exception __ex)
            {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(__ex);
            }

        }

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void EndEnumeration()
        {
            try
            {
                
               
                __obj.EndEnumeration();        
            }
            catch (global::System.Exception __ex)
            {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(__ex);
            }

        }

		/// <summary>
		/// pVal is an in/out holder. Its value is converted to an object, passed by ref, and the
		/// result is written back into the same Variant.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void Get(string wszName, int lFlags, com.ms.com.Variant pVal, int[] plFlavor) 
        {
            try
            {
                string wszNameConv = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName);
                object pValConv = com.ms.vjsharp.com.COMMarshaller.toSystemObject(pVal);
                int[] plFlavorConv;

                // COM needs a slot for the flavor even when the caller passes null. In that case a
                // one-element array starting at 0 receives the flavor and is then discarded;
                // otherwise the flavor lands in plFlavor[0].
                if (plFlavor == null)
                {
                    int[] plFlavorConvInner = new int[1];
                    plFlavorConvInner[0] = 0;
                    plFlavorConv = plFlavorConvInner;
                }
                else
                    plFlavorConv = plFlavor;
    
                __obj.Get(wszNameConv, lFlags, ref pValConv, ref plFlavorConv[0]);        
                com.ms.vjsharp.com.COMMarshaller.toJavaVariant(pValConv, pVal);
            }
            catch (global::System.Exception __ex)
            {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(__ex);
            }

        }

        /// <summary>
        /// The names come back through the caller's SafeArray rather than a return value.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void GetNames(int lFlags, com.ms.com.SafeArray pNames)        
        {
            try
            {
                
    
                // Starts as null because the COM call supplies the array; its contents are then
                // copied into pNames.
                string[] pNamesConv = null;
                __obj.GetNames(lFlags, ref pNamesConv);
                com.ms.vjsharp.com.COMMarshaller.toJavaSafeArray(pNamesConv, pNames);
            
            }
            catch (global::System.Exception __ex)
            {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(__ex);
            }

        }

		/// <summary>
		/// Uses the same dispatch as AttemptQI but with type tests, so it returns false instead of
		/// throwing when obj or its COM object lacks the interface.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static bool IsInstanceOf(object obj)
        {
            global::com.ms.vjsharp.com.IJavaCOMClassWrapper jccw = null;
            
            if (obj is global::com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)
                jccw = ((global::com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW(); 
            else if (obj is global::com.ms.vjsharp.com.IJavaCOMClassWrapper)
                jccw = (global::com.ms.vjsharp.com.IJavaCOMClassWrapper)obj; 
            else
                return (obj is com.peltevik.api.wbem.IWbemQualifierSet);

            object comObj = jccw.getCOMObject();

            return (comObj is wbemtlb.IWbemQualifierSet);
        }

		/// <summary>
		/// Returns the next qualifier through three one-slot holders for the name, value and
		/// flavor.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void Next(int lFlags, string[] pstrName, com.ms.com.Variant pVal, int[] plFlavor) 
        {
            try
            {
                // The name is sent from pstrName[0], or as null when the holder itself is null.
                string pstrNameConv = com.ms.vjsharp.com.COMMarshaller.toSystemString(pstrName != null ? pstrName[0] : null);
                object pValConv = com.ms.vjsharp.com.COMMarshaller.toSystemObject(pVal);
                int[] plFlavorConv;

                if (plFlavor == null)
                {
                    int[] plFlavorConvInner = new int[1];
                    plFlavorConvInner[0] = 0;
                    plFlavorConv = plFlavorConvInner;
                }
                else
                    plFlavorConv = plFlavor;
    
                __obj.Next(lFlags, ref pstrNameConv, ref pValConv, ref plFlavorConv[0]);        
                // A null holder means the returned name is dropped; otherwise it replaces
                // pstrName[0].
                if(pstrName != null) { 
                    pstrName[0] = com.ms.vjsharp.com.COMMarshaller.toJavaString(pstrNameConv);
                }
                com.ms.vjsharp.com.COMMarshaller.toJavaVariant(pValConv, pVal);
            }
            catch (global::System.Exception __ex)
            {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(__ex);
            }

        }

		/// <summary>
		/// pVal goes to COM by ref, but any value written back is dropped and the caller's Variant
		/// is left as passed.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void Put(string wszName, com.ms.com.Variant pVal, int lFlavor) 
        {
            try
            {
                string wszNameConv = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName);
                object pValConv = com.ms.vjsharp.com.COMMarshaller.toSystemObject(pVal);
    
                __obj.Put(wszNameConv, ref pValConv, lFlavor);        
            }
            catch (global::System.Exception __ex)
            {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(__ex);
            }

        }

		/// <summary>
		/// Unwraps an interface wrapper, a class wrapper, or a COM-accessible object, checked in
		/// that order. Null gives null, any other type raises ComError, and a COM object without
		/// the interface fails the final cast.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static global::wbemtlb.IWbemQualifierSet getCOMInterface(object obj)
        {
            if (obj == null)
                return null;

            object comObject = null;

            if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)
                comObject = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW().getCOMObject();
            else if(obj is com.ms.vjsharp.com.IJavaCOMClassWrapper)
                comObject = ((com.ms.vjsharp.com.IJavaCOMClassWrapper)obj).getCOMObject();
            else if(obj is com.ms.vjsharp.com.ICOMAccessable)
                comObject = ((com.ms.vjsharp.com.ICOMAccessable)obj).getNETCallableWrapper();
            else
                throw new global::com.ms.com.ComError("Invalid COM Object");

            return (global::wbemtlb.IWbemQualifierSet)comObject;
        }

		/// <summary>
		/// Returns a new array of equal length converted element by element. Null entries stay
		/// null, and one bad entry aborts the whole call.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static global::wbemtlb.IWbemQualifierSet[] getCOMInterfaceArray(object[] objArray)
        {
            if (objArray == null)
                return null;

            global::wbemtlb.IWbemQualifierSet[] ret;
            int i;

            ret = new global::wbemtlb.IWbemQualifierSet[objArray.Length];

            for (i = 0; i < ret.Length; i++)
                ret[i] = getCOMInterface(objArray[i]);

            return ret;
        }

		/// <summary>
		/// Creates a CUnknown over the held interface on the first call and returns that same
		/// instance from then on.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public virtual com.ms.vjsharp.com.IJavaCOMClassWrapper getJCCW()
        {
            if (__jccw_obj == null)
                __jccw_obj = new com.ms.com.CUnknown((object)__obj);

            return __jccw_obj;
        }

		/// <summary>
		/// A callable wrapper around an object that already implements the Java interface returns
		/// that object itself, which avoids wrapping a Java qualifier set twice. Otherwise the
		/// method builds a new uncached helper on every call.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static global::com.peltevik.api.wbem.IWbemQualifierSet getJavaCOMInterfaceWrapper(wbemtlb.IWbemQualifierSet obj)
        {
            if (obj == null)
                return null;

            if (obj is com.ms.vjsharp.com.INETCallableWrapper)
            {
                object wrappedObject = ((com.ms.vjsharp.com.INETCallableWrapper)obj).getWrappedObject();

                if (wrappedObject is com.peltevik.api.wbem.IWbemQualifierSet)
                    return (com.peltevik.api.wbem.IWbemQualifierSet)wrappedObject;
                else
                    return new com.peltevik.api.wbem.JCW.__IWbemQualifierSet_Helper(obj);
            }
            else
                return new com.peltevik.api.wbem.JCW.__IWbemQualifierSet_Helper(obj);
        }

		/// <summary>
		/// The cast runs first, so a non-null argument of another type throws InvalidCastException.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static global::com.peltevik.api.wbem.IWbemQualifierSet getJavaCOMInterfaceWrapper(object obj)
        {
            return com.peltevik.api.wbem.JCW.__IWbemQualifierSet_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemQualifierSet)obj);
        }

		/// <summary>
		/// Copies over the shorter length into the caller's array. For example, 2 COM objects and 4
		/// slots write slots 0 and 1 and leave the rest untouched; a null array on either side does
		/// nothing.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void getJavaCOMInterfaceWrapperArray( wbemtlb.IWbemQualifierSet[] sysObjArray, com.peltevik.api.wbem.IWbemQualifierSet[]  javaArray)
        {
            if(sysObjArray == null || javaArray == null)
                return;
            int length = (javaArray.Length >= sysObjArray.Length) ? sysObjArray.Length : javaArray.Length;
            for (int i = 0; i < length; i++)
                javaArray[i] = getJavaCOMInterfaceWrapper(sysObjArray[i]);
        }
    }
}
