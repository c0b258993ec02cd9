/*
 * Declares the Java-side view of the WMI services COM interface, obtained from
 * IWbemLocator.ConnectServer and used for class, instance, query and method operations on one
 * namespace. Most operations come in pairs. The plain form returns its result in element zero of
 * an out array, optionally with an IWbemCallResult in ppCallResult[0]. The Async form returns at
 * once and hands objects and final status to the IWbemObjectSink passed as pResponseHandler. Most
 * calls also take an IWbemContext as pCtx for extra options.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;

namespace com.peltevik.api.wbem
{
	[ComVisible(false)]
	[JavaInterfaces("1;com/ms/com/IUnknown;")]
	[JavaInterface]
	[JavaComFlags(2)]
	[JavaComUnderlyingComInterface("wbemtlb.IWbemServices")]
	public interface IWbemServices : com.ms.com.IUnknown
	{
	#pragma warning disable 108
		public static readonly com.ms.com._Guid iid = new com.ms.com._Guid(unchecked((int)0x9556DC99), unchecked((short)0x828C), 0x11CF, (byte) 0xA3, 0x7E, 0x00, (byte) 0xAA, 0x00, 0x32, 0x40, (byte) 0xC7);
	#pragma warning restore 108
		/// <summary>
		/// ppWorkingNamespace[0] receives services for the child namespace, which is named relative
		/// to this one; ppResult[0] gets a call-result object instead when lFlags asks for a
		/// semi-synchronous call.
		/// </summary>
		void OpenNamespace(System.String strNamespace, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemServices[] ppWorkingNamespace, com.peltevik.api.wbem.IWbemCallResult[] ppResult);

		/// <summary>
		/// Takes the same sink object that was passed to the Async call being cancelled.
		/// </summary>
		void CancelAsyncCall(com.peltevik.api.wbem.IWbemObjectSink pSink);

		void QueryObjectSink(System.Int32 lFlags, com.peltevik.api.wbem.IWbemObjectSink[] ppResponseHandler);

		/// <summary>
		/// strObjectPath names a class or an instance; the object lands in ppObject[0].
		/// </summary>
		void GetObject(System.String strObjectPath, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemClassObject[] ppObject, com.peltevik.api.wbem.IWbemCallResult[] ppCallResult);

		void GetObjectAsync(System.String strObjectPath, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler);

		/// <summary>
		/// PutClass and PutInstance write an object back, creating or updating it as lFlags
		/// selects.
		/// </summary>
		void PutClass(com.peltevik.api.wbem.IWbemClassObject pObject, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemCallResult[] ppCallResult);

		void PutClassAsync(com.peltevik.api.wbem.IWbemClassObject pObject, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler);

		void DeleteClass(System.String strClass, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemCallResult[] ppCallResult);

		void DeleteClassAsync(System.String strClass, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler);

		/// <summary>
		/// Enumeration calls return an IEnumWbemClassObject in ppEnum[0], which the caller pages
		/// through with Next.
		/// </summary>
		void CreateClassEnum(System.String strSuperclass, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IEnumWbemClassObject[] ppEnum);

		void CreateClassEnumAsync(System.String strSuperclass, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler);

		void PutInstance(com.peltevik.api.wbem.IWbemClassObject pInst, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemCallResult[] ppCallResult);

		void PutInstanceAsync(com.peltevik.api.wbem.IWbemClassObject pInst, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler);

		void DeleteInstance(System.String strObjectPath, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemCallResult[] ppCallResult);

		void DeleteInstanceAsync(System.String strObjectPath, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler);

		void CreateInstanceEnum(System.String strClass, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IEnumWbemClassObject[] ppEnum);

		void CreateInstanceEnumAsync(System.String strClass, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler);

		/// <summary>
		/// strQueryLanguage names the query dialect and strQuery holds the query text; matches are
		/// read from ppEnum[0].
		/// </summary>
		void ExecQuery(System.String strQueryLanguage, System.String strQuery, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IEnumWbemClassObject[] ppEnum);

		void ExecQueryAsync(System.String strQueryLanguage, System.String strQuery, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler);

		/// <summary>
		/// Notification queries yield events as they occur rather than stored objects, delivered
		/// through the same enumerator and sink shapes.
		/// </summary>
		void ExecNotificationQuery(System.String strQueryLanguage, System.String strQuery, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IEnumWbemClassObject[] ppEnum);

		void ExecNotificationQueryAsync(System.String strQueryLanguage, System.String strQuery, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler);

		/// <summary>
		/// pInParams is an instance spawned from the method's input signature, obtained through
		/// IWbemClassObject.GetMethod; the output parameters arrive as one object in
		/// ppOutParams[0].
		/// </summary>
		void ExecMethod(System.String strObjectPath, System.String strMethodName, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemClassObject pInParams, com.peltevik.api.wbem.IWbemClassObject[] ppOutParams, com.peltevik.api.wbem.IWbemCallResult[] ppCallResult);

		void ExecMethodAsync(System.String strObjectPath, System.String strMethodName, System.Int32 lFlags, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemClassObject pInParams, com.peltevik.api.wbem.IWbemObjectSink pResponseHandler);
	}
}
