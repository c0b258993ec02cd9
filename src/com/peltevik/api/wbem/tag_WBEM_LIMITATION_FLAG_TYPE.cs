/*
 * Declares two flag bits, 0x10 and 0x20, which exclude object qualifiers and property qualifiers
 * and can be ORed together.
 */
using com.ms.vjsharp.cor;

namespace com.peltevik.api.wbem

{
	[JavaInterface()]public interface tag_WBEM_LIMITATION_FLAG_TYPE
	{
		// Public Const Declaration
		public const int WBEM_FLAG_EXCLUDE_OBJECT_QUALIFIERS = 0x10;

		public const int WBEM_FLAG_EXCLUDE_PROPERTY_QUALIFIERS = 0x20;
	}
}
