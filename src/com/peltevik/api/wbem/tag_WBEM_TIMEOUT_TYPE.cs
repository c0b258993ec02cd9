/*
 * Declares two timeout values, WBEM_NO_WAIT as 0 and WBEM_INFINITE as -1.
 */
using com.ms.vjsharp.cor;

namespace com.peltevik.api.wbem

{
	[JavaInterface()]public interface tag_WBEM_TIMEOUT_TYPE
	{
		// Public Const Declaration
		public const int WBEM_NO_WAIT = 0;

		public const int WBEM_INFINITE = - 1;
	}
}
