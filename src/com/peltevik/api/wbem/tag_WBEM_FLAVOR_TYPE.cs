/*
 * Declares qualifier flavor bit fields: propagation in the low four bits, overridability at 0x10,
 * origin at 0x20 and 0x40, and amendment at 0x80. Each group is read by ANDing with its MASK
 * constant.
 */
using com.ms.vjsharp.cor;

namespace com.peltevik.api.wbem

{
	[JavaInterface()]public interface tag_WBEM_FLAVOR_TYPE
	{
		// Public Const Declaration
		public const int WBEM_FLAVOR_DONT_PROPAGATE = 0;

		public const int WBEM_FLAVOR_FLAG_PROPAGATE_TO_INSTANCE = 0x1;

		public const int WBEM_FLAVOR_FLAG_PROPAGATE_TO_DERIVED_CLASS = 0x2;

		public const int WBEM_FLAVOR_MASK_PROPAGATION = 0xf;

		public const int WBEM_FLAVOR_OVERRIDABLE = 0;

		public const int WBEM_FLAVOR_NOT_OVERRIDABLE = 0x10;

		public const int WBEM_FLAVOR_MASK_PERMISSIONS = 0x10;

		/* Origin markers */
		public const int WBEM_FLAVOR_ORIGIN_LOCAL = 0;

		public const int WBEM_FLAVOR_ORIGIN_PROPAGATED = 0x20;

		public const int WBEM_FLAVOR_ORIGIN_SYSTEM = 0x40;

		/// <summary>
		/// For example, flavor 0xA3 &amp; 0x60 gives 0x20, which is WBEM_FLAVOR_ORIGIN_PROPAGATED.
		/// </summary>
		public const int WBEM_FLAVOR_MASK_ORIGIN = 0x60;

		/* Amendment mark */
		public const int WBEM_FLAVOR_NOT_AMENDED = 0;

		public const int WBEM_FLAVOR_AMENDED = 0x80;

		public const int WBEM_FLAVOR_MASK_AMENDED = 0x80;
	}
}
