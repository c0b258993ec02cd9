/*
 * Adapts calls made with the wbemtlb WbemClassObject and IWbemQualifierSet types onto an
 * IWbemClassObject passed in as _java_obj, with one static method per operation. Each method
 * converts its inputs with COMMarshaller or the __IWbemClassObject_Helper and
 * __IWbemQualifierSet_Helper wrappers. It then calls the matching method on _java_obj, using
 * one-element arrays as out slots, and copies their contents back into the caller's ref
 * parameters. A ComSuccessException with HResult 0 is dropped. One with any other HResult is held
 * until the finally block and rethrown after the outputs are written. The methods share no state,
 * so any call order comes from _java_obj itself.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.com;
using com.ms.vjsharp.com;
namespace com.peltevik.api.wbem.JCW {
	/// <summary>
	/// Holds only static forwarding methods and no fields. The attributes hide it from editor
	/// member lists and keep it from being visible to COM.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never), ComVisible(false)]
	public class __IWbemClassObject_NCW_Helper {
		/// <summary>
		/// The constructor does nothing; every other member is static, so an instance carries no
		/// state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public __IWbemClassObject_NCW_Helper() {}
		/// <summary>
		/// Forwards lEnumFlags unchanged and returns nothing, so only exceptions tell the caller
		/// the outcome.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void BeginEnumeration(IWbemClassObject _java_obj, int lEnumFlags) {
			// Stays null unless a ComSuccessException with a nonzero HResult is caught; the
			// finally block reads it.
			Exception exc = null;
			try {
				try {
					_java_obj.BeginEnumeration(lEnumFlags);
				}
				catch (ComSuccessException e){
					// For example, a ComSuccessException carrying 0 ends the call normally, while
					// one carrying any other value is saved here and rethrown later.
					if (e.getHResult() != 0)
						 exc = e;
				}
				return;
			}
			catch (Exception __exception__) {
				// Every other exception, including one raised while converting arguments outside
				// the inner try, goes through COMMarshaller.getCOMException and the result is
				// thrown.
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				// Runs after the normal return too, so a saved nonzero success code still surfaces
				// as an exception. If the outer catch is already throwing, this throw replaces
				// that exception.
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// Same shape as BeginEnumeration, but forwarded to BeginMethodEnumeration.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void BeginMethodEnumeration(IWbemClassObject _java_obj, int lEnumFlags) {
			Exception exc = null;
			try {
				try {
					_java_obj.BeginMethodEnumeration(lEnumFlags);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// Returns the copy through ppCopy. _java_obj is given a one-element array to fill, and
		/// copy[0] is then wrapped with __IWbemClassObject_Helper.getCOMInterface.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void Clone(IWbemClassObject _java_obj, ref wbemtlb.WbemClassObject ppCopy) {
			Exception exc = null;
			try {
				IWbemClassObject[] copy = new IWbemClassObject[1];
				// Starts null, so null is what reaches getCOMInterface if the call fills nothing.
				copy[0] = null;
				try {
					_java_obj.Clone(copy);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				// Runs even when a nonzero success code was saved, so ppCopy is set before the
				// finally block throws.
				ppCopy = (wbemtlb.WbemClassObject)__IWbemClassObject_Helper.getCOMInterface(copy[0]);
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// pCompareTo is converted in the opposite direction from Clone's result:
		/// getJavaCOMInterfaceWrapper turns it into an IWbemClassObject before the call.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void CompareTo(IWbemClassObject _java_obj, int lFlags, wbemtlb.WbemClassObject pCompareTo) {
			Exception exc = null;
			try {
				IWbemClassObject compareTo = __IWbemClassObject_Helper.getJavaCOMInterfaceWrapper(pCompareTo);
				try {
					_java_obj.CompareTo(lFlags, compareTo);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// The name is converted with COMMarshaller.toJavaString outside the inner try. A failure
		/// there lands in the outer catch, not in the ComSuccessException handler.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void Delete(IWbemClassObject _java_obj, String wszName) {
			Exception exc = null;
			try {
				String name = COMMarshaller.toJavaString(wszName);
				try {
					_java_obj.Delete(name);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// Identical to Delete except that it forwards to DeleteMethod.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void DeleteMethod(IWbemClassObject _java_obj, String wszName) {
			Exception exc = null;
			try {
				String name = COMMarshaller.toJavaString(wszName);
				try {
					_java_obj.DeleteMethod(name);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// Apart from the target there are no arguments, so nothing is converted in either
		/// direction.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void EndEnumeration(IWbemClassObject _java_obj) {
			Exception exc = null;
			try {
				try {
					_java_obj.EndEnumeration();
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// Same as EndEnumeration, forwarded to EndMethodEnumeration.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void EndMethodEnumeration(IWbemClassObject _java_obj) {
			Exception exc = null;
			try {
				try {
					_java_obj.EndMethodEnumeration();
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// pVal, pType and plFlavor are both inputs and outputs. Their current values seed the
		/// Variant and the one-element arrays, and whatever the call leaves there is copied back.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void Get(IWbemClassObject _java_obj, String wszName, int lFlags, ref Object pVal, ref int pType, ref int plFlavor) {
			Exception exc = null;
			try {
				String name = COMMarshaller.toJavaString(wszName);
				// toJavaVariant wraps the incoming pVal; after the call, toSystemObject writes the
				// Variant's content back into pVal by reference.
				com.ms.com.Variant value = COMMarshaller.toJavaVariant(pVal);
				int[] type = new int[1];
				type[0] = pType;
				int[] flavor = new int[1];
				flavor[0] = plFlavor;
				try {
					_java_obj.Get(name, lFlags, value, type, flavor);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				// The copy-back happens even when a nonzero success code was saved. A caller that
				// catches the rethrown exception still sees the updated ref values.
				COMMarshaller.toSystemObject(value, ref pVal);
				try {
					pType = type[0];
				}
				catch (NullReferenceException) {}
				try {
					plFlavor = flavor[0];
				}
				catch (NullReferenceException) {}
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// Two output slots, both starting null, receive the in and out signatures. Each slot is
		/// converted with getCOMInterface on its own.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void GetMethod(IWbemClassObject _java_obj, String wszName, int lFlags, ref wbemtlb.WbemClassObject ppInSignature, ref wbemtlb.WbemClassObject ppOutSignature) {
			Exception exc = null;
			try {
				String name = COMMarshaller.toJavaString(wszName);
				IWbemClassObject[] inSignature = new IWbemClassObject[1];
				inSignature[0] = null;
				IWbemClassObject[] outSignature = new IWbemClassObject[1];
				outSignature[0] = null;
				try {
					_java_obj.GetMethod(name, lFlags, inSignature, outSignature);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				ppInSignature = (wbemtlb.WbemClassObject)__IWbemClassObject_Helper.getCOMInterface(inSignature[0]);
				ppOutSignature = (wbemtlb.WbemClassObject)__IWbemClassObject_Helper.getCOMInterface(outSignature[0]);
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// The class name comes back in className[0] and is converted with toSystemString. The slot
		/// starts null, so null is what gets converted if the call leaves it untouched.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void GetMethodOrigin(IWbemClassObject _java_obj, String wszMethodName, ref String pstrClassName) {
			Exception exc = null;
			try {
				String methodName = COMMarshaller.toJavaString(wszMethodName);
				String[] className = new String[1];
				className[0] = null;
				try {
					_java_obj.GetMethodOrigin(methodName, className);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				pstrClassName = COMMarshaller.toSystemString(className[0]);
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// Uses __IWbemQualifierSet_Helper rather than the class-object helper because the output
		/// slot holds an IWbemQualifierSet.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void GetMethodQualifierSet(IWbemClassObject _java_obj, String wszMethod, ref wbemtlb.IWbemQualifierSet ppQualSet) {
			Exception exc = null;
			try {
				String method = COMMarshaller.toJavaString(wszMethod);
				IWbemQualifierSet[] qualSet = new IWbemQualifierSet[1];
				qualSet[0] = null;
				try {
					_java_obj.GetMethodQualifierSet(method, qualSet);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				ppQualSet = (wbemtlb.IWbemQualifierSet)__IWbemQualifierSet_Helper.getCOMInterface(qualSet[0]);
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// pQualifierVal is only converted in and is never assigned back, even though it is passed
		/// by reference. The names are collected in a SafeArray that is created before the call,
		/// then turned into a String array for pNames.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void GetNames(IWbemClassObject _java_obj, String wszQualifierName, int lFlags, ref Object pQualifierVal, ref String[] pNames) {
			Exception exc = null;
			try {
				String qualifierName = COMMarshaller.toJavaString(wszQualifierName);
				com.ms.com.Variant qualifierVal = COMMarshaller.toJavaVariant(pQualifierVal);
				SafeArray names = SafeArray.__getSafeArrayForCOMToJavaCalls(8);
				try {
					_java_obj.GetNames(qualifierName, lFlags, qualifierVal, names);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				pNames = COMMarshaller.toSystemStringArray(names);
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// Follows the same one-slot string pattern as GetMethodOrigin, with lFlags passed
		/// unchanged.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void GetObjectText(IWbemClassObject _java_obj, int lFlags, ref String pstrObjectText) {
			Exception exc = null;
			try {
				String[] objectText = new String[1];
				objectText[0] = null;
				try {
					_java_obj.GetObjectText(lFlags, objectText);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				pstrObjectText = COMMarshaller.toSystemString(objectText[0]);
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// Mirrors GetMethodOrigin but forwards a property name to GetPropertyOrigin.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void GetPropertyOrigin(IWbemClassObject _java_obj, String wszName, ref String pstrClassName) {
			Exception exc = null;
			try {
				String name = COMMarshaller.toJavaString(wszName);
				String[] className = new String[1];
				className[0] = null;
				try {
					_java_obj.GetPropertyOrigin(name, className);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				pstrClassName = COMMarshaller.toSystemString(className[0]);
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// Same flow as GetMethodQualifierSet, keyed by a property name instead of a method name.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void GetPropertyQualifierSet(IWbemClassObject _java_obj, String wszProperty, ref wbemtlb.IWbemQualifierSet ppQualSet) {
			Exception exc = null;
			try {
				String property = COMMarshaller.toJavaString(wszProperty);
				IWbemQualifierSet[] qualSet = new IWbemQualifierSet[1];
				qualSet[0] = null;
				try {
					_java_obj.GetPropertyQualifierSet(property, qualSet);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				ppQualSet = (wbemtlb.IWbemQualifierSet)__IWbemQualifierSet_Helper.getCOMInterface(qualSet[0]);
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// Object-level form of the qualifier-set getters: no name is sent, only the empty output
		/// slot.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void GetQualifierSet(IWbemClassObject _java_obj, ref wbemtlb.IWbemQualifierSet ppQualSet) {
			Exception exc = null;
			try {
				IWbemQualifierSet[] qualSet = new IWbemQualifierSet[1];
				qualSet[0] = null;
				try {
					_java_obj.GetQualifierSet(qualSet);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				ppQualSet = (wbemtlb.IWbemQualifierSet)__IWbemQualifierSet_Helper.getCOMInterface(qualSet[0]);
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// Returns nothing. Apart from a plain return or a zero-HResult success code, any result
		/// from _java_obj reaches the caller as an exception.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void InheritsFrom(IWbemClassObject _java_obj, String strAncestor) {
			Exception exc = null;
			try {
				String ancestor = COMMarshaller.toJavaString(strAncestor);
				try {
					_java_obj.InheritsFrom(ancestor);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// Unlike Get, the name is in-out as well. strName seeds name[0] and is replaced by
		/// whatever the call leaves there, together with the value, type and flavor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void Next(IWbemClassObject _java_obj, int lFlags, ref String strName, ref Object pVal, ref int pType, ref int plFlavor) {
			Exception exc = null;
			try {
				String[] name = new String[1];
				name[0] = COMMarshaller.toJavaString(strName);
				com.ms.com.Variant value = COMMarshaller.toJavaVariant(pVal);
				int[] type = new int[1];
				type[0] = pType;
				int[] flavor = new int[1];
				flavor[0] = plFlavor;
				try {
					_java_obj.Next(lFlags, name, value, type, flavor);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				strName = COMMarshaller.toSystemString(name[0]);
				COMMarshaller.toSystemObject(value, ref pVal);
				try {
					pType = type[0];
				}
				catch (NullReferenceException) {}
				try {
					plFlavor = flavor[0];
				}
				catch (NullReferenceException) {}
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// Every slot is pre-filled from the caller's ref arguments, the signatures through
		/// getJavaCOMInterfaceWrapper, rather than starting null as in GetMethod. After the call,
		/// the name and both signatures are converted back.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void NextMethod(IWbemClassObject _java_obj, int lFlags, ref String pstrName, ref wbemtlb.WbemClassObject ppInSignature, ref wbemtlb.WbemClassObject ppOutSignature) {
			Exception exc = null;
			try {
				String[] name = new String[1];
				name[0] = COMMarshaller.toJavaString(pstrName);
				IWbemClassObject[] inSignature = new IWbemClassObject[1];
				inSignature[0] = __IWbemClassObject_Helper.getJavaCOMInterfaceWrapper(ppInSignature);
				IWbemClassObject[] outSignature = new IWbemClassObject[1];
				outSignature[0] = __IWbemClassObject_Helper.getJavaCOMInterfaceWrapper(ppOutSignature);
				try {
					_java_obj.NextMethod(lFlags, name, inSignature, outSignature);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				pstrName = COMMarshaller.toSystemString(name[0]);
				ppInSignature = (wbemtlb.WbemClassObject)__IWbemClassObject_Helper.getCOMInterface(inSignature[0]);
				ppOutSignature = (wbemtlb.WbemClassObject)__IWbemClassObject_Helper.getCOMInterface(outSignature[0]);
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// pVal is passed by reference but only read: it is converted to a Variant and never
		/// assigned back. Type is forwarded unchanged.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void Put(IWbemClassObject _java_obj, String wszName, int lFlags, ref Object pVal, int Type) {
			Exception exc = null;
			try {
				String name = COMMarshaller.toJavaString(wszName);
				com.ms.com.Variant value = COMMarshaller.toJavaVariant(pVal);
				try {
					_java_obj.Put(name, lFlags, value, Type);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// Both signatures are converted with getJavaCOMInterfaceWrapper before the call, the
		/// reverse direction of GetMethod; nothing is returned.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void PutMethod(IWbemClassObject _java_obj, String wszName, int lFlags, wbemtlb.WbemClassObject pInSignature, wbemtlb.WbemClassObject pOutSignature) {
			Exception exc = null;
			try {
				String name = COMMarshaller.toJavaString(wszName);
				IWbemClassObject inSignature = __IWbemClassObject_Helper.getJavaCOMInterfaceWrapper(pInSignature);
				IWbemClassObject outSignature = __IWbemClassObject_Helper.getJavaCOMInterfaceWrapper(pOutSignature);
				try {
					_java_obj.PutMethod(name, lFlags, inSignature, outSignature);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// Uses the same one-slot output pattern as Clone; the new class object is wrapped with
		/// getCOMInterface into ppNewClass.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void SpawnDerivedClass(IWbemClassObject _java_obj, int lFlags, ref wbemtlb.WbemClassObject ppNewClass) {
			Exception exc = null;
			try {
				IWbemClassObject[] newClass = new IWbemClassObject[1];
				newClass[0] = null;
				try {
					_java_obj.SpawnDerivedClass(lFlags, newClass);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				ppNewClass = (wbemtlb.WbemClassObject)__IWbemClassObject_Helper.getCOMInterface(newClass[0]);
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
		/// <summary>
		/// Differs from SpawnDerivedClass only in the method it forwards to and the name of its
		/// output parameter.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void SpawnInstance(IWbemClassObject _java_obj, int lFlags, ref wbemtlb.WbemClassObject ppNewInstance) {
			Exception exc = null;
			try {
				IWbemClassObject[] newInstance = new IWbemClassObject[1];
				newInstance[0] = null;
				try {
					_java_obj.SpawnInstance(lFlags, newInstance);
				}
				catch (ComSuccessException e){
					if (e.getHResult() != 0)
						 exc = e;
				}
				ppNewInstance = (wbemtlb.WbemClassObject)__IWbemClassObject_Helper.getCOMInterface(newInstance[0]);
				return;
			}
			catch (Exception __exception__) {
				throw COMMarshaller.getCOMException(__exception__);
			}
			finally {
				if (exc != null)
					throw COMMarshaller.getCOMException(exc);
			}
		}
	}
}
