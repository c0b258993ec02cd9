/*
 * Declares the genus values that mark a WBEM object as a class (1) or an instance (2).
 */
using com.ms.vjsharp.cor;

namespace com.peltevik.api.wbem

{
	[JavaInterface()]public interface tag_WBEM_GENUS_TYPE
	{
		// Public Const Declaration
		public const int WBEM_GENUS_CLASS = 0x1;

		public const int WBEM_GENUS_INSTANCE = 0x2;
	}
}
