using com.ms.vjsharp.cor;

namespace com.peltevik.api.wbem

{
	[JavaInterface()]public interface tag_WBEM_CONDITION_FLAG_TYPE
	{
		// Public Const Declaration
		/* Primary Conditions -- scalar group. */
		public const int WBEM_FLAG_ALWAYS = 0;

		public const int WBEM_FLAG_ONLY_IF_TRUE = 0x1;

		public const int WBEM_FLAG_ONLY_IF_FALSE = 0x2;

		/// <summary>
		/// 0x3 sets both the TRUE and FALSE bits, so the primary condition is one value under
		/// MASK_PRIMARY_CONDITION, compared whole.
		/// </summary>
		public const int WBEM_FLAG_ONLY_IF_IDENTICAL = 0x3;

		public const int WBEM_MASK_PRIMARY_CONDITION = 0x3;

		/**
		* Amend the feature -- NOTE: The following flag values WILL move to another
		* group.
		*/
		public const int WBEM_FLAG_KEYS_ONLY = 0x4;

		public const int WBEM_FLAG_REFS_ONLY = 0x8;

		public const int WBEM_FLAG_LOCAL_ONLY = 0x10;

		public const int WBEM_FLAG_PROPAGATED_ONLY = 0x20;

		/// <summary>
		/// 0x30 is LOCAL_ONLY plus PROPAGATED_ONLY.
		/// </summary>
		public const int WBEM_FLAG_SYSTEM_ONLY = 0x30;

		public const int WBEM_FLAG_NONSYSTEM_ONLY = 0x40;

		public const int WBEM_MASK_CONDITION_ORIGIN = 0x70;
	}
}
