/*
 * Declares one text-formatting flag bit, WBEM_FLAG_NO_FLAVORS, with value 1.
 */
using com.ms.vjsharp.cor;

namespace com.peltevik.api.wbem

{
	[JavaInterface()]public interface tag_WBEM_TEXT_FLAG_TYPE
	{
		// Public Const Declaration
		public const int WBEM_FLAG_NO_FLAVORS = 0x1;
	}
}
