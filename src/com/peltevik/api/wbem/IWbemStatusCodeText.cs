/*
 * Declares the Java-side view of the WMI status-text COM interface, which turns an HRESULT into
 * readable error or facility text returned in MessageText[0].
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
	[JavaComUnderlyingComInterface("wbemtlb.IWbemStatusCodeText")]
	public interface IWbemStatusCodeText : com.ms.com.IUnknown
	{
	#pragma warning disable 108
		public static readonly com.ms.com._Guid iid = new com.ms.com._Guid(0x334D22C6, 0x4FA4, 0x11D0, (byte) 0xA3, (byte) 0x95, 0x00, (byte) 0xAA, 0x00, 0x34, 0x28, 0x50);
	#pragma warning restore 108
		/// <summary>
		/// LocaleId is signed here but unsigned on the COM side; both helper classes cast between
		/// the two.
		/// </summary>
		void GetErrorCodeText(System.Int32 hRes, System.Int32 LocaleId, System.Int32 lFlags, System.String[] MessageText);

		void GetFacilityCodeText(System.Int32 hRes, System.Int32 LocaleId, System.Int32 lFlags, System.String[] MessageText);
	}

}
