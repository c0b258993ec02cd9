/**
 * Microsoft VJ# COM interop helper class to handle special COM types. DO NOT EDIT.</p>
 *
 * <p>Corresponding COM idl section:<p>
 * <pre>
 *
 * [
 *   local, 
 *   object, 
 *   uuid(dc12a681-737f-11cf-884d-00aa004b2e24)      
 * ]
 * interface IWbemClassObject : IUnknown
 * {
 *     HRESULT  GetQualifierSet([out] IWbemQualifierSet** ppQualSet);
 *  
 *     [id(DISPID_GET_PROPERTY)]
 *     HRESULT Get( 
 *         [in, string] LPCWSTR wszName,
 *         [in] long lFlags,
 *         [out, in] __CIMTYPE_VARIANT* pVal,
 *         [out, optional] __CIMTYPE_ENUM* pType,
 *         [out, optional] long* plFlavor);
 *     
 *     [id(DISPID_PUT_PROPERTY)]
 *     HRESULT Put( 
 *         [in, string] LPCWSTR wszName,
 *         [in] long lFlags,
 *         [in] __CIMTYPE_VARIANT* pVal,
 *         [in] __CIMTYPE_ENUM Type);
 *     
 *     HRESULT Delete( 
 *         [in, string] LPCWSTR wszName);
 *     
 *     HRESULT GetNames( 
 *         [in, string, optional] LPCWSTR wszQualifierName,
 *         [in] long lFlags,
 *         [in, optional] VARIANT* pQualifierVal,
 *         [out, unique, size_is(,*plNames)] SAFEARRAY** pNames);
 *
 *     HRESULT BeginEnumeration( 
 *         [in] long lEnumFlags);
 *     
 *     HRESULT Next( 
 *         [in] long lFlags,
 *         [out, string] BSTR* strName,
 *         [out] __CIMTYPE_VARIANT* pVal,
 *         [out, optional] __CIMTYPE_ENUM* pType,
 *         [out, optional] long* plFlavor);
 *
 *     HRESULT EndEnumeration( );
 *     
 *     HRESULT GetPropertyQualifierSet( 
 *         [in, string] LPCWSTR wszProperty,
 *         [out] IWbemQualifierSet ** ppQualSet);
 *
 *     HRESULT Clone( 
 *         [out] IWbemClassObject ** ppCopy);
 *         
 *     HRESULT GetObjectText( 
 *         [in] long lFlags,
 *         [out, string] BSTR* pstrObjectText);
 *     
 *     HRESULT SpawnDerivedClass( 
 *         [in] long lFlags,
 *         [out] IWbemClassObject ** ppNewClass);
 *
 *     HRESULT SpawnInstance( 
 *         [in] long lFlags,
 *         [out] IWbemClassObject ** ppNewInstance);
 *
 *     HRESULT CompareTo( 
 *         [in] long lFlags,
 *         [in] IWbemClassObject * pCompareTo);
 *         
 *     HRESULT GetPropertyOrigin( 
 *         [in, string] LPCWSTR wszName,
 *         [out, string] BSTR* pstrClassName);
 *
 *     HRESULT InheritsFrom( 
 *         [in, string] LPCWSTR strAncestor);
 *
 *     HRESULT GetMethod( 
 *         [in, string] LPCWSTR wszName,
 *         [in] long lFlags,
 *         [out] IWbemClassObject ** ppInSignature,
 *         [out] IWbemClassObject ** ppOutSignature);
 *  
 *     HRESULT PutMethod( 
 *         [in, string] LPCWSTR wszName,
 *         [in] long lFlags,
 *         [in] IWbemClassObject * pInSignature,
 *         [in] IWbemClassObject * pOutSignature);
 *  
 *     HRESULT DeleteMethod( 
 *         [in, string] LPCWSTR wszName);
 *  
 *     HRESULT BeginMethodEnumeration( 
 *         [in] long lEnumFlags);
 *  
 *     HRESULT NextMethod( 
 *         [in] long lFlags,
 *         [out, string] BSTR* pstrName,
 *         [out] IWbemClassObject ** ppInSignature,
 *         [out] IWbemClassObject ** ppOutSignature);
 *  
 *     HRESULT EndMethodEnumeration( );
 *     
 *     HRESULT GetMethodQualifierSet( 
 *         [in, string] LPCWSTR wszMethod,
 *         [out] IWbemQualifierSet ** ppQualSet);
 *  
 *     HRESULT GetMethodOrigin( 
 *         [in, string] LPCWSTR wszMethodName,
 *         [out, string] BSTR* pstrClassName);
 * };
 * </pre>
 */
