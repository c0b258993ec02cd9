/*
 * Declares the query depth flags. DEEP is 0, so it is the value left when neither SHALLOW (1) nor
 * PROTOTYPE (2) is set.
 */
using com.ms.vjsharp.cor;

namespace com.peltevik.api.wbem

{
	[JavaInterface()]public interface tag_WBEM_QUERY_FLAG_TYPE
	{
		// Public Const Declaration
		public const int WBEM_FLAG_DEEP = 0;

		public const int WBEM_FLAG_SHALLOW = 0x1;

		public const int WBEM_FLAG_PROTOTYPE = 0x2;
	}
}
