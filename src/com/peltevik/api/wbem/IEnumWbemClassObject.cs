/*
 * Declares the Java-side view of the WMI object enumerator COM interface: reset, blocking and
 * sink-based fetches, cloning and skipping. Results come back in element zero of caller-supplied
 * arrays.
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
	[JavaComUnderlyingComInterface("wbemtlb.IEnumWbemClassObject")]
	public interface IEnumWbemClassObject : com.ms.com.IUnknown
	{
	#pragma warning disable 108
		public static readonly com.ms.com._Guid iid = new com.ms.com._Guid(0x27D0F8F8, (short)0x5D21, unchecked((short)0x11D2), (byte) 0x98, unchecked((byte) 0xEE), (byte) 0x0, unchecked((byte) 0xC0), (byte) 0x4F, (byte) 0xB9, unchecked((byte) 0x61), unchecked((byte) 0xC1));
	#pragma warning restore 108
		void Reset();

		/// <summary>
		/// Blocks up to lTimeout for at most uCount objects, stored from apObjects[0] onward;
		/// puReturned[0] receives how many arrived.
		/// </summary>
		void Next(System.Int32 lTimeout, System.Int32 uCount, com.peltevik.api.wbem.IWbemClassObject[] apObjects, System.Int32[] puReturned);

		void NextAsync(System.Int32 uCount, com.peltevik.api.wbem.IWbemObjectSink pSink);

		void Clone(com.peltevik.api.wbem.IEnumWbemClassObject[] ppEnum);

		void Skip(System.Int32 lTimeout, System.Int32 nCount);
	}
}
