using System.ComponentModel;
using System.Runtime.InteropServices;

namespace com.peltevik.api.wbem.JCW
{
	/// <summary>
	/// This class provides methods to help the JCW wrapper IEnumWbemClassObject implement the interface.
	/// The JCW wrapper IEnumWbemClassObject will call these methods to do its work.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[ComVisible(false)]
	public class __IEnumWbemClassObject_Helper : IEnumWbemClassObject, com.ms.vjsharp.com.IJavaCOMInterfaceWrapper
	{
		private wbemtlb.IEnumWbemClassObject __obj;
		private com.ms.vjsharp.com.IJavaCOMClassWrapper __jccw_obj;

		/// <summary>constructor wrapping a COM object and its JCCW</summary>
		/// <param name="obj">the actual COM object</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private __IEnumWbemClassObject_Helper(wbemtlb.IEnumWbemClassObject obj, com.ms.vjsharp.com.IJavaCOMClassWrapper jccw) {
			this.__obj = obj;
			this.__jccw_obj = jccw;
		}

		/// <summary>constructor wrapping a COM object</summary>
		/// <param name="obj">the actual C# object</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private __IEnumWbemClassObject_Helper(wbemtlb.IEnumWbemClassObject obj) {
			this.__obj = obj;
			this.__jccw_obj = null;
		}

		/// <summary>
		/// Attempt to obtain a reference to a IEnumWbemClassObject from an object. A runtime exception is thrown if
		/// A reference can not be obtained.
		/// </summary>
		/// <param name="obj">Source object.</param>
		/// <returns>The IEnumWbemClassObject reference</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static IEnumWbemClassObject AttemptQI(object obj) {
			com.ms.vjsharp.com.IJavaCOMClassWrapper jccw = null;

			if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) {
				jccw = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW();
			}
			else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper) {
				jccw = (com.ms.vjsharp.com.IJavaCOMClassWrapper)obj;
			}
			else {
				// Objects that are not wrappers are cast directly. Null passes through as null,
				// and any other type throws InvalidCastException.
				return (IEnumWbemClassObject)obj;
			}

			/////////////////  Get the C# object from the JCCW

			object rawObject = jccw.getCOMObject();

			// This cast throws if the COM object does not support the interface. AttemptQI never
			// returns null on this path.
			wbemtlb.IEnumWbemClassObject sysObj = (wbemtlb.IEnumWbemClassObject)rawObject;

			//////////////////  Get the JCW helper object from the JCCW.
			//We only use one helper object per JCCW. So check to see if we already have one.

			__IEnumWbemClassObject_Helper newVar_helperObj = (__IEnumWbemClassObject_Helper)jccw.getInterfaceWrapper("com.peltevik.api.wbem.JCW.__IEnumWbemClassObject_Helper");

			// Only one helper is kept per JCCW, stored under this class's full name. Later lookups
			// on the same JCCW therefore return the same wrapper instance.
			if ( newVar_helperObj == null) {
				newVar_helperObj = new __IEnumWbemClassObject_Helper(sysObj, jccw);
				jccw.setInterfaceWrapper("com.peltevik.api.wbem.JCW.__IEnumWbemClassObject_Helper", (object)newVar_helperObj);
			}

			return newVar_helperObj;
		}

		/* Clone method  */
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Clone(IEnumWbemClassObject[] ppEnum) {
			try {
				wbemtlb.IEnumWbemClassObject d_ppEnum = null;

				__obj.Clone(ref d_ppEnum);

				// A null ppEnum discards the clone. Otherwise the array must have an element 0.
				if (ppEnum != null) {
					ppEnum[0] = getJavaCOMInterfaceWrapper(d_ppEnum);
				}
			}
			catch (System.Exception __ex) {
				// Every exception, including cast failures, is converted to the Java-side
				// exception before leaving the method.
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(__ex);
			}
		}

		/// <summary>Test if a java reference can be mapped to the IEnumWbemClassObject language</summary>
		/// <param name="obj">Source object</param>
		/// <returns>whether or not it could be mapped.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static bool IsInstanceOf(object obj) {
			com.ms.vjsharp.com.IJavaCOMClassWrapper jccw = null;

			if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) {
				jccw = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW();
			}
			else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper) {
				jccw = (com.ms.vjsharp.com.IJavaCOMClassWrapper)obj;
			}
			else {
				// Returns false for null.
				return obj is IEnumWbemClassObject;
			}

			/////////////////  Get the C# object from the JCCW

			object rawObject = jccw.getCOMObject();

			return rawObject is wbemtlb.IEnumWbemClassObject;
		}

		/* Next method  */
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Next(int lTimeout, int uCount, IWbemClassObject[] apObjects, int[] puReturned) {
			try {
				// A negative int becomes a large unsigned value in an unchecked context. For
				// example, -1 becomes 4294967295.
				uint d_uCount = (uint)uCount;
				wbemtlb.WbemClassObject d_apObjects = null;
				// The caller's puReturned[0] is passed in as the starting value, and 0 is used
				// when the array is null. The call then overwrites it with the count actually
				// returned.
				uint d_puReturned = (uint)((puReturned != null) ? puReturned[0] : 0);

				__obj.Next(lTimeout, d_uCount, ref d_apObjects, ref d_puReturned);

				if (apObjects != null) {
					// Only slot 0 of apObjects is written, because the native call fills a single
					// object reference here. Callers must size apObjects to at least 1.
					apObjects[0] = __IWbemClassObject_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemClassObject)d_apObjects);
				}

				if (puReturned != null) {
					puReturned[0] = (int)d_puReturned;
				}
			}
			catch (System.Exception __ex) {
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(__ex);
			}
		}

		/* NextAsync method  */
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void NextAsync(int uCount, IWbemObjectSink pSink) {
			try {
				uint d_uCount = (uint)uCount;
				wbemtlb.IWbemObjectSink d_pSink = __IWbemObjectSink_Helper.getCOMInterface(pSink);

				__obj.NextAsync(d_uCount, d_pSink);
			}
			catch (System.Exception __ex) {
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(__ex);
			}
		}

		/* Reset method  */
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Reset() {
			try {
				__obj.Reset();
			}
			catch (System.Exception __ex) {
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(__ex);
			}
		}

		/* Skip method  */
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Skip(int lTimeout, int nCount) {
			try {
				uint d_nCount = (uint)nCount;

				__obj.Skip(lTimeout, d_nCount);
			}
			catch (System.Exception __ex) {
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(__ex);
			}
		}

		/// <summary>Assign a java object of type IEnumWbemClassObject to a wbemtlb.IEnumWbemClassObject variable, obj</summary>
		/// <param name="obj">Source object.</param>
		/// <returns>The result language object.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static wbemtlb.IEnumWbemClassObject getCOMInterface(object obj) {
			if ( obj == null)
				return null;

			object rawObj = null;
			if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper) {
				rawObj = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW().getCOMObject();
			} else if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper) {
				rawObj = ((com.ms.vjsharp.com.IJavaCOMClassWrapper)obj).getCOMObject();
			} else if (obj is com.ms.vjsharp.com.ICOMAccessable) {
				rawObj = ((com.ms.vjsharp.com.ICOMAccessable)obj).getNETCallableWrapper();
			}  else {
				// Anything that is neither a wrapper nor COM-accessible is rejected here instead
				// of being cast.
				throw new com.ms.com.ComError("Invalid COM Object");
			}

			return (wbemtlb.IEnumWbemClassObject)rawObj;
		}

		/// <summary>Assign an array of java objects of type IEnumWbemClassObject to an array of wbemtlb.IEnumWbemClassObject, objArray</summary>
		/// <param name="objArray">Source objects.</param>
		/// <returns>The result language object.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static wbemtlb.IEnumWbemClassObject[] getCOMInterfaceArray(object[] objArray) {
			if ( objArray == null)
				return null;

			wbemtlb.IEnumWbemClassObject[] __sysArray;

			int numItems = objArray.Length;
			__sysArray = new wbemtlb.IEnumWbemClassObject[numItems];
			// A null element maps to null; an element of an unsupported type throws and aborts the
			// whole conversion.
			for ( int i = 0; i < __sysArray.Length; i++) {
				__sysArray[i] = getCOMInterface(objArray[i]);
			}

			return __sysArray;
		}

		/// <summary>Retrieve the JCCW object associated with this JCW.</summary>
		/// <returns>The JCCW.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual com.ms.vjsharp.com.IJavaCOMClassWrapper getJCCW() {
			if (__jccw_obj == null)
			{
				// The JCCW is created lazily for helpers built without one, and it is kept for
				// later calls.
				__jccw_obj = new com.ms.com.CUnknown((object)__obj);
			}

			return __jccw_obj;
		}

		/// <summary>Assign an object of type wbemtlb.IEnumWbemClassObject to an object of type IEnumWbemClassObject, obj</summary>
		/// <param name="obj">Source object.</param>
		/// <returns>The result object.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static IEnumWbemClassObject getJavaCOMInterfaceWrapper(wbemtlb.IEnumWbemClassObject obj) {
			if ( obj == null)
				return null;

			// If the COM reference is a callable wrapper around an object that already implements
			// the interface, that object is returned instead of being wrapped a second time.
			if ((object)obj is com.ms.vjsharp.com.INETCallableWrapper) {
				object wrappedObj = ((com.ms.vjsharp.com.INETCallableWrapper)(object)obj).getWrappedObject();
				if (wrappedObj is IEnumWbemClassObject)
					return (IEnumWbemClassObject)wrappedObj;
				else
					return new __IEnumWbemClassObject_Helper(obj);
			} else {
				// Helpers made here get no JCCW and are not cached, so each call produces a new
				// instance.
				return new __IEnumWbemClassObject_Helper(obj);
			}
		}

		/// <summary>Assign an object to an object of type IEnumWbemClassObject, obj</summary>
		/// <param name="obj">Source object.</param>
		/// <returns>The result object.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static IEnumWbemClassObject getJavaCOMInterfaceWrapper(object obj) {
			return getJavaCOMInterfaceWrapper((wbemtlb.IEnumWbemClassObject)obj);
		}

		/// <summary>Assign an array of wbemtlb.IEnumWbemClassObject objects to an array of IEnumWbemClassObject; helper method</summary>
		/// <param name="sysObjArray">Source objects.</param>
		/// <param name="javaArray">Result objects.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void getJavaCOMInterfaceWrapperArray(wbemtlb.IEnumWbemClassObject[] sysObjArray, IEnumWbemClassObject[] javaArray) {
			if ( (sysObjArray == null) || (javaArray == null) ) {
				return;
			}

			// Only the overlapping part of the two arrays is converted, and the rest of javaArray
			// is left as it was. For example, lengths 5 and 3 convert 3 entries.
			int minLength = javaArray.Length >= sysObjArray.Length ? sysObjArray.Length : javaArray.Length;

			for ( int i = 0; i < minLength; i++ ) {
				javaArray[i] = getJavaCOMInterfaceWrapper(sysObjArray[i]);
			}
		}
	}
}
