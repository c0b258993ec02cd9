/*
 * Declares the Java-side view of the WMI fast-access object COM interface, which extends
 * IWbemClassObject and restates each of its members with the same signature. On top of name-based
 * Get and Put it adds handle-based access. GetPropertyHandle turns a property name into an integer
 * handle once, and later reads and writes take that handle, either as raw byte buffers or as 32-
 * and 64-bit integers. Lock and Unlock bracket a run of such calls.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
namespace com.peltevik.api.wbem
{
	[ComVisible(false)]
	[JavaInterfaces("1;com/peltevik/api/wbem/IWbemClassObject;")]
	[JavaInterface]
	[JavaComFlags(2)]
	[JavaComUnderlyingComInterface("wbemtlb.IWbemObjectAccess")]
	public interface IWbemObjectAccess : com.peltevik.api.wbem.IWbemClassObject
	{
	#pragma warning disable 108
		/// <summary>
		/// Hides the iid inherited from IWbemClassObject so that this type's name yields its own
		/// GUID; warning 108, about hiding an inherited member, is silenced around it.
		/// </summary>
		public static readonly com.ms.com._Guid iid = new com.ms.com._Guid(unchecked((int)0x49353C9A), 0x516B, unchecked((short)0x11D1), (byte) 0xAC, unchecked((byte) 0xCF), 0x00, (byte) 0xC0, 0x4F, (byte) 0xD8, unchecked((byte) 0xD8), 0x09);
	#pragma warning restore 108

		void GetQualifierSet(com.peltevik.api.wbem.IWbemQualifierSet[] ppQualSet);

		void Get(System.String wszName, System.Int32 lFlags, com.ms.com.Variant pVal, System.Int32[] pType, System.Int32[] plFlavor);

		void Put(System.String wszName, System.Int32 lFlags, com.ms.com.Variant pVal, System.Int32 Type);

		void Delete(System.String wszName);

		void GetNames(System.String wszQualifierName, System.Int32 lFlags, com.ms.com.Variant pQualifierVal, com.ms.com.SafeArray pNames);

		void BeginEnumeration(System.Int32 lEnumFlags);

		void Next(System.Int32 lFlags, System.String[] strName, com.ms.com.Variant pVal, System.Int32[] pType, System.Int32[] plFlavor);

		void EndEnumeration();

		void GetPropertyQualifierSet(System.String wszProperty, com.peltevik.api.wbem.IWbemQualifierSet[] ppQualSet);

		void Clone(com.peltevik.api.wbem.IWbemClassObject[] ppCopy);

		void GetObjectText(System.Int32 lFlags, System.String[] pstrObjectText);

		void SpawnDerivedClass(System.Int32 lFlags, com.peltevik.api.wbem.IWbemClassObject[] ppNewClass);

		void SpawnInstance(System.Int32 lFlags, com.peltevik.api.wbem.IWbemClassObject[] ppNewInstance);

		void CompareTo(System.Int32 lFlags, com.peltevik.api.wbem.IWbemClassObject pCompareTo);

		void GetPropertyOrigin(System.String wszName, System.String[] pstrClassName);

		void InheritsFrom(System.String strAncestor);

		void GetMethod(System.String wszName, System.Int32 lFlags, com.peltevik.api.wbem.IWbemClassObject[] ppInSignature, com.peltevik.api.wbem.IWbemClassObject[] ppOutSignature);

		void PutMethod(System.String wszName, System.Int32 lFlags, com.peltevik.api.wbem.IWbemClassObject pInSignature, com.peltevik.api.wbem.IWbemClassObject pOutSignature);

		void DeleteMethod(System.String wszName);

		void BeginMethodEnumeration(System.Int32 lEnumFlags);

		void NextMethod(System.Int32 lFlags, System.String[] pstrName, com.peltevik.api.wbem.IWbemClassObject[] ppInSignature, com.peltevik.api.wbem.IWbemClassObject[] ppOutSignature);

		void EndMethodEnumeration();

		void GetMethodQualifierSet(System.String wszMethod, com.peltevik.api.wbem.IWbemQualifierSet[] ppQualSet);

		void GetMethodOrigin(System.String wszMethodName, System.String[] pstrClassName);

		/// <summary>
		/// pType[0] receives the CIM type code, and plHandle[0] receives the handle that every read
		/// and write below expects.
		/// </summary>
		void GetPropertyHandle(System.String wszPropertyName, System.Int32[] pType, System.Int32[] plHandle);

		/// <summary>
		/// Writes lNumBytes bytes from aData as the raw value; SByte matches Java's signed byte.
		/// </summary>
		void WritePropertyValue(System.Int32 lHandle, System.Int32 lNumBytes, System.SByte[] aData);

		/// <summary>
		/// lBufferSize is aData's capacity; plNumBytes[0] receives the count of bytes actually
		/// copied.
		/// </summary>
		void ReadPropertyValue(System.Int32 lHandle, System.Int32 lBufferSize, System.Int32[] plNumBytes, System.SByte[] aData);

		/// <summary>
		/// The 32-bit value comes back in pdw[0]; ReadQWORD returns 64-bit values through pqw[0]
		/// the same way.
		/// </summary>
		void ReadDWORD(System.Int32 lHandle, System.Int32[] pdw);

		void WriteDWORD(System.Int32 lHandle, System.Int32 dw);

		void ReadQWORD(System.Int32 lHandle, long[] pqw);

		void WriteQWORD(System.Int32 lHandle, long pw);

		void GetPropertyInfoByHandle(System.Int32 lHandle, System.String[] pstrName, System.Int32[] pType);

		void Lock(System.Int32 lFlags);

		void Unlock(System.Int32 lFlags);
	}

}
