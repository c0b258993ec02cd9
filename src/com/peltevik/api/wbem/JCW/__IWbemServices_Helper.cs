/*
 * Presents a wbemtlb.IWbemServices COM object through the Java-style IWbemServices interface, and
 * converts objects between the two forms in both directions. Every instance method follows the
 * same path. It turns each Java-style argument into its wbemtlb form with the matching helper's
 * getCOMInterface, then calls the same-named method on the wrapped __obj. It then writes any
 * returned COM object into slot 0 of the caller's one-element array through
 * getJavaCOMInterfaceWrapper. Any exception on that path is passed to
 * COMMarshaller.getJavaException, and the result is thrown instead. The static members handle the
 * conversions. AttemptQI and IsInstanceOf look through wrapper layers, getCOMInterface unwraps to
 * the COM object, and getJavaCOMInterfaceWrapper builds or reuses a Java-style wrapper.
 * Per-instance state is __obj, fixed at construction, and __jccw_obj, which getJCCW fills lazily
 * when a constructor left it null.
 */
namespace com.peltevik.api.wbem.JCW {
    /// <summary>
    ///  <p> Wrapper class for COM interface: com.peltevik.api.wbem.IWbemServices
    ///  in type library: wbemtlb. </p>
    /// </summary>
    
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), System.Runtime.InteropServices.ComVisible(false), 
        com.ms.vjsharp.cor.JavaInterfaces("2;com/peltevik/api/wbem/IWbemServices;com/ms/vjsharp/com/IJavaCOMInterfaceWrapper;")]
    public class __IWbemServices_Helper : IWbemServices, com.ms.vjsharp.com.IJavaCOMInterfaceWrapper {
        /// <summary>
        /// Wrapped .NET COM runtime callable object 
        /// </summary>
        private wbemtlb.IWbemServices __obj;
        /// <summary>
        /// Java COM class wrapper, used for callback 
        /// </summary>
        private com.ms.vjsharp.com.IJavaCOMClassWrapper __jccw_obj = null;

        /// <summary>
        /// Constructor 
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32770)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private __IWbemServices_Helper(wbemtlb.IWbemServices obj, com.ms.vjsharp.com.IJavaCOMClassWrapper jccw) {
            // AttemptQI uses this constructor and passes in the class wrapper it started from.
            // getJCCW on the new wrapper therefore returns that same class wrapper instead of
            // building a CUnknown, and the wrapper and its class wrapper stay linked.
            __obj = obj;
            __jccw_obj = jccw;
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32770)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private __IWbemServices_Helper(wbemtlb.IWbemServices obj) {
            // getJavaCOMInterfaceWrapper uses this constructor when it starts from a bare COM
            // object with no class wrapper. Leaving __jccw_obj null makes getJCCW create a
            // CUnknown around __obj the first time one is asked for.
            this.__obj = obj;
            __jccw_obj = null;
        }

        /// <summary>
        /// Attempts to cast a given object to the derived type.<BR>
        /// original parameter(s): <BR>
        /// obj: java.lang.Object<BR>
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32777)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static com.peltevik.api.wbem.IWbemServices AttemptQI(object obj) {
            // An interface wrapper, including another instance of this class, is replaced by its
            // class wrapper. Both wrapper kinds then reach the shared code below in the same form.
            if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) {
                obj = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) obj).getJCCW();
            } else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper) {
                obj = (com.ms.vjsharp.com.IJavaCOMClassWrapper) obj;
            } else {
                // Anything else, null included, is cast directly. Null comes back as null, and an
                // object that already implements the Java-style interface comes back unchanged.
                // Any other object makes the cast throw InvalidCastException, which this method
                // does not catch.
                return (com.peltevik.api.wbem.IWbemServices) obj;
            }
            // From here on, obj is a class wrapper, reached either directly or through an
            // interface wrapper's getJCCW.
            com.ms.vjsharp.com.IJavaCOMClassWrapper tempjccw = (com.ms.vjsharp.com.IJavaCOMClassWrapper) obj;
            object _temp_obj = tempjccw.getCOMObject();
            // The COM object is cast to wbemtlb.IWbemServices before any cached wrapper is looked
            // up. A class wrapper around some other COM interface fails here with
            // InvalidCastException rather than receiving a wrapper of this type.
            wbemtlb.IWbemServices _temp_obj_ = (wbemtlb.IWbemServices) _temp_obj;
            // The class wrapper keeps a cache keyed by string. This key must match the one written
            // by setInterfaceWrapper below, or each call would build a new wrapper. The cast
            // expects whatever is stored under this key to be an instance of this class.
            __IWbemServices_Helper _temp_interface_wrapper = (__IWbemServices_Helper)tempjccw.getInterfaceWrapper("com.peltevik.api.wbem.JCW.__IWbemServices_Helper");
            // A null entry means no wrapper of this type has yet been built for this class
            // wrapper.
            if (_temp_interface_wrapper == null) {
                // On the first request for this interface, the new wrapper shares tempjccw, so its
                // getJCCW returns this class wrapper rather than a fresh CUnknown.
                _temp_interface_wrapper = new __IWbemServices_Helper(_temp_obj_, tempjccw);
                // After caching, later AttemptQI calls on the same class wrapper, or on any
                // interface wrapper whose getJCCW leads to it, find this instance and skip
                // construction.
                tempjccw.setInterfaceWrapper("com.peltevik.api.wbem.JCW.__IWbemServices_Helper", _temp_interface_wrapper);
            }
            // The same instance comes back for every later call that reaches this class wrapper,
            // so comparing the results by reference is meaningful.
            return _temp_interface_wrapper;
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.CancelAsyncCall.<BR>
        /// original parameter(s): <BR>
        /// pSink: com.peltevik.api.wbem.IWbemObjectSink
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void CancelAsyncCall(com.peltevik.api.wbem.IWbemObjectSink pSink) {
            // The only argument is the sink, converted by
            // __IWbemObjectSink_Helper.getCOMInterface. The try block covers this conversion as
            // well as the COM call, so a failure in either reaches the caller as the exception
            // built by getJavaException.
            try {
                wbemtlb.IWbemObjectSink _temp_pSink = (wbemtlb.IWbemObjectSink) (object) __IWbemObjectSink_Helper.getCOMInterface(pSink);
                this.__obj.CancelAsyncCall(_temp_pSink);
            } catch (System.Exception _exception) {
                // Every System.Exception is caught here, whether it is an InvalidCastException
                // from an argument cast or an exception raised by the COM call. The caller
                // receives whatever getJavaException turns it into instead of the raw .NET
                // exception; every instance method below ends the same way.
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.CreateClassEnum.<BR>
        /// original parameter(s): <BR>
        /// strSuperclass: java.lang.String<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// ppEnum: com.peltevik.api.wbem.IEnumWbemClassObject[]
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void CreateClassEnum(System.String strSuperclass, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IEnumWbemClassObject[] ppEnum) {
            // The string goes through COMMarshaller.toSystemString and the context through the
            // context helper. The context's COM form is then checked at run time against
            // wbemtlb.WbemContext. A context backed by another type fails with
            // InvalidCastException, which is reported through the catch below.
            try {
                string _temp_strSuperclass = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strSuperclass);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                // The enumerator slot starts as null and is never read from ppEnum. Whatever the
                // caller put in ppEnum[0] is ignored, and only the COM output matters.
                wbemtlb.IEnumWbemClassObject _temp_ppEnum = (wbemtlb.IEnumWbemClassObject) null;
                this.__obj.CreateClassEnum(_temp_strSuperclass, lFlags, _temp_pCtx, ref _temp_ppEnum);
                // ppEnum serves as the out parameter through its element 0. When the caller passes
                // null, the COM call still runs and its enumerator is dropped. A zero-length array
                // makes the store below throw IndexOutOfRangeException after the COM call, and the
                // catch converts it like any other failure.
                if (ppEnum != null) {
                    // The returned COM enumerator is wrapped by __IEnumWbemClassObject_Helper.
                    // Only slot 0 is written, so extra elements of a longer array keep their
                    // values.
                    ppEnum[0] = (com.peltevik.api.wbem.IEnumWbemClassObject) __IEnumWbemClassObject_Helper.getJavaCOMInterfaceWrapper(_temp_ppEnum);
                }
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.CreateClassEnumAsync.<BR>
        /// original parameter(s): <BR>
        /// strSuperclass: java.lang.String<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// pResponseHandler: com.peltevik.api.wbem.IWbemObjectSink
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void CreateClassEnumAsync(System.String strSuperclass, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler) {
            // The asynchronous form has no output array. Results are meant for pResponseHandler,
            // which is converted to a wbemtlb.IWbemObjectSink and handed to the COM call. This
            // method returns when that call returns and does not itself wait on the sink.
            try {
                string _temp_strSuperclass = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strSuperclass);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                wbemtlb.IWbemObjectSink _temp_pResponseHandler = (wbemtlb.IWbemObjectSink) (object) __IWbemObjectSink_Helper.getCOMInterface(pResponseHandler);
                this.__obj.CreateClassEnumAsync(_temp_strSuperclass, lFlags, _temp_pCtx, _temp_pResponseHandler);
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.CreateInstanceEnum.<BR>
        /// original parameter(s): <BR>
        /// strClass: java.lang.String<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// ppEnum: com.peltevik.api.wbem.IEnumWbemClassObject[]
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void CreateInstanceEnum(System.String strClass, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IEnumWbemClassObject[] ppEnum) {
            // Follows the same steps as CreateClassEnum, with strClass in place of the superclass
            // name. The enumerator slot again starts as null, whatever ppEnum[0] holds.
            try {
                string _temp_strClass = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strClass);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                wbemtlb.IEnumWbemClassObject _temp_ppEnum = (wbemtlb.IEnumWbemClassObject) null;
                this.__obj.CreateInstanceEnum(_temp_strClass, lFlags, _temp_pCtx, ref _temp_ppEnum);
                if (ppEnum != null) {
                    ppEnum[0] = (com.peltevik.api.wbem.IEnumWbemClassObject) __IEnumWbemClassObject_Helper.getJavaCOMInterfaceWrapper(_temp_ppEnum);
                }
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.CreateInstanceEnumAsync.<BR>
        /// original parameter(s): <BR>
        /// strClass: java.lang.String<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// pResponseHandler: com.peltevik.api.wbem.IWbemObjectSink
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void CreateInstanceEnumAsync(System.String strClass, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler) {
            // Mirrors CreateClassEnumAsync; only the COM method called differs, and nothing is
            // written back to the caller.
            try {
                string _temp_strClass = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strClass);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                wbemtlb.IWbemObjectSink _temp_pResponseHandler = (wbemtlb.IWbemObjectSink) (object) __IWbemObjectSink_Helper.getCOMInterface(pResponseHandler);
                this.__obj.CreateInstanceEnumAsync(_temp_strClass, lFlags, _temp_pCtx, _temp_pResponseHandler);
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.DeleteClass.<BR>
        /// original parameter(s): <BR>
        /// strClass: java.lang.String<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// ppCallResult: com.peltevik.api.wbem.IWbemCallResult[]
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void DeleteClass(System.String strClass, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemCallResult[] ppCallResult) {
            // Unlike the enumerator methods, the call-result slot travels in both directions. The
            // current ppCallResult[0] is converted and sent as the ref argument, and whatever the
            // COM call leaves there is wrapped and written back.
            try {
                string _temp_strClass = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strClass);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                // When ppCallResult is null, null is handed to the call-result helper for
                // conversion. A zero-length array fails at this index before the COM call is made,
                // unlike the enumerator methods, which fail only after it.
                wbemtlb.IWbemCallResult _temp_ppCallResult = (wbemtlb.IWbemCallResult) __IWbemCallResult_Helper.getCOMInterface((ppCallResult != null) ? ppCallResult[0] : null);
                this.__obj.DeleteClass(_temp_strClass, lFlags, _temp_pCtx, ref _temp_ppCallResult);
                if (ppCallResult != null) {
                    // Slot 0 is overwritten even when the caller supplied a value there. The
                    // caller therefore sees the object the COM call left in the slot, not the one
                    // it passed in.
                    ppCallResult[0] = (com.peltevik.api.wbem.IWbemCallResult) __IWbemCallResult_Helper.getJavaCOMInterfaceWrapper(_temp_ppCallResult);
                }
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.DeleteClassAsync.<BR>
        /// original parameter(s): <BR>
        /// strClass: java.lang.String<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// pResponseHandler: com.peltevik.api.wbem.IWbemObjectSink
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void DeleteClassAsync(System.String strClass, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler) {
            // Same shape as the other Async methods: three inputs are converted, there is no
            // output slot, and results are left to the sink.
            try {
                string _temp_strClass = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strClass);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                wbemtlb.IWbemObjectSink _temp_pResponseHandler = (wbemtlb.IWbemObjectSink) (object) __IWbemObjectSink_Helper.getCOMInterface(pResponseHandler);
                this.__obj.DeleteClassAsync(_temp_strClass, lFlags, _temp_pCtx, _temp_pResponseHandler);
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.DeleteInstance.<BR>
        /// original parameter(s): <BR>
        /// strObjectPath: java.lang.String<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// ppCallResult: com.peltevik.api.wbem.IWbemCallResult[]
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void DeleteInstance(System.String strObjectPath, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemCallResult[] ppCallResult) {
            // Same flow as DeleteClass, but takes an object path string instead of a class name.
            // The call-result slot is again sent in and written back.
            try {
                string _temp_strObjectPath = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strObjectPath);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                wbemtlb.IWbemCallResult _temp_ppCallResult = (wbemtlb.IWbemCallResult) __IWbemCallResult_Helper.getCOMInterface((ppCallResult != null) ? ppCallResult[0] : null);
                this.__obj.DeleteInstance(_temp_strObjectPath, lFlags, _temp_pCtx, ref _temp_ppCallResult);
                if (ppCallResult != null) {
                    ppCallResult[0] = (com.peltevik.api.wbem.IWbemCallResult) __IWbemCallResult_Helper.getJavaCOMInterfaceWrapper(_temp_ppCallResult);
                }
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.DeleteInstanceAsync.<BR>
        /// original parameter(s): <BR>
        /// strObjectPath: java.lang.String<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// pResponseHandler: com.peltevik.api.wbem.IWbemObjectSink
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void DeleteInstanceAsync(System.String strObjectPath, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler) {
            // Same conversions as DeleteClassAsync, with an object path in place of a class name.
            try {
                string _temp_strObjectPath = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strObjectPath);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                wbemtlb.IWbemObjectSink _temp_pResponseHandler = (wbemtlb.IWbemObjectSink) (object) __IWbemObjectSink_Helper.getCOMInterface(pResponseHandler);
                this.__obj.DeleteInstanceAsync(_temp_strObjectPath, lFlags, _temp_pCtx, _temp_pResponseHandler);
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.ExecMethod.<BR>
        /// original parameter(s): <BR>
        /// strObjectPath: java.lang.String<BR>
        /// strMethodName: java.lang.String<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// pInParams: com.peltevik.api.wbem.IWbemClassObject<BR>
        /// ppOutParams: com.peltevik.api.wbem.IWbemClassObject[]<BR>
        /// ppCallResult: com.peltevik.api.wbem.IWbemCallResult[]
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public virtual void ExecMethod(System.String strObjectPath, System.String strMethodName, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemClassObject pInParams, com.peltevik.api.wbem.IWbemClassObject[] ppOutParams, com.peltevik.api.wbem.IWbemCallResult[] ppCallResult) {
            // The widest synchronous call takes two strings, a context, an input parameter object
            // and two in-and-out slots. Each slot is read before the call and written after it,
            // ppOutParams first and then ppCallResult.
            try {
                string _temp_strObjectPath = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strObjectPath);
                string _temp_strMethodName = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strMethodName);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                wbemtlb.WbemClassObject _temp_pInParams = (wbemtlb.WbemClassObject) (object) __IWbemClassObject_Helper.getCOMInterface(pInParams);
                // This slot is typed wbemtlb.WbemClassObject to match the ref parameter of the COM
                // method. Any incoming ppOutParams[0] is converted and sent in rather than
                // dropped.
                wbemtlb.WbemClassObject _temp_ppOutParams = (wbemtlb.WbemClassObject) (object) __IWbemClassObject_Helper.getCOMInterface((ppOutParams != null) ? ppOutParams[0] : null);
                wbemtlb.IWbemCallResult _temp_ppCallResult = (wbemtlb.IWbemCallResult) __IWbemCallResult_Helper.getCOMInterface((ppCallResult != null) ? ppCallResult[0] : null);
                this.__obj.ExecMethod(_temp_strObjectPath, _temp_strMethodName, lFlags, _temp_pCtx, _temp_pInParams, ref _temp_ppOutParams, ref _temp_ppCallResult);
                if (ppOutParams != null) {
                    // The two stores run one after the other inside the same try. If filling
                    // ppOutParams throws, ppCallResult is left untouched even though the COM call
                    // produced a call result.
                    ppOutParams[0] = (com.peltevik.api.wbem.IWbemClassObject) __IWbemClassObject_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemClassObject) _temp_ppOutParams);
                }
                if (ppCallResult != null) {
                    ppCallResult[0] = (com.peltevik.api.wbem.IWbemCallResult) __IWbemCallResult_Helper.getJavaCOMInterfaceWrapper(_temp_ppCallResult);
                }
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.ExecMethodAsync.<BR>
        /// original parameter(s): <BR>
        /// strObjectPath: java.lang.String<BR>
        /// strMethodName: java.lang.String<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// pInParams: com.peltevik.api.wbem.IWbemClassObject<BR>
        /// pResponseHandler: com.peltevik.api.wbem.IWbemObjectSink
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void ExecMethodAsync(System.String strObjectPath, System.String strMethodName, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemClassObject pInParams, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler) {
            // Takes the same inputs as ExecMethod, but the sink replaces both output slots.
            // Nothing is written back to the caller here, and any output is left to
            // pResponseHandler.
            try {
                string _temp_strObjectPath = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strObjectPath);
                string _temp_strMethodName = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strMethodName);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                wbemtlb.WbemClassObject _temp_pInParams = (wbemtlb.WbemClassObject) (object) __IWbemClassObject_Helper.getCOMInterface(pInParams);
                wbemtlb.IWbemObjectSink _temp_pResponseHandler = (wbemtlb.IWbemObjectSink) (object) __IWbemObjectSink_Helper.getCOMInterface(pResponseHandler);
                this.__obj.ExecMethodAsync(_temp_strObjectPath, _temp_strMethodName, lFlags, _temp_pCtx, _temp_pInParams, _temp_pResponseHandler);
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.ExecNotificationQuery.<BR>
        /// original parameter(s): <BR>
        /// strQueryLanguage: java.lang.String<BR>
        /// strQuery: java.lang.String<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// ppEnum: com.peltevik.api.wbem.IEnumWbemClassObject[]
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void ExecNotificationQuery(System.String strQueryLanguage, System.String strQuery, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IEnumWbemClassObject[] ppEnum) {
            // Both the query language and the query text are converted with toSystemString and
            // passed on unchanged. This method never inspects either string, so any check of their
            // content happens in the COM object.
            try {
                string _temp_strQueryLanguage = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strQueryLanguage);
                string _temp_strQuery = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strQuery);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                // As in the other enumerator methods, the slot starts null and ppEnum[0] is
                // ignored.
                wbemtlb.IEnumWbemClassObject _temp_ppEnum = (wbemtlb.IEnumWbemClassObject) null;
                this.__obj.ExecNotificationQuery(_temp_strQueryLanguage, _temp_strQuery, lFlags, _temp_pCtx, ref _temp_ppEnum);
                if (ppEnum != null) {
                    ppEnum[0] = (com.peltevik.api.wbem.IEnumWbemClassObject) __IEnumWbemClassObject_Helper.getJavaCOMInterfaceWrapper(_temp_ppEnum);
                }
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.ExecNotificationQueryAsync.<BR>
        /// original parameter(s): <BR>
        /// strQueryLanguage: java.lang.String<BR>
        /// strQuery: java.lang.String<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// pResponseHandler: com.peltevik.api.wbem.IWbemObjectSink
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void ExecNotificationQueryAsync(System.String strQueryLanguage, System.String strQuery, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler) {
            // Same inputs as ExecNotificationQuery, but results go to the converted sink instead
            // of an enumerator slot.
            try {
                string _temp_strQueryLanguage = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strQueryLanguage);
                string _temp_strQuery = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strQuery);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                wbemtlb.IWbemObjectSink _temp_pResponseHandler = (wbemtlb.IWbemObjectSink) (object) __IWbemObjectSink_Helper.getCOMInterface(pResponseHandler);
                this.__obj.ExecNotificationQueryAsync(_temp_strQueryLanguage, _temp_strQuery, lFlags, _temp_pCtx, _temp_pResponseHandler);
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.ExecQuery.<BR>
        /// original parameter(s): <BR>
        /// strQueryLanguage: java.lang.String<BR>
        /// strQuery: java.lang.String<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// ppEnum: com.peltevik.api.wbem.IEnumWbemClassObject[]
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void ExecQuery(System.String strQueryLanguage, System.String strQuery, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IEnumWbemClassObject[] ppEnum) {
            // Same steps as ExecNotificationQuery with a different COM method. The returned
            // enumerator reaches ppEnum[0] through __IEnumWbemClassObject_Helper.
            try {
                string _temp_strQueryLanguage = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strQueryLanguage);
                string _temp_strQuery = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strQuery);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                wbemtlb.IEnumWbemClassObject _temp_ppEnum = (wbemtlb.IEnumWbemClassObject) null;
                this.__obj.ExecQuery(_temp_strQueryLanguage, _temp_strQuery, lFlags, _temp_pCtx, ref _temp_ppEnum);
                if (ppEnum != null) {
                    ppEnum[0] = (com.peltevik.api.wbem.IEnumWbemClassObject) __IEnumWbemClassObject_Helper.getJavaCOMInterfaceWrapper(_temp_ppEnum);
                }
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.ExecQueryAsync.<BR>
        /// original parameter(s): <BR>
        /// strQueryLanguage: java.lang.String<BR>
        /// strQuery: java.lang.String<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// pResponseHandler: com.peltevik.api.wbem.IWbemObjectSink
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void ExecQueryAsync(System.String strQueryLanguage, System.String strQuery, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler) {
            // Same conversions as ExecQuery, with the sink in place of the enumerator slot; the
            // method returns once the COM call does.
            try {
                string _temp_strQueryLanguage = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strQueryLanguage);
                string _temp_strQuery = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strQuery);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                wbemtlb.IWbemObjectSink _temp_pResponseHandler = (wbemtlb.IWbemObjectSink) (object) __IWbemObjectSink_Helper.getCOMInterface(pResponseHandler);
                this.__obj.ExecQueryAsync(_temp_strQueryLanguage, _temp_strQuery, lFlags, _temp_pCtx, _temp_pResponseHandler);
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.GetObject.<BR>
        /// original parameter(s): <BR>
        /// strObjectPath: java.lang.String<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// ppObject: com.peltevik.api.wbem.IWbemClassObject[]<BR>
        /// ppCallResult: com.peltevik.api.wbem.IWbemCallResult[]
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public virtual void GetObject(System.String strObjectPath, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemClassObject[] ppObject, com.peltevik.api.wbem.IWbemCallResult[] ppCallResult) {
            // Like ExecMethod, this method has two in-and-out slots. The current ppObject element
            // is converted and sent in, and the object the COM call returns replaces it.
            try {
                string _temp_strObjectPath = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strObjectPath);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                // A null ppObject sends null through the class-object helper. A zero-length
                // ppObject or ppCallResult throws before the COM call, because each array is
                // indexed while the arguments are built.
                wbemtlb.WbemClassObject _temp_ppObject = (wbemtlb.WbemClassObject) (object) __IWbemClassObject_Helper.getCOMInterface((ppObject != null) ? ppObject[0] : null);
                wbemtlb.IWbemCallResult _temp_ppCallResult = (wbemtlb.IWbemCallResult) __IWbemCallResult_Helper.getCOMInterface((ppCallResult != null) ? ppCallResult[0] : null);
                this.__obj.GetObject(_temp_strObjectPath, lFlags, _temp_pCtx, ref _temp_ppObject, ref _temp_ppCallResult);
                // The two write-backs are independent. A caller may pass null for either array to
                // discard that result and still receive the other.
                if (ppObject != null) {
                    ppObject[0] = (com.peltevik.api.wbem.IWbemClassObject) __IWbemClassObject_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemClassObject) _temp_ppObject);
                }
                if (ppCallResult != null) {
                    ppCallResult[0] = (com.peltevik.api.wbem.IWbemCallResult) __IWbemCallResult_Helper.getJavaCOMInterfaceWrapper(_temp_ppCallResult);
                }
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.GetObjectAsync.<BR>
        /// original parameter(s): <BR>
        /// strObjectPath: java.lang.String<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// pResponseHandler: com.peltevik.api.wbem.IWbemObjectSink
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void GetObjectAsync(System.String strObjectPath, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler) {
            // Same shape as the other Async methods, taking an object path, flags, a context and
            // the sink.
            try {
                string _temp_strObjectPath = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strObjectPath);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                wbemtlb.IWbemObjectSink _temp_pResponseHandler = (wbemtlb.IWbemObjectSink) (object) __IWbemObjectSink_Helper.getCOMInterface(pResponseHandler);
                this.__obj.GetObjectAsync(_temp_strObjectPath, lFlags, _temp_pCtx, _temp_pResponseHandler);
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Checks whether a given object is of the derived type.<BR>
        /// original parameter(s): <BR>
        /// obj: java.lang.Object<BR>
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32777)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static bool IsInstanceOf(object obj) {
            // Mirrors the unwrapping in AttemptQI but only answers yes or no. It builds no wrapper
            // and caches nothing.
            if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) {
                obj = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) obj).getJCCW();
            } else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper) {
                obj = (com.ms.vjsharp.com.IJavaCOMClassWrapper) obj;
            } else {
                // For null the is test yields false. A plain object counts only if it already
                // implements the Java-style interface.
                return obj is com.peltevik.api.wbem.IWbemServices;
            }
            com.ms.vjsharp.com.IJavaCOMClassWrapper tempjccw = (com.ms.vjsharp.com.IJavaCOMClassWrapper) obj;
            object _temp_obj = tempjccw.getCOMObject();
            // For wrapped objects the test is on the underlying COM object. A true result means
            // AttemptQI on the same argument gets past its wbemtlb.IWbemServices cast.
            return _temp_obj is wbemtlb.IWbemServices;
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.OpenNamespace.<BR>
        /// original parameter(s): <BR>
        /// strNamespace: java.lang.String<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// ppWorkingNamespace: com.peltevik.api.wbem.IWbemServices[]<BR>
        /// ppResult: com.peltevik.api.wbem.IWbemCallResult[]
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenNamespace(System.String strNamespace, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemServices[] ppWorkingNamespace, com.peltevik.api.wbem.IWbemCallResult[] ppResult) {
            // The namespace that comes back is itself an IWbemServices. This class's own static
            // getCOMInterface and getJavaCOMInterfaceWrapper therefore convert it in both
            // directions, instead of another helper.
            try {
                string _temp_strNamespace = (string) com.ms.vjsharp.com.COMMarshaller.toSystemString(strNamespace);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                // Any element already in ppWorkingNamespace[0] is unwrapped by getCOMInterface. If
                // it is not one of the wrapper kinds that method accepts, ComError is thrown
                // before the COM call, and the catch converts it.
                wbemtlb.IWbemServices _temp_ppWorkingNamespace = (wbemtlb.IWbemServices) getCOMInterface((ppWorkingNamespace != null) ? ppWorkingNamespace[0] : null);
                wbemtlb.IWbemCallResult _temp_ppResult = (wbemtlb.IWbemCallResult) __IWbemCallResult_Helper.getCOMInterface((ppResult != null) ? ppResult[0] : null);
                this.__obj.OpenNamespace(_temp_strNamespace, lFlags, _temp_pCtx, ref _temp_ppWorkingNamespace, ref _temp_ppResult);
                if (ppWorkingNamespace != null) {
                    // Each call builds the wrapper through getJavaCOMInterfaceWrapper, which keeps
                    // no cache. Wrapper identity therefore cannot show whether two calls reached
                    // the same namespace.
                    ppWorkingNamespace[0] = (com.peltevik.api.wbem.IWbemServices) getJavaCOMInterfaceWrapper(_temp_ppWorkingNamespace);
                }
                if (ppResult != null) {
                    ppResult[0] = (com.peltevik.api.wbem.IWbemCallResult) __IWbemCallResult_Helper.getJavaCOMInterfaceWrapper(_temp_ppResult);
                }
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.PutClass.<BR>
        /// original parameter(s): <BR>
        /// pObject: com.peltevik.api.wbem.IWbemClassObject<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// ppCallResult: com.peltevik.api.wbem.IWbemCallResult[]
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void PutClass(com.peltevik.api.wbem.IWbemClassObject pObject, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemCallResult[] ppCallResult) {
            // The class definition to store is converted with the class-object helper and checked
            // against wbemtlb.WbemClassObject; only the call-result slot comes back.
            try {
                wbemtlb.WbemClassObject _temp_pObject = (wbemtlb.WbemClassObject) (object) __IWbemClassObject_Helper.getCOMInterface(pObject);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                wbemtlb.IWbemCallResult _temp_ppCallResult = (wbemtlb.IWbemCallResult) __IWbemCallResult_Helper.getCOMInterface((ppCallResult != null) ? ppCallResult[0] : null);
                this.__obj.PutClass(_temp_pObject, lFlags, _temp_pCtx, ref _temp_ppCallResult);
                if (ppCallResult != null) {
                    ppCallResult[0] = (com.peltevik.api.wbem.IWbemCallResult) __IWbemCallResult_Helper.getJavaCOMInterfaceWrapper(_temp_ppCallResult);
                }
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.PutClassAsync.<BR>
        /// original parameter(s): <BR>
        /// pObject: com.peltevik.api.wbem.IWbemClassObject<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// pResponseHandler: com.peltevik.api.wbem.IWbemObjectSink
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void PutClassAsync(com.peltevik.api.wbem.IWbemClassObject pObject, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler) {
            // Same inputs as PutClass, with the sink in place of the call-result slot.
            try {
                wbemtlb.WbemClassObject _temp_pObject = (wbemtlb.WbemClassObject) (object) __IWbemClassObject_Helper.getCOMInterface(pObject);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                wbemtlb.IWbemObjectSink _temp_pResponseHandler = (wbemtlb.IWbemObjectSink) (object) __IWbemObjectSink_Helper.getCOMInterface(pResponseHandler);
                this.__obj.PutClassAsync(_temp_pObject, lFlags, _temp_pCtx, _temp_pResponseHandler);
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.PutInstance.<BR>
        /// original parameter(s): <BR>
        /// pInst: com.peltevik.api.wbem.IWbemClassObject<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// ppCallResult: com.peltevik.api.wbem.IWbemCallResult[]
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void PutInstance(com.peltevik.api.wbem.IWbemClassObject pInst, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemCallResult[] ppCallResult) {
            // Same flow as PutClass, with an instance in place of a class definition. The
            // call-result slot is sent in and written back.
            try {
                wbemtlb.WbemClassObject _temp_pInst = (wbemtlb.WbemClassObject) (object) __IWbemClassObject_Helper.getCOMInterface(pInst);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                wbemtlb.IWbemCallResult _temp_ppCallResult = (wbemtlb.IWbemCallResult) __IWbemCallResult_Helper.getCOMInterface((ppCallResult != null) ? ppCallResult[0] : null);
                this.__obj.PutInstance(_temp_pInst, lFlags, _temp_pCtx, ref _temp_ppCallResult);
                if (ppCallResult != null) {
                    ppCallResult[0] = (com.peltevik.api.wbem.IWbemCallResult) __IWbemCallResult_Helper.getJavaCOMInterfaceWrapper(_temp_ppCallResult);
                }
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.PutInstanceAsync.<BR>
        /// original parameter(s): <BR>
        /// pInst: com.peltevik.api.wbem.IWbemClassObject<BR>
        /// lFlags: int<BR>
        /// pCtx: com.peltevik.api.wbem.IWbemContext<BR>
        /// pResponseHandler: com.peltevik.api.wbem.IWbemObjectSink
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void PutInstanceAsync(com.peltevik.api.wbem.IWbemClassObject pInst, int lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler) {
            // Same inputs as PutInstance, with the sink in place of the call-result slot.
            try {
                wbemtlb.WbemClassObject _temp_pInst = (wbemtlb.WbemClassObject) (object) __IWbemClassObject_Helper.getCOMInterface(pInst);
                wbemtlb.WbemContext _temp_pCtx = (wbemtlb.WbemContext) (object) __IWbemContext_Helper.getCOMInterface(pCtx);
                wbemtlb.IWbemObjectSink _temp_pResponseHandler = (wbemtlb.IWbemObjectSink) (object) __IWbemObjectSink_Helper.getCOMInterface(pResponseHandler);
                this.__obj.PutInstanceAsync(_temp_pInst, lFlags, _temp_pCtx, _temp_pResponseHandler);
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Wrapper method for com.peltevik.api.wbem.IWbemServices.QueryObjectSink.<BR>
        /// original parameter(s): <BR>
        /// lFlags: int<BR>
        /// ppResponseHandler: com.peltevik.api.wbem.IWbemObjectSink[]
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void QueryObjectSink(int lFlags, com.peltevik.api.wbem.IWbemObjectSink[] ppResponseHandler) {
            // The only method that passes no objects in. The COM call fills a sink, which the sink
            // helper wraps into ppResponseHandler[0]. As with the enumerator methods, the incoming
            // slot value is ignored.
            try {
                wbemtlb.IWbemObjectSink _temp_ppResponseHandler = (wbemtlb.IWbemObjectSink) null;
                this.__obj.QueryObjectSink(lFlags, ref _temp_ppResponseHandler);
                // If ppResponseHandler is null, the sink the COM object produced is dropped once
                // this method returns.
                if (ppResponseHandler != null) {
                    ppResponseHandler[0] = (com.peltevik.api.wbem.IWbemObjectSink) __IWbemObjectSink_Helper.getJavaCOMInterfaceWrapper(_temp_ppResponseHandler);
                }
            } catch (System.Exception _exception) {
                throw com.ms.vjsharp.com.COMMarshaller.getJavaException(_exception);
            }
        }

        /// <summary>
        /// Returns the wrapped .Net Com Callable Object. <BR>
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32777)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static wbemtlb.IWbemServices getCOMInterface(object obj) {
            // Null passes through as null. The instance methods rely on this when they hand an
            // empty or missing slot straight to this method.
            if (obj == null) {
                return null;
            }
            object _temp_obj = null;
            // The kinds are tried in this order. An interface wrapper, such as an instance of this
            // class, is followed through getJCCW to its class wrapper's COM object. A class
            // wrapper gives its COM object directly, and an ICOMAccessable gives its
            // getNETCallableWrapper result.
            if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) {
                _temp_obj = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) obj).getJCCW().getCOMObject();
            } else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper) {
                _temp_obj = ((com.ms.vjsharp.com.IJavaCOMClassWrapper) obj).getCOMObject();
            } else if (obj is com.ms.vjsharp.com.ICOMAccessable) {
                _temp_obj = ((com.ms.vjsharp.com.ICOMAccessable) obj).getNETCallableWrapper();
            } else {
                // Any other object is rejected with ComError rather than cast, including a plain
                // object that implements the Java-style interface without being one of these
                // kinds.
                throw new com.ms.com.ComError("Invalid COM Object");
            }
            // The cast can still fail with InvalidCastException when the unwrapped object is some
            // other COM interface. Nothing in this method converts that exception.
            return (wbemtlb.IWbemServices) _temp_obj;
        }

        /// <summary>
        /// Returns an array of wrapped .Net Com Callable Objects. <BR>
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32777)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static wbemtlb.IWbemServices[] getCOMInterfaceArray(object[] objArray) {
            // A null array maps to null. Otherwise the result has the same length, and element i
            // is getCOMInterface of element i. Null elements stay null, and an empty input gives
            // an empty array.
            if (objArray == null) {
                return null;
            }
            wbemtlb.IWbemServices[] newArray;
            int len = objArray.Length;
            if (len >= 0) {
            } else {
                throw new java.lang.NegativeArraySizeException();
            }
            newArray = new wbemtlb.IWbemServices[len];
            for (int i = 0; i < newArray.Length; i++) {
                // A bad element stops the loop with ComError or InvalidCastException, and the
                // partly filled array is never returned.
                newArray[i] = getCOMInterface(objArray[i]);
            }
            return newArray;
        }

        /// <summary>
        /// Returns the cached Java COM class wrapper, or creates a new one for the definition. <BR>
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual com.ms.vjsharp.com.IJavaCOMClassWrapper getJCCW() {
            // Instances built by getJavaCOMInterfaceWrapper start with no class wrapper. The first
            // call wraps __obj in a CUnknown and keeps it, so later calls, and getCOMInterface on
            // this object, reach that same one.
            if (__jccw_obj == null) {
                __jccw_obj = new com.ms.com.CUnknown(__obj);
            }
            return __jccw_obj;
        }

        /// <summary>
        /// Uses a .Net Com Callable Object or a class factory to build an instance of the Java COM Wrapper. <BR>
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32777)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static com.peltevik.api.wbem.IWbemServices getJavaCOMInterfaceWrapper(wbemtlb.IWbemServices obj) {
            // A null COM object gives a null wrapper, which lets OpenNamespace write null into
            // ppWorkingNamespace[0] when the COM call returns no namespace.
            if (obj == null) {
                return null;
            }

            // Suppose the COM object is an INETCallableWrapper whose getWrappedObject already
            // implements the Java-style interface. That wrapped object is returned itself, so an
            // implementation passed into COM and handed back comes out as the same object rather
            // than a wrapper around it.
            if (obj is com.ms.vjsharp.com.INETCallableWrapper) {
                com.ms.vjsharp.com.INETCallableWrapper helper = (com.ms.vjsharp.com.INETCallableWrapper) (object) obj;
                object jw = helper.getWrappedObject();
                if (jw is com.peltevik.api.wbem.IWbemServices) {
                    return (com.peltevik.api.wbem.IWbemServices) jw;
                } else {
                    // Otherwise, and for any other COM object, a new wrapper with no class wrapper
                    // is built. Nothing is cached, so two calls with the same COM object return
                    // two different wrappers.
                    return new __IWbemServices_Helper(obj);
                }
            } else {
                return new __IWbemServices_Helper(obj);
            }
        }

        /// <summary>
        /// Uses a .Net Com Callable Object or a class factory to build an instance of the Java COM Wrapper. <BR>
        /// original parameter(s): <BR>
        /// System.Object<BR>
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32777)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static com.peltevik.api.wbem.IWbemServices getJavaCOMInterfaceWrapper(object obj) {
            // The cast runs outside any try. Null becomes null, and an object that is not a
            // wbemtlb.IWbemServices throws InvalidCastException here.
            return getJavaCOMInterfaceWrapper((wbemtlb.IWbemServices) obj);
        }

        /// <summary>
        /// Fills an array of Java COM Wrapper objects that correspond to the specified array of .Net Com Callable Objects. <BR>
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32777)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void getJavaCOMInterfaceWrapperArray(wbemtlb.IWbemServices[] sysObjArray, com.peltevik.api.wbem.IWbemServices[] javaArray) {
            // Does nothing when either array is null, leaving javaArray as it was.
            if ((sysObjArray == null) || (javaArray == null)) {
                return ;
            }

            // Only the overlap is converted. With three COM objects and a javaArray of length 2,
            // len is min(2, 3) = 2, so elements 0 and 1 are filled and the third COM object is
            // ignored. A longer javaArray keeps its extra elements.
            int len = (javaArray.Length < sysObjArray.Length) ? javaArray.Length : sysObjArray.Length;
            for (int i = 0; i < len; i++) {
                javaArray[i] = getJavaCOMInterfaceWrapper(sysObjArray[i]);
            }
        }
    }

}
