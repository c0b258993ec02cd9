/*
 * Declares the Java-side view of the WMI call-result COM interface, which gathers the outcome of a
 * semi-synchronous call on IWbemServices. Each getter waits up to lTimeout and writes its value
 * into element zero of the array passed in.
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
	[JavaComUnderlyingComInterface("wbemtlb.IWbemCallResult")]
	public interface IWbemCallResult : com.ms.com.IUnknown
	{
	#pragma warning disable 108
		public static readonly com.ms.com._Guid iid = new com.ms.com._Guid(0x44aca675, unchecked((short)0xe16), 0x11D1, (byte) 0xad, 0x78, 0x00, (byte) 0xc0, 0x4f, (byte) 0xd8, unchecked((byte) 0xd8), 0x09);
	#pragma warning restore 108
		void GetResultObject(System.Int32 lTimeout, com.peltevik.api.wbem.IWbemClassObject[] ppResultObject);

		void GetResultString(System.Int32 lTimeout, System.String[] pstrResultString);

		void GetResultServices(System.Int32 lTimeout, com.peltevik.api.wbem.IWbemServices[] ppServices);

		void GetCallStatus(System.Int32 lTimeout, System.Int32[] plStatus);
	}
}
