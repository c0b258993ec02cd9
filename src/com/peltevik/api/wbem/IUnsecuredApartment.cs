/*
 * Declares the Java-side view of the WMI unsecured-apartment COM interface; its one method takes
 * an object and hands back a stub for it in ppStub[0], the first slot of a caller-supplied array.
 */
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;

namespace com.peltevik.api.wbem
{
	[ComVisible(false)]
	[JavaInterfaces("1;com/ms/com/IUnknown;")]
	[JavaInterface]
	[JavaComFlags(2)]
	[JavaComUnderlyingComInterface("wbemtlb.IUnsecuredApartment")]
	public interface IUnsecuredApartment : com.ms.com.IUnknown
	{
	#pragma warning disable 108
		public static readonly com.ms.com._Guid iid = new com.ms.com._Guid(0x1cfaba8c, 0x1523, 0x11D1, (byte) 0xad, 0x79, 0x00, (byte) 0xc0, 0x4f, (byte) 0xd8, unchecked((byte) 0xd8), 0x09);
	#pragma warning restore 108
		void CreateObjectStub(com.ms.com.IUnknown pObject, com.ms.com.IUnknown[] ppStub);
	}
}
