/*
 * Declares the Java-side view of the WMI locator COM interface, the entry point that connects to a
 * namespace and yields the IWbemServices object through which the other interfaces here are
 * reached.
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
	[JavaComUnderlyingComInterface("wbemtlb.IWbemLocator")]
	public interface IWbemLocator : com.ms.com.IUnknown
	{
	#pragma warning disable 108
		public static readonly com.ms.com._Guid iid = new com.ms.com._Guid(unchecked((int)0xdc12a687), unchecked((short)0x737f), 0x11CF, (byte) 0x88, 0x4d, 0x00, (byte) 0xAA, 0x00, 0x4B, 0x2E, 0x24);
	#pragma warning restore 108
		/// <summary>
		/// On success ppNamespace[0] holds the connected services object.
		/// </summary>
		void ConnectServer(System.String strNetworkResource, System.String strUser, System.String strPassword, System.String strLocale, System.Int32 lSecurityFlags, System.String strAuthority, com.peltevik.api.wbem.IWbemContext pCtx, com.peltevik.api.wbem.IWbemServices[] ppNamespace);
	}

}
