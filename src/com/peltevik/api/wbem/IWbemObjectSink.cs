/*
 * Declares the Java-side view of the WMI sink COM interface that receives the results of the Async
 * calls on IWbemServices. Indicate delivers batches of objects, and SetStatus reports status
 * through hResult.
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
	[JavaComUnderlyingComInterface("wbemtlb.IWbemObjectSink")]
	public interface IWbemObjectSink : com.ms.com.IUnknown
	{
	#pragma warning disable 108
		public static readonly com.ms.com._Guid iid = new com.ms.com._Guid(0x7c857801, 0x7381, 0x11CF, (byte) 0x88, 0x4d, 0x00, (byte) 0xAA, 0x00, 0x4B, 0x2E, 0x24);
	#pragma warning restore 108
		/// <summary>
		/// Only the first lObjectCount entries of apObjArray are meaningful.
		/// </summary>
		void Indicate(System.Int32 lObjectCount, com.peltevik.api.wbem.IWbemClassObject[] apObjArray);

		void SetStatus(System.Int32 lFlags, System.Int32 hResult, System.String strParam, com.peltevik.api.wbem.IWbemClassObject pObjParam);
	}
}
