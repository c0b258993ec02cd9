/*
 * Declares one locking flag bit, WBEM_FLAG_ALLOW_READ, with value 1.
 */
using com.ms.vjsharp.cor;

namespace com.peltevik.api.wbem

{
	[JavaInterface()]public interface tag_WBEM_LOCKING
	{
		// Public Const Declaration
		public const int WBEM_FLAG_ALLOW_READ = 0x1;
	}
}
