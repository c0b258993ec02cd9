/*
 * Lists the CIM type codes that the Get, Put and GetPropertyHandle calls in this package report or
 * accept as integers.
 */
using com.ms.vjsharp.cor;
namespace com.peltevik.api.wbem
{
	[JavaInterface]
	public interface tag_CIMTYPE_ENUMERATION
	{
		public const int CIM_ILLEGAL = 4095;
		public const int CIM_EMPTY = 0;
		public const int CIM_SINT8 = 16;
		public const int CIM_UINT8 = 17;
		public const int CIM_SINT16 = 2;
		public const int CIM_UINT16 = 18;
		public const int CIM_SINT32 = 3;
		public const int CIM_UINT32 = 19;
		public const int CIM_SINT64 = 20;
		public const int CIM_UINT64 = 21;
		public const int CIM_REAL32 = 4;
		public const int CIM_REAL64 = 5;
		public const int CIM_BOOLEAN = 11;
		public const int CIM_STRING = 8;
		public const int CIM_DATETIME = 101;
		public const int CIM_REFERENCE = 102;
		public const int CIM_CHAR16 = 103;
		public const int CIM_OBJECT = 13;
		/// <summary>
		/// A bit flag OR-ed onto a base code for array types: CIM_STRING | CIM_FLAG_ARRAY gives 8 |
		/// 8192 = 8200.
		/// </summary>
		public const int CIM_FLAG_ARRAY = 8192;
	}
}
