/*
 * Lets Java code call a COM status-text object through IWbemStatusCodeText. Each instance holds
 * one COM object in __obj and forwards both lookups to it. On the way it casts the locale id to
 * unsigned, copies the returned string into the one-element out array and turns any exception into
 * a Java exception. The static members convert between the two sides: AttemptQI and
 * getJavaCOMInterfaceWrapper build views, and getCOMInterface and its array form unwrap them.
 */
namespace com.peltevik.api.wbem.JCW
{
	using System;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	[ComVisible(false)]
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/peltevik/api/wbem/IWbemStatusCodeText;com/ms/vjsharp/com/IJavaCOMInterfaceWrapper;")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class __IWbemStatusCodeText_Helper : com.ms.com.IUnknown, com.peltevik.api.wbem.IWbemStatusCodeText, com.ms.vjsharp.com.IJavaCOMInterfaceWrapper{
		/// <summary>
		/// Keeps the class wrapper the COM object came from, so getJCCW returns it instead of
		/// building a new one.
		/// </summary>
		[ com.ms.vjsharp.cor.JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private __IWbemStatusCodeText_Helper(wbemtlb.IWbemStatusCodeText obj, com.ms.vjsharp.com.IJavaCOMClassWrapper jccw){
			__obj = obj;
			__jccw_obj = jccw;
		}
		
		[ com.ms.vjsharp.cor.JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private __IWbemStatusCodeText_Helper(wbemtlb.IWbemStatusCodeText obj){
			__obj = obj;
			__jccw_obj = null;
		}
		/// <summary>
		/// Objects that are neither kind of wrapper are cast directly. A Java implementation comes
		/// back as is, null comes back null, and anything else throws InvalidCastException.
		/// </summary>
		[ com.ms.vjsharp.cor.JavaFlags(32777)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static com.peltevik.api.wbem.IWbemStatusCodeText AttemptQI(System.Object obj){
			com.ms.vjsharp.com.IJavaCOMClassWrapper jccw = null;
			if(obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper){
				jccw = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW();
			}else if(obj is com.ms.vjsharp.com.IJavaCOMClassWrapper){
				jccw = (com.ms.vjsharp.com.IJavaCOMClassWrapper) obj;
			}else
				return (com.peltevik.api.wbem.IWbemStatusCodeText)obj;
			System.Object internalObj = jccw.getCOMObject();
			// Casting the COM object to the typed interface throws InvalidCastException when the
			// object does not support that interface.
			wbemtlb.IWbemStatusCodeText newObj = (wbemtlb.IWbemStatusCodeText) internalObj;
			// One helper is cached per class wrapper under this class's full name. The key must
			// match the one passed to setInterfaceWrapper below, or each call builds a new helper.
			com.peltevik.api.wbem.JCW.__IWbemStatusCodeText_Helper newjo = (com.peltevik.api.wbem.JCW.__IWbemStatusCodeText_Helper) jccw.getInterfaceWrapper("com.peltevik.api.wbem.JCW.__IWbemStatusCodeText_Helper");
			if(newjo == null){
				newjo = new com.peltevik.api.wbem.JCW.__IWbemStatusCodeText_Helper(newObj, jccw);
				jccw.setInterfaceWrapper("com.peltevik.api.wbem.JCW.__IWbemStatusCodeText_Helper", newjo);
			}
			return newjo;
		}
		
		[ com.ms.vjsharp.cor.JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void GetErrorCodeText(System.Int32 hRes, System.Int32 LocaleId, System.Int32 lFlags, System.String[] MessageText)
		{
			try
			{
				// In the default unchecked context the bits are kept, so a LocaleId of -1 reaches
				// COM as 4294967295.
				System.UInt32 __tmp32_T2 = ((System.UInt32) LocaleId);
				System.String __tmpStr0_MessageText = null;
				__obj.GetErrorCodeText(hRes, __tmp32_T2, lFlags, out __tmpStr0_MessageText);
				// A null MessageText discards the text. An empty array throws
				// IndexOutOfRangeException, which the catch turns into a Java exception like any
				// COM failure.
				if(MessageText != null) MessageText[0] = (System.String) com.ms.vjsharp.com.COMMarshaller.toJavaString(__tmpStr0_MessageText);
			}
			catch (System.Exception __exception)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(__exception);
			}
		}
		
		[ com.ms.vjsharp.cor.JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void GetFacilityCodeText(System.Int32 hRes, System.Int32 LocaleId, System.Int32 lFlags, System.String[] MessageText)
		{
			try
			{
				System.UInt32 __tmp33_T3 = ((System.UInt32) LocaleId);
				System.String __tmpStr1_MessageText = null;
				__obj.GetFacilityCodeText(hRes, __tmp33_T3, lFlags, out __tmpStr1_MessageText);
				if(MessageText != null) MessageText[0] = (System.String) com.ms.vjsharp.com.COMMarshaller.toJavaString(__tmpStr1_MessageText);
			}
			catch (System.Exception __exception)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(__exception);
			}
		}
		
		/// <summary>
		/// For wrappers this asks whether the underlying COM object supports the interface;
		/// otherwise it is a plain Java type test, so null gives false.
		/// </summary>
		[ com.ms.vjsharp.cor.JavaFlags(32777)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static bool IsInstanceOf(System.Object obj){
			com.ms.vjsharp.com.IJavaCOMClassWrapper jccw = null;
			if(obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)
				jccw = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW();
			else if(obj is com.ms.vjsharp.com.IJavaCOMClassWrapper)
				jccw = (com.ms.vjsharp.com.IJavaCOMClassWrapper) obj;
			else 
				return obj is com.peltevik.api.wbem.IWbemStatusCodeText;
			System.Object internalObj = jccw.getCOMObject();
			return internalObj is wbemtlb.IWbemStatusCodeText;
		}
		[ com.ms.vjsharp.cor.JavaFlags(32777)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static wbemtlb.IWbemStatusCodeText getCOMInterface(object obj)
		{
			// Unlike AttemptQI, an object that is neither a wrapper nor ICOMAccessable is rejected
			// with ComError rather than cast.
			if(obj == null) return null;
			object targetObj = null;
			if(obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)
				targetObj = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW().getCOMObject();
			else if(obj is com.ms.vjsharp.com.IJavaCOMClassWrapper)
				targetObj = ((com.ms.vjsharp.com.IJavaCOMClassWrapper)obj).getCOMObject();
			else if(obj is com.ms.vjsharp.com.ICOMAccessable)
				targetObj = ((com.ms.vjsharp.com.ICOMAccessable)obj).getNETCallableWrapper();
			else
				throw new com.ms.com.ComError("Invalid COM Object");
			return (wbemtlb.IWbemStatusCodeText)targetObj;
		}

		[ com.ms.vjsharp.cor.JavaFlags(32777)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static wbemtlb.IWbemStatusCodeText[] getCOMInterfaceArray(object [] objArray)
		{
			if(objArray == null) return null;
			wbemtlb.IWbemStatusCodeText[] targetObj;
			int i;
			int arrLength = objArray.Length;
			if(arrLength >= 0){}else throw new java.lang.NegativeArraySizeException();
			targetObj = new wbemtlb.IWbemStatusCodeText[arrLength];
			// Each element goes through getCOMInterface, so null entries stay null and the first
			// invalid one throws, discarding the partial result.
			for (i = 0; i < targetObj.Length; ++i)
				targetObj[i] = getCOMInterface(objArray[i]);
			return (wbemtlb.IWbemStatusCodeText[])targetObj;
		}
		[ com.ms.vjsharp.cor.JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual com.ms.vjsharp.com.IJavaCOMClassWrapper getJCCW(){
			// Built on the first call and kept, so later calls return the same class wrapper.
			if(__jccw_obj == null)
				__jccw_obj = new com.ms.com.CUnknown(__obj);
			return __jccw_obj;
		}
		[ com.ms.vjsharp.cor.JavaFlags(32777)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static com.peltevik.api.wbem.IWbemStatusCodeText getJavaCOMInterfaceWrapper(wbemtlb.IWbemStatusCodeText obj){
			if(obj == null) return null;
			// A callable wrapper around a Java object that already implements the interface gives
			// back that object itself, so a round trip does not wrap a wrapper. Every other path
			// makes a fresh, uncached helper.
			if(obj is com.ms.vjsharp.com.INETCallableWrapper){
				System.Object wrappedObj = ((com.ms.vjsharp.com.INETCallableWrapper) obj).getWrappedObject();
				if(wrappedObj is com.peltevik.api.wbem.IWbemStatusCodeText)
					return (com.peltevik.api.wbem.IWbemStatusCodeText) wrappedObj;
				return new com.peltevik.api.wbem.JCW.__IWbemStatusCodeText_Helper(obj);
			}
			return new com.peltevik.api.wbem.JCW.__IWbemStatusCodeText_Helper(obj);
		}

		[ com.ms.vjsharp.cor.JavaFlags(32777)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static com.peltevik.api.wbem.IWbemStatusCodeText getJavaCOMInterfaceWrapper(object obj)
		{
			// The cast throws InvalidCastException for objects lacking the COM interface; null
			// passes through and yields null.
			return getJavaCOMInterfaceWrapper(((wbemtlb.IWbemStatusCodeText)obj));
		}

		[ com.ms.vjsharp.cor.JavaFlags(32777)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void getJavaCOMInterfaceWrapperArray(wbemtlb.IWbemStatusCodeText[] sysObjArray, com.peltevik.api.wbem.IWbemStatusCodeText[] javaArray)
		{
			if(sysObjArray == null || javaArray == null) return;
			// Only the shorter length is converted: 5 COM objects going into a Java array of 3
			// fill slots 0 to 2 only.
			int len = javaArray.Length >= sysObjArray.Length ? sysObjArray.Length : javaArray.Length;
			for(int i = 0; i < len; ++i)
				javaArray[i] = getJavaCOMInterfaceWrapper(sysObjArray[i]);
		}
		private wbemtlb.IWbemStatusCodeText __obj;
		private com.ms.vjsharp.com.IJavaCOMClassWrapper __jccw_obj;
	}
}
