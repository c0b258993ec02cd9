/*
 * Declares the Java-side view of the WMI context COM interface, a bag of named Variant values
 * passed as pCtx to locator and services calls to carry extra options. Clone copies the bag;
 * enumeration runs BeginEnumeration, repeated Next, then EndEnumeration.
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
	[JavaComUnderlyingComInterface("wbemtlb.IWbemContext")]
	public interface IWbemContext : com.ms.com.IUnknown
	{
	#pragma warning disable 108
		public static readonly com.ms.com._Guid iid = new com.ms.com._Guid(0x44aca674, unchecked((short)0xe16), 0x11D1, (byte) 0xad, 0x78, 0x00, (byte) 0xc0, 0x4f, (byte) 0xd8, unchecked((byte) 0xd8), 0x09);
	#pragma warning restore 108
		void Clone(com.peltevik.api.wbem.IWbemContext[] ppNewCopy);

		void GetNames(System.Int32 lFlags, com.ms.com.SafeArray pNames);

		void BeginEnumeration(System.Int32 lFlags);

		/// <summary>
		/// pstrName[0] receives each name while pValue is filled in place with its value.
		/// </summary>
		void Next(System.Int32 lFlags, System.String[] pstrName, com.ms.com.Variant pValue);

		void EndEnumeration();

		void SetValue(System.String wszName, System.Int32 lFlags, com.ms.com.Variant pValue);

		void GetValue(System.String wszName, System.Int32 lFlags, com.ms.com.Variant pValue);

		void DeleteValue(System.String wszName, System.Int32 lFlags);

		void DeleteAll();
	}
}