namespace com.peltevik.api.wbem.JCW
{
	/// <summary>
	/// <p>Class __IWbemClassObject_Helper defines the .NET proxy class wrapping native
	/// Automation Interface com.peltevik.api.wbem.IWbemClassObject.</p>
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/peltevik/api/wbem/IWbemClassObject;com/ms/vjsharp/com/IJavaCOMInterfaceWrapper;")]
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	/*<implements>*/public class __IWbemClassObject_Helper : com.peltevik.api.wbem.IWbemClassObject, com.ms.vjsharp.com.IJavaCOMInterfaceWrapper/*</implements>*/
	{
		/// <summary>
		/// <p>Private constructor of class __IWbemClassObject_Helper.</p>
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32770)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private __IWbemClassObject_Helper(wbemtlb.IWbemClassObject obj, com.ms.vjsharp.com.IJavaCOMClassWrapper jccw)
		{
			__obj = obj;
			__jccw_obj = jccw;
		}
		[com.ms.vjsharp.cor.JavaFlags( 32770)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private __IWbemClassObject_Helper(wbemtlb.IWbemClassObject obj)
		{
			__obj = obj;
			__jccw_obj = null;
		}

		/// <summary>
		/// <p> Returns an interface wrapper instance of type: com.peltevik.api.wbem.IWbemClassObject.  If given interface object does not
		/// support this interface, return null.</p>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param obj the given interface wrapper object to query the interface
		/// @return an interface wrapper instance of the type com.peltevik.api.wbem.IWbemClassObject
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32777)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static com.peltevik.api.wbem.IWbemClassObject AttemptQI(object obj)
		{
			com.ms.vjsharp.com.IJavaCOMClassWrapper classObject = null;
			
			if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)
				classObject = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW();
			else
			if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper)
				classObject = ((com.ms.vjsharp.com.IJavaCOMClassWrapper)obj);
			else
				// Not a valid COM object, return original interface
				//
				return (com.peltevik.api.wbem.IWbemClassObject)obj;
						
			// Use AttemptQI to check if QI is successful.
			//
			object targetObject = classObject.getCOMObject();
			wbemtlb.IWbemClassObject target = targetObject as wbemtlb.IWbemClassObject;
			if (target == null)
				return null;
			
			__IWbemClassObject_Helper javaInterface = 
				(__IWbemClassObject_Helper)classObject.getInterfaceWrapper("com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper");
			
			if (javaInterface == null)
			{
				// Helper class not found, reinstantiate.
				//
				javaInterface = new __IWbemClassObject_Helper(target, classObject);
				classObject.setInterfaceWrapper("com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper", javaInterface);
			}
			
			return javaInterface;
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT BeginEnumeration(
		///     [in] long lEnumFlags);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param lEnumFlags.  IN Java parameter with type int,  IDL type:  long.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void BeginEnumeration(int lEnumFlags)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
				__obj.BeginEnumeration(lEnumFlags);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT BeginMethodEnumeration(
		///     [in] long lEnumFlags);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param lEnumFlags.  IN Java parameter with type int,  IDL type:  long.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void BeginMethodEnumeration(int lEnumFlags)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
				__obj.BeginMethodEnumeration(lEnumFlags);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT Clone(
		///     [out] IWbemClassObject ** ppCopy);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param ppCopy.  OUT Java parameter with type com.peltevik.api.wbem.IWbemClassObject[],  IDL type:  com.peltevik.api.wbem.IWbemClassObject **.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void Clone(com.peltevik.api.wbem.IWbemClassObject[] ppCopy)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				wbemtlb.WbemClassObject ppCopy_ = (wbemtlb.WbemClassObject)null;
				
				// Java to NET parameter conversion.
				//
				// Delegate to COM object's method.
				//
				__obj.Clone(ref ppCopy_);
				
				// Fix marshalling for param: 'ppCopy'
				//
				// NET to Java parameter conversion.
				//
				if (ppCopy != null)
					ppCopy[0] = getJavaCOMInterfaceWrapper(ppCopy_);			
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT CompareTo(
		///     [in] long lFlags,
		///     [in] IWbemClassObject * pCompareTo);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param lFlags.  IN Java parameter with type int,  IDL type:  long.
		/// @param pCompareTo.  IN Java parameter with type com.peltevik.api.wbem.IWbemClassObject,  IDL type:  com.peltevik.api.wbem.IWbemClassObject *.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void CompareTo(int lFlags, com.peltevik.api.wbem.IWbemClassObject pCompareTo)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				// Java to NET parameter conversion.
				//
				wbemtlb.WbemClassObject pCompareTo_ = (wbemtlb.WbemClassObject)(object)getCOMInterface(pCompareTo);
				
				// Delegate to COM object's method.
				//
				__obj.CompareTo(lFlags, pCompareTo_);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT Delete(
		///     [in, string] LPCWSTR wszName);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param wszName.  IN Java parameter with type java.lang.String,  IDL type:  WCHAR [] [proxy: LPCWSTR].
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void Delete(string wszName)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				// Java to NET parameter conversion.
				//
				string wszName_ = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName);
				
				// Delegate to COM object's method.
				//
				__obj.Delete(wszName_);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT DeleteMethod(
		///     [in, string] LPCWSTR wszName);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param wszName.  IN Java parameter with type java.lang.String,  IDL type:  WCHAR [] [proxy: LPCWSTR].
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void DeleteMethod(string wszName)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				// Java to NET parameter conversion.
				//
				string wszName_ = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName);
				
				// Delegate to COM object's method.
				//
				__obj.DeleteMethod(wszName_);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT EndEnumeration();
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void EndEnumeration()
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
				__obj.EndEnumeration();
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT EndMethodEnumeration();
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void EndMethodEnumeration()
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
				__obj.EndMethodEnumeration();
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT Get(
		///     [in, string] LPCWSTR wszName,
		///     [in] long lFlags,
		///     [out, in] __CIMTYPE_VARIANT* pVal,
		///     [out, optional] __CIMTYPE_ENUM* pType,
		///     [out, optional] long* plFlavor);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param wszName.  IN Java parameter with type java.lang.String,  IDL type:  WCHAR [] [proxy: LPCWSTR].
		/// @param lFlags.  IN Java parameter with type int,  IDL type:  long.
		/// @param pVal.  IN/OUT Java parameter with type com.ms.com.Variant,  IDL type:  __CIMTYPE_VARIANT *.
		/// @param pType.  OUT Java parameter with type int[],  IDL type:  __CIMTYPE_ENUM *.
		/// @param plFlavor.  OUT Java parameter with type int[],  IDL type:  long *.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void Get(string wszName, int lFlags, com.ms.com.Variant pVal, int[] pType, int[] plFlavor)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				// Java to NET parameter conversion.
				//
				string wszName_ = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName);
				object pVal_ = com.ms.vjsharp.com.COMMarshaller.toSystemObject(pVal);
				int[] pType_;
				{
					if (pType == null)
						pType_ = new int[] { 0 };
					else
						pType_ = pType;
				}
				int[] plFlavor_;
				{
					if (plFlavor == null)
						plFlavor_ = new int[] { 0 };
					else
						plFlavor_ = plFlavor;
				}
				
				// Delegate to COM object's method.
				//
				__obj.Get(wszName_, lFlags,  ref pVal_, ref pType_[0], ref plFlavor_[0]);
				
				// NET to Java parameter conversion.
				//
				com.ms.vjsharp.com.COMMarshaller.toJavaVariant(pVal_, pVal);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT GetMethod(
		///     [in, string] LPCWSTR wszName,
		///     [in] long lFlags,
		///     [out] IWbemClassObject ** ppInSignature,
		///     [out] IWbemClassObject ** ppOutSignature);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param wszName.  IN Java parameter with type java.lang.String,  IDL type:  WCHAR [] [proxy: LPCWSTR].
		/// @param lFlags.  IN Java parameter with type int,  IDL type:  long.
		/// @param ppInSignature.  OUT Java parameter with type com.peltevik.api.wbem.IWbemClassObject[],  IDL type:  com.peltevik.api.wbem.IWbemClassObject **.
		/// @param ppOutSignature.  OUT Java parameter with type com.peltevik.api.wbem.IWbemClassObject[],  IDL type:  com.peltevik.api.wbem.IWbemClassObject **.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void GetMethod(string wszName, int lFlags, com.peltevik.api.wbem.IWbemClassObject[] ppInSignature, com.peltevik.api.wbem.IWbemClassObject[] ppOutSignature)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				// Java to NET parameter conversion.
				//
				string wszName_ = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName);
				wbemtlb.WbemClassObject ppInSignature_ = (wbemtlb.WbemClassObject)null;
				wbemtlb.WbemClassObject ppOutSignature_ = (wbemtlb.WbemClassObject)null;
				
				// Delegate to COM object's method.
				//
				__obj.GetMethod(wszName_, lFlags,  ref ppInSignature_,  ref ppOutSignature_);
				
				// Fix marshalling for param: 'ppInSignature'
				//
				// Fix marshalling for param: 'ppOutSignature'
				//
				// NET to Java parameter conversion.
				//
				if (ppInSignature != null)
					ppInSignature[0] = getJavaCOMInterfaceWrapper(ppInSignature_);
				if (ppOutSignature != null)
					ppOutSignature[0] = getJavaCOMInterfaceWrapper(ppOutSignature_);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT GetMethodOrigin(
		///     [in, string] LPCWSTR wszMethodName,
		///     [out, string] BSTR* pstrClassName);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param wszMethodName.  IN Java parameter with type java.lang.String,  IDL type:  WCHAR [] [proxy: LPCWSTR].
		/// @param pstrClassName.  OUT Java parameter with type java.lang.String[],  IDL type:  BSTR [] [proxy: BSTR *].
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void GetMethodOrigin(string wszMethodName, string[] pstrClassName)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				// Java to NET parameter conversion.
				//
				string wszMethodName_ = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszMethodName);
				string pstrClassName_ = null;
				
				// Delegate to COM object's method.
				//
				__obj.GetMethodOrigin(wszMethodName_,  ref pstrClassName_);
				
				// NET to Java parameter conversion.
				//
				if (pstrClassName != null)
					pstrClassName[0] = com.ms.vjsharp.com.COMMarshaller.toJavaString(pstrClassName_);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT GetMethodQualifierSet(
		///     [in, string] LPCWSTR wszMethod,
		///     [out] IWbemQualifierSet ** ppQualSet);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param wszMethod.  IN Java parameter with type java.lang.String,  IDL type:  WCHAR [] [proxy: LPCWSTR].
		/// @param ppQualSet.  OUT Java parameter with type com.peltevik.api.wbem.IWbemQualifierSet[],  IDL type:  com.peltevik.api.wbem.IWbemQualifierSet **.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void GetMethodQualifierSet(string wszMethod, com.peltevik.api.wbem.IWbemQualifierSet[] ppQualSet)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				// Java to NET parameter conversion.
				//
				string wszMethod_ = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszMethod);
				wbemtlb.IWbemQualifierSet ppQualSet_ = (wbemtlb.IWbemQualifierSet)null;
				
				// Delegate to COM object's method.
				//
				__obj.GetMethodQualifierSet(wszMethod_,  ref ppQualSet_);
				
				// NET to Java parameter conversion.
				//
				if (ppQualSet != null)
					ppQualSet[0] = com.peltevik.api.wbem.JCW.__IWbemQualifierSet_Helper.getJavaCOMInterfaceWrapper(ppQualSet_);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT GetNames(
		///     [in, string, optional] LPCWSTR wszQualifierName,
		///     [in] long lFlags,
		///     [in, optional] VARIANT* pQualifierVal,
		///     [out, unique, size_is(,*plNames)] SAFEARRAY** pNames);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param wszQualifierName.  IN Java parameter with type java.lang.String,  IDL type:  WCHAR [] [proxy: LPCWSTR].
		/// @param lFlags.  IN Java parameter with type int,  IDL type:  long.
		/// @param pQualifierVal.  IN Java parameter with type com.ms.com.Variant,  IDL type:  VARIANT*.
		/// @param pNames.  OUT Java parameter with type com.ms.com.SafeArray,  IDL type:  SAFEARRAY **.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void GetNames(string wszQualifierName, int lFlags, com.ms.com.Variant pQualifierVal, com.ms.com.SafeArray pNames)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				// Java to NET parameter conversion.
				//
				string wszQualifierName_ = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszQualifierName);
				object pQualifierVal_ = com.ms.vjsharp.com.COMMarshaller.toSystemObject(pQualifierVal);
				string[] pNames_ = (string[])null;
				
				// Delegate to COM object's method.
				//
				__obj.GetNames(wszQualifierName_, lFlags,  ref pQualifierVal_,  ref pNames_);
				
				// NET to Java parameter conversion.
				//
				com.ms.vjsharp.com.COMMarshaller.toJavaSafeArray(pNames_, pNames);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT GetObjectText(
		///     [in] long lFlags,
		///     [out, string] BSTR* pstrObjectText);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param lFlags.  IN Java parameter with type int,  IDL type:  long.
		/// @param pstrObjectText.  OUT Java parameter with type java.lang.String[],  IDL type:  BSTR [] [proxy: BSTR *].
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void GetObjectText(int lFlags, string[] pstrObjectText)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				string pstrObjectText_ = null;
				
				// Delegate to COM object's method.
				//
				__obj.GetObjectText(lFlags,  ref pstrObjectText_);
				
				// NET to Java parameter conversion.
				//
				if (pstrObjectText != null)
					pstrObjectText[0] = com.ms.vjsharp.com.COMMarshaller.toJavaString(pstrObjectText_);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT GetPropertyOrigin(
		///     [in, string] LPCWSTR wszName,
		///     [out, string] BSTR* pstrClassName);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param wszName.  IN Java parameter with type java.lang.String,  IDL type:  WCHAR [] [proxy: LPCWSTR].
		/// @param pstrClassName.  OUT Java parameter with type java.lang.String[],  IDL type:  BSTR [] [proxy: BSTR *].
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void GetPropertyOrigin(string wszName, string[] pstrClassName)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				// Java to NET parameter conversion.
				//
				string wszName_ = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName);
				string pstrClassName_ = null;
				
				// Delegate to COM object's method.
				//
				__obj.GetPropertyOrigin(wszName_,  ref pstrClassName_);
				
				// NET to Java parameter conversion.
				//
				if (pstrClassName != null)
					pstrClassName[0] = com.ms.vjsharp.com.COMMarshaller.toJavaString(pstrClassName_);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT GetPropertyQualifierSet(
		///     [in, string] LPCWSTR wszProperty,
		///     [out] IWbemQualifierSet ** ppQualSet);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param wszProperty.  IN Java parameter with type java.lang.String,  IDL type:  WCHAR [] [proxy: LPCWSTR].
		/// @param ppQualSet.  OUT Java parameter with type com.peltevik.api.wbem.IWbemQualifierSet[],  IDL type:  com.peltevik.api.wbem.IWbemQualifierSet **.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void GetPropertyQualifierSet(string wszProperty, com.peltevik.api.wbem.IWbemQualifierSet[] ppQualSet)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				// Java to NET parameter conversion.
				//
				string wszProperty_ = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszProperty);
				wbemtlb.IWbemQualifierSet ppQualSet_ = (wbemtlb.IWbemQualifierSet)null;
				
				// Delegate to COM object's method.
				//
				__obj.GetPropertyQualifierSet(wszProperty_,  ref ppQualSet_);
				
				// NET to Java parameter conversion.
				//
				if (ppQualSet != null)
					ppQualSet[0] = com.peltevik.api.wbem.JCW.__IWbemQualifierSet_Helper.getJavaCOMInterfaceWrapper(ppQualSet_);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT GetQualifierSet(
		///     [out] IWbemQualifierSet ** ppQualSet);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param ppQualSet.  OUT Java parameter with type com.peltevik.api.wbem.IWbemQualifierSet[],  IDL type:  com.peltevik.api.wbem.IWbemQualifierSet **.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void GetQualifierSet(com.peltevik.api.wbem.IWbemQualifierSet[] ppQualSet)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				// Java to NET parameter conversion.
				//
				wbemtlb.IWbemQualifierSet ppQualSet_ = (wbemtlb.IWbemQualifierSet)null;
				
				// Delegate to COM object's method.
				//
				__obj.GetQualifierSet(ref ppQualSet_);
				
				// NET to Java parameter conversion.
				//
				if (ppQualSet != null)
					ppQualSet[0] = com.peltevik.api.wbem.JCW.__IWbemQualifierSet_Helper.getJavaCOMInterfaceWrapper(ppQualSet_);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT InheritsFrom(
		///     [in, string] LPCWSTR strAncestor);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param strAncestor.  IN Java parameter with type java.lang.String,  IDL type:  WCHAR [] [proxy: LPCWSTR].
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void InheritsFrom(string strAncestor)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				// Java to NET parameter conversion.
				//
				string strAncestor_ = com.ms.vjsharp.com.COMMarshaller.toSystemString(strAncestor);
				
				// Delegate to COM object's method.
				//
				__obj.InheritsFrom(strAncestor_);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Return true if the object can be cast to the type com.peltevik.api.wbem.IWbemClassObject. </p>
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32777)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public static bool IsInstanceOf(object obj)
		{
			com.ms.vjsharp.com.IJavaCOMClassWrapper classObject = null;
			
			if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)
				classObject = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW();
			else
			if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper)
				classObject = ((com.ms.vjsharp.com.IJavaCOMClassWrapper)obj);
			else
				// Not a valid COM object, return result for non-com object.
				//
				return (obj is com.peltevik.api.wbem.IWbemClassObject);
			
			object targetObject = classObject.getCOMObject();
			return (targetObject is wbemtlb.IWbemClassObject);
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT Next(
		///     [in] long lFlags,
		///     [out, string] BSTR* strName,
		///     [out] __CIMTYPE_VARIANT* pVal,
		///     [out, optional] __CIMTYPE_ENUM* pType,
		///     [out, optional] long* plFlavor);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param lFlags.  IN Java parameter with type int,  IDL type:  long.
		/// @param strName.  OUT Java parameter with type java.lang.String[],  IDL type:  BSTR [] [proxy: BSTR *].
		/// @param pVal.  OUT Java parameter with type com.ms.com.Variant,  IDL type:  __CIMTYPE_VARIANT *.
		/// @param pType.  OUT Java parameter with type int[],  IDL type:  __CIMTYPE_ENUM *.
		/// @param plFlavor.  OUT Java parameter with type int[],  IDL type:  long *.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void Next(int lFlags, string[] strName, com.ms.com.Variant pVal, int[] pType, int[] plFlavor)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				// Java to NET parameter conversion.
				//
				string strName_ = com.ms.vjsharp.com.COMMarshaller.toSystemString((strName != null) ? strName[0] : null);
				object pVal_ = com.ms.vjsharp.com.COMMarshaller.toSystemObject(pVal);
				int[] pType_;
				{
					if (pType == null)
						pType_ = new int[] { 0 };
					else
						pType_ = pType;
				}
				int[] plFlavor_;
				{
					if (plFlavor == null)
						plFlavor_ = new int[] { 0 };
					else
						plFlavor_ = plFlavor;
				}
				
				// Delegate to COM object's method.
				//
				__obj.Next(lFlags,  ref strName_,  ref pVal_,  ref pType_[0],  ref plFlavor_[0]);
				
				// NET to Java parameter conversion.
				//
				if (strName != null)
					strName[0] = com.ms.vjsharp.com.COMMarshaller.toJavaString(strName_);
				com.ms.vjsharp.com.COMMarshaller.toJavaVariant(pVal_, pVal);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT NextMethod(
		///     [in] long lFlags,
		///     [out, string] BSTR* pstrName,
		///     [out] IWbemClassObject ** ppInSignature,
		///     [out] IWbemClassObject ** ppOutSignature);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param lFlags.  IN Java parameter with type int,  IDL type:  long.
		/// @param pstrName.  OUT Java parameter with type java.lang.String[],  IDL type:  BSTR [] [proxy: BSTR *].
		/// @param ppInSignature.  OUT Java parameter with type com.peltevik.api.wbem.IWbemClassObject[],  IDL type:  com.peltevik.api.wbem.IWbemClassObject **.
		/// @param ppOutSignature.  OUT Java parameter with type com.peltevik.api.wbem.IWbemClassObject[],  IDL type:  com.peltevik.api.wbem.IWbemClassObject **.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void NextMethod(int lFlags, string[] pstrName, com.peltevik.api.wbem.IWbemClassObject[] ppInSignature, com.peltevik.api.wbem.IWbemClassObject[] ppOutSignature)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				// Java to NET parameter conversion.
				//
				string pstrName_ = com.ms.vjsharp.com.COMMarshaller.toSystemString((pstrName != null) ? pstrName[0] : null);
				wbemtlb.WbemClassObject ppInSignature_ = (wbemtlb.WbemClassObject)(object)getCOMInterface((ppInSignature != null) ? ppInSignature[0] : null);
				wbemtlb.WbemClassObject ppOutSignature_ = (wbemtlb.WbemClassObject)(object)getCOMInterface((ppOutSignature != null) ? ppOutSignature[0] : null);
				
				// Delegate to COM object's method.
				//
				__obj.NextMethod(lFlags,  ref pstrName_,  ref ppInSignature_,  ref ppOutSignature_);
				
				// Fix marshalling for param: 'ppInSignature'
				//
				// Fix marshalling for param: 'ppOutSignature'
				//
				// NET to Java parameter conversion.
				//
				if (pstrName != null)
					pstrName[0] = com.ms.vjsharp.com.COMMarshaller.toJavaString(pstrName_);
				if (ppInSignature != null)
					ppInSignature[0] = getJavaCOMInterfaceWrapper(ppInSignature_);
				if (ppOutSignature != null)
					ppOutSignature[0] = getJavaCOMInterfaceWrapper(ppOutSignature_);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT Put(
		///     [in, string] LPCWSTR wszName,
		///     [in] long lFlags,
		///     [in] __CIMTYPE_VARIANT* pVal,
		///     [in] __CIMTYPE_ENUM Type);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param wszName.  IN Java parameter with type java.lang.String,  IDL type:  WCHAR [] [proxy: LPCWSTR].
		/// @param lFlags.  IN Java parameter with type int,  IDL type:  long.
		/// @param pVal.  IN Java parameter with type com.ms.com.Variant,  IDL type:  __CIMTYPE_VARIANT *.
		/// @param Type.  IN Java parameter with type int,  IDL type:  __CIMTYPE_ENUM.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void Put(string wszName, int lFlags, com.ms.com.Variant pVal, int Type)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				// Java to NET parameter conversion.
				//
				string wszName_ = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName);
				object pVal_ = com.ms.vjsharp.com.COMMarshaller.toSystemObject(pVal);
				
				// Delegate to COM object's method.
				//
				__obj.Put(wszName_, lFlags,  ref pVal_, Type);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT PutMethod(
		///     [in, string] LPCWSTR wszName,
		///     [in] long lFlags,
		///     [in] IWbemClassObject * pInSignature,
		///     [in] IWbemClassObject * pOutSignature);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param wszName.  IN Java parameter with type java.lang.String,  IDL type:  WCHAR [] [proxy: LPCWSTR].
		/// @param lFlags.  IN Java parameter with type int,  IDL type:  long.
		/// @param pInSignature.  IN Java parameter with type com.peltevik.api.wbem.IWbemClassObject,  IDL type:  com.peltevik.api.wbem.IWbemClassObject *.
		/// @param pOutSignature.  IN Java parameter with type com.peltevik.api.wbem.IWbemClassObject,  IDL type:  com.peltevik.api.wbem.IWbemClassObject *.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void PutMethod(string wszName, int lFlags, com.peltevik.api.wbem.IWbemClassObject pInSignature, com.peltevik.api.wbem.IWbemClassObject pOutSignature)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				// Java to NET parameter conversion.
				//
				string wszName_ = com.ms.vjsharp.com.COMMarshaller.toSystemString(wszName);
				wbemtlb.WbemClassObject pInSignature_ = (wbemtlb.WbemClassObject)(object)getCOMInterface(pInSignature);
				wbemtlb.WbemClassObject pOutSignature_ = (wbemtlb.WbemClassObject)(object)getCOMInterface(pOutSignature);
				
				// Delegate to COM object's method.
				//
				__obj.PutMethod(wszName_, lFlags,  pInSignature_,  pOutSignature_);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT SpawnDerivedClass(
		///     [in] long lFlags,
		///     [out] IWbemClassObject ** ppNewClass);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param lFlags.  IN Java parameter with type int,  IDL type:  long.
		/// @param ppNewClass.  OUT Java parameter with type com.peltevik.api.wbem.IWbemClassObject[],  IDL type:  com.peltevik.api.wbem.IWbemClassObject **.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void SpawnDerivedClass(int lFlags, com.peltevik.api.wbem.IWbemClassObject[] ppNewClass)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				// Java to NET parameter conversion.
				//
				wbemtlb.WbemClassObject ppNewClass_ = (wbemtlb.WbemClassObject)null;
				
				// Delegate to COM object's method.
				//
				__obj.SpawnDerivedClass(lFlags,  ref ppNewClass_);
				
				// Fix marshalling for param: 'ppNewClass'
				//
				// NET to Java parameter conversion.
				//
				if (ppNewClass != null)
					ppNewClass[0] = getJavaCOMInterfaceWrapper(ppNewClass_);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Call COM object's method: </p>
		/// <pre>
		/// HRESULT SpawnInstance(
		///     [in] long lFlags,
		///     [out] IWbemClassObject ** ppNewInstance);
		/// </pre>
		/// <p>
		/// Corresponding IDL type: com.peltevik.api.wbem.IWbemClassObject
		/// </p>
		/// @param lFlags.  IN Java parameter with type int,  IDL type:  long.
		/// @param ppNewInstance.  OUT Java parameter with type com.peltevik.api.wbem.IWbemClassObject[],  IDL type:  com.peltevik.api.wbem.IWbemClassObject **.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void SpawnInstance(int lFlags, com.peltevik.api.wbem.IWbemClassObject[] ppNewInstance)
		{
			// Invoke COM object's method and optionally handle exceptions if any.
			//
			try
			{
			
				// Declare sys IDL function params with type that's result of
				// mapping from Java type to NET type.
				//
				// Java to NET parameter conversion.
				//
				wbemtlb.WbemClassObject ppNewInstance_ = (wbemtlb.WbemClassObject)null;
				
				// Delegate to COM object's method.
				//
				__obj.SpawnInstance(lFlags,  ref ppNewInstance_);
				
				// Fix marshalling for param: 'ppNewInstance'
				//
				// NET to Java parameter conversion.
				//
				if (ppNewInstance != null)
					ppNewInstance[0] = getJavaCOMInterfaceWrapper(ppNewInstance_);
			}
			catch (System.Exception e)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getJavaException(e);
			}
		}
		
		/// <summary>
		/// <p> Return javaize type corresponding to COM type:  com.peltevik.api.wbem.IWbemClassObject. </p>
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32777)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public static wbemtlb.IWbemClassObject getCOMInterface(object obj)
		{
			if (obj == null)
				return null;
			
			object comInterf = null;
		
			if (obj is com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)
				comInterf = ((com.ms.vjsharp.com.IJavaCOMInterfaceWrapper)obj).getJCCW().getCOMObject();
			else
			if (obj is com.ms.vjsharp.com.IJavaCOMClassWrapper)
				comInterf = ((com.ms.vjsharp.com.IJavaCOMClassWrapper)obj).getCOMObject();
			else
			if (obj is com.ms.vjsharp.com.ICOMAccessable)
				comInterf = ((com.ms.vjsharp.com.ICOMAccessable)obj).getNETCallableWrapper();
			else
				throw new com.ms.com.ComError("Invalid COM Object");
			
			
			return (wbemtlb.IWbemClassObject)comInterf;
		}
		
		/// <summary>
		/// <p> Return javaize type corresponding to COM type: array of com.peltevik.api.wbem.IWbemClassObject. </p>
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32777)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public static wbemtlb.IWbemClassObject[] getCOMInterfaceArray(object[] objArray)
		{
			if (objArray == null)
				return null;
			
			wbemtlb.IWbemClassObject[] comType;
			int i;
			
			{
				int[] var = new int[] {
						objArray.Length};
				
				if (!(var[0] >= 0))
					throw new java.lang.NegativeArraySizeException();
				
				comType = new wbemtlb.IWbemClassObject[var[0]];
			}
			for (i = (0);
				 i < comType.Length;
				 i++)
			{
				comType[i] = (wbemtlb.IWbemClassObject)getCOMInterface(objArray[i]);
			}
			
			return comType;
		}
		
		/// <summary>
		/// <p> Return the underlying IJavaCOMClass Wrapper instance.</p>
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual com.ms.vjsharp.com.IJavaCOMClassWrapper getJCCW()
		{
			if (__jccw_obj == null)
				__jccw_obj = new com.ms.com.CUnknown(__obj);
			return __jccw_obj;
		}

		/// <summary>
		/// <p> 
		/// Javaize type "wbemtlb.IWbemClassObject" to COM type:  com.peltevik.api.wbem.IWbemClassObject.</p>
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32777)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public static com.peltevik.api.wbem.IWbemClassObject getJavaCOMInterfaceWrapper(wbemtlb.IWbemClassObject obj)
		{
			// Check if null.
			//
			if (obj == null)
				return null;
				
			// VJ++ Object is directly wrapped around instance of:
			// wbemtlb.IWbemClassObject
			//
			if (obj is com.ms.vjsharp.com.INETCallableWrapper)
			{
				// Resolve if it's actually a COMWrapper for this interface.
				//
				object wrappedInstance = ((com.ms.vjsharp.com.INETCallableWrapper)obj).getWrappedObject();
				if (wrappedInstance is com.peltevik.api.wbem.IWbemClassObject)
					return (com.peltevik.api.wbem.IWbemClassObject)wrappedInstance;					
				else
					return new __IWbemClassObject_Helper(obj);
			}
			else
			{
				return new __IWbemClassObject_Helper(obj);
			}
		}
	
		/// <summary>
		/// <p> Javaize type: Object (wbemtlb.IWbemClassObject) to COM type: com.peltevik.api.wbem.IWbemClassObject.</p>
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32777)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public static com.peltevik.api.wbem.IWbemClassObject getJavaCOMInterfaceWrapper(object obj)
		{
			return getJavaCOMInterfaceWrapper((wbemtlb.IWbemClassObject)obj);
		}
	
		/// <summary>
		/// <p> Javaize type: C# array of wbemtlb.IWbemClassObject, 
		/// to COM type: array of com.peltevik.api.wbem.IWbemClassObject.</p>
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags( 32777)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public static void getJavaCOMInterfaceWrapperArray(wbemtlb.IWbemClassObject[] sysObjArray, com.peltevik.api.wbem.IWbemClassObject[] javaArray)
		{
			if (sysObjArray == null || javaArray == null)
				return;
			
			int[] var;
			
			{
				var = new int[] {
						javaArray.Length};
				
				if (var[0] > sysObjArray.Length)
					var[0] = sysObjArray.Length;
			}
			for (int i = 0;
				 i < var[0];
				 i++)
			{
				javaArray[i] = getJavaCOMInterfaceWrapper(sysObjArray[i]);
			}
		}
		
		/// <summary>
		/// <p>Private instance variable representing the corresponding native
		/// Automation Interface class object wrapper.</p>
		/// </summary>
		/*<context>*/private wbemtlb.IWbemClassObject /*</context>*/__obj;
		/*<context>*/private com.ms.vjsharp.com.IJavaCOMClassWrapper /*</context>*/__jccw_obj;
	}
}
