/*
 * Declares the Java-side view of the WMI qualifier-set COM interface, which holds the named values
 * attached to a class, property or method and is reached through the GetQualifierSet family of
 * IWbemClassObject. Each qualifier pairs a Variant value with a flavor.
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
	[JavaComUnderlyingComInterface("wbemtlb.IWbemQualifierSet")]
	public interface IWbemQualifierSet : com.ms.com.IUnknown
	{
	#pragma warning disable 108
		public static readonly com.ms.com._Guid iid = new com.ms.com._Guid(unchecked((int)0xdc12a680), unchecked((short)0x737f), 0x11CF, (byte) 0x88, 0x4d, 0x00, (byte) 0xAA, 0x00, 0x4B, 0x2E, 0x24);
	#pragma warning restore 108
		void Get(System.String wszName, System.Int32 lFlags, com.ms.com.Variant pVal, System.Int32[] plFlavor);

		/// <summary>
		/// Put takes the flavor as a plain value, whereas Get returns it in plFlavor[0].
		/// </summary>
		void Put(System.String wszName, com.ms.com.Variant pVal, System.Int32 lFlavor);

		void Delete(System.String wszName);

		void GetNames(System.Int32 lFlags, com.ms.com.SafeArray pNames);

		void BeginEnumeration(System.Int32 lFlags);

		void Next(System.Int32 lFlags, System.String[] pstrName, com.ms.com.Variant pVal, System.Int32[] plFlavor);

		void EndEnumeration();
	}
}
