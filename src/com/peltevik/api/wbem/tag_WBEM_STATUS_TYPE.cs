/*
 * Declares three status type values: COMPLETE is 0, REQUIREMENTS is 1 and PROGRESS is 2.
 */
using com.ms.vjsharp.cor;

namespace com.peltevik.api.wbem

{
	[JavaInterface()]public interface tag_WBEM_STATUS_TYPE
	{
		// Public Const Declaration
		public const int WBEM_STATUS_COMPLETE = 0;

		public const int WBEM_STATUS_REQUIREMENTS = 0x1;

		public const int WBEM_STATUS_PROGRESS = 0x2;
	}
}
