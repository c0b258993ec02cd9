/*
 * Adapts a COM-side IWbemObjectSink to the Java-style IWbemObjectSink interface, and back again.
 * Instances hold the COM sink and pass Indicate and SetStatus to it, converting the arguments and
 * turning any .NET exception into a Java exception. Static helpers work in the other direction.
 * AttemptQI and IsInstanceOf resolve a wrapper to its class wrapper and COM object, and
 * getCOMInterface takes the COM sink out of any accepted wrapper. getJavaCOMInterfaceWrapper wraps
 * a COM sink unless that sink already wraps a Java sink. AttemptQI caches one helper per class
 * wrapper, while getJavaCOMInterfaceWrapper builds a new helper on each call.
 */
#pragma warning disable 108

namespace com.peltevik.api.wbem.JCW
{
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/peltevik/api/wbem/IWbemObjectSink;com/ms/vjsharp/com/IJavaCOMInterfaceWrapper;")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class __IWbemObjectSink_Helper : global::com.peltevik.api.wbem.IWbemObjectSink, global::com.ms.vjsharp.com.IJavaCOMInterfaceWrapper
    {
        /// <summary>
        /// The COM sink that every instance call is passed to; it is set only by the constructors.
        /// </summary>
        private global::wbemtlb.IWbemObjectSink __obj;
        /// <summary>
        /// Class wrapper for __obj. It is null after the one-argument constructor until getJCCW
        /// creates it.
        /// </summary>
        private global::com.ms.vjsharp.com.IJavaCOMClassWrapper __jccw_obj;

 		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
 		private __IWbemObjectSink_Helper(global::wbemtlb.IWbemObjectSink obj, global::com.ms.vjsharp.com.IJavaCOMClassWrapper jccw)
        {
            __obj = obj;
            __jccw_obj = jccw;
        }

 		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
 		private __IWbemObjectSink_Helper(global::wbemtlb.IWbemObjectSink obj)
        {
            __obj = obj;
            __jccw_obj = null;
        }

 		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static global::com.peltevik.api.wbem.IWbemObjectSink AttemptQI(object obj)
        {
            global::com.ms.vjsharp.com.IJavaCOMClassWrapper jccw = null;
            
            if (obj is global::com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)
                jccw = ((global::com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW(); 
            else if (obj is global::com.ms.vjsharp.com.IJavaCOMClassWrapper)
                jccw = (global::com.ms.vjsharp.com.IJavaCOMClassWrapper)obj; 
            else
                return (com.peltevik.api.wbem.IWbemObjectSink)obj;

            object comObj = jccw.getCOMObject();

            global::wbemtlb.IWbemObjectSink coreCOMObject = (global::wbemtlb.IWbemObjectSink)comObj;

            com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper retVal = (com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper)jccw.getInterfaceWrapper("com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper");

            if (retVal == null)
            {
                retVal = new __IWbemObjectSink_Helper(coreCOMObject, jccw);
                jccw.setInterfaceWrapper("com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper", (object)retVal);
            }

            return retVal;
        }

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void Indicate(int lObjectCount, com.peltevik.api.wbem.IWbemClassObject[] apObjArray) 
        {
            // Any exception raised here, including the index exception when lObjectCount is larger
            // than the array, is rethrown as a Java exception.
            try
            {
                // the COM signature carries one object, so each object of the array goes in a call of its own
                for (int i = 0; i < lObjectCount; i++)
                {
                    // A null apObjArray sends null for every index. For example, a count of 2 with
                    // a null array makes two calls, each with count 1 and a null object.
                    global::wbemtlb.WbemClassObject apObjArrayConv = (global::wbemtlb.WbemClassObject)global::com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getCOMInterface(apObjArray != null ? apObjArray[i] : null);
                    // Indicate can replace the object through ref, but the replaced value is
                    // dropped on the next pass of the loop.
                    __obj.Indicate(1, ref apObjArrayConv);
                }
            }
            catch (global::System.Exception __ex)
            {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(__ex);
            }

        }

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static bool IsInstanceOf(object obj)
        {
            global::com.ms.vjsharp.com.IJavaCOMClassWrapper jccw = null;
            
            if (obj is global::com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)
                jccw = ((global::com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW(); 
            else if (obj is global::com.ms.vjsharp.com.IJavaCOMClassWrapper)
                jccw = (global::com.ms.vjsharp.com.IJavaCOMClassWrapper)obj; 
            else
                return (obj is com.peltevik.api.wbem.IWbemObjectSink);

            object comObj = jccw.getCOMObject();

            return (comObj is wbemtlb.IWbemObjectSink);
        }

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void SetStatus(int lFlags, int hResult, string strParam, com.peltevik.api.wbem.IWbemClassObject pObjParam)        
        {
            try
            {
                // The string is converted before the call. The object parameter is unwrapped to
                // its COM interface by the class-object helper.
                string strParamConv = com.ms.vjsharp.com.COMMarshaller.toSystemString(strParam);
                global::wbemtlb.WbemClassObject pObjParamConv = (global::wbemtlb.WbemClassObject)global::com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getCOMInterface(pObjParam);
                __obj.SetStatus(lFlags, hResult, strParamConv, pObjParamConv);
            }
            catch (global::System.Exception __ex)
            {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(__ex);
            }

        }

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static global::wbemtlb.IWbemObjectSink getCOMInterface(object obj)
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

            return (global::wbemtlb.IWbemObjectSink)comObject;
        }

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static global::wbemtlb.IWbemObjectSink[] getCOMInterfaceArray(object[] objArray)
        {
            if (objArray == null)
                return null;

            global::wbemtlb.IWbemObjectSink[] ret;
            int i;

            // The result matches the input length, and null elements stay null. One element that
            // cannot be converted aborts the whole array with ComError.
            ret = new global::wbemtlb.IWbemObjectSink[objArray.Length];

            for (i = 0; i < ret.Length; i++)
                ret[i] = getCOMInterface(objArray[i]);

            return ret;
        }

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public virtual com.ms.vjsharp.com.IJavaCOMClassWrapper getJCCW()
        {
            if (__jccw_obj == null)
                __jccw_obj = new com.ms.com.CUnknown((object)__obj);

            return __jccw_obj;
        }

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static global::com.peltevik.api.wbem.IWbemObjectSink getJavaCOMInterfaceWrapper(wbemtlb.IWbemObjectSink obj)
        {
            if (obj == null)
                return null;

            // A callable wrapper around a Java sink is unwrapped to return the original, so the
            // same sink is not wrapped twice. Any other COM sink gets a fresh helper, with no
            // caching.
            if (obj is com.ms.vjsharp.com.INETCallableWrapper)
            {
                object wrappedObject = ((com.ms.vjsharp.com.INETCallableWrapper)obj).getWrappedObject();

                if (wrappedObject is com.peltevik.api.wbem.IWbemObjectSink)
                    return (com.peltevik.api.wbem.IWbemObjectSink)wrappedObject;
                else
                    return new com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper(obj);
            }
            else
                return new com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper(obj);
        }

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static global::com.peltevik.api.wbem.IWbemObjectSink getJavaCOMInterfaceWrapper(object obj)
        {
            // Null passes through as null. A non-null object that is not a COM sink throws an
            // invalid-cast exception here.
            return com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemObjectSink)obj);
        }

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void getJavaCOMInterfaceWrapperArray( wbemtlb.IWbemObjectSink[] sysObjArray, com.peltevik.api.wbem.IWbemObjectSink[]  javaArray)
        {
            if(sysObjArray == null || javaArray == null)
                return;
            // Converts only as many elements as the shorter array holds. For example, 5 COM sinks
            // into a Java array of 3 converts the first 3, and a longer Java array keeps its extra
            // slots unchanged.
            int length = (javaArray.Length >= sysObjArray.Length) ? sysObjArray.Length : javaArray.Length;
            for (int i = 0; i < length; i++)
                javaArray[i] = getJavaCOMInterfaceWrapper(sysObjArray[i]);
        }
    }
}
