using com.ms.vjsharp.cor;

namespace com.peltevik.api.wbem

{
	/// <summary>
	/// COMPATIBLE is 0; SAFE_MODE 0x20 and FORCE_MODE 0x40 are the two bits under
	/// WBEM_MASK_UPDATE_MODE 0x60.
	/// </summary>
	[JavaInterface()]public interface tag_WBEM_CHANGE_FLAG_TYPE
	{
		// Public Const Declaration
		/* These flags may be combined with the updat mode flags */
		public const int WBEM_FLAG_CREATE_OR_UPDATE = 0;

		public const int WBEM_FLAG_UPDATE_ONLY = 0x1;

		public const int WBEM_FLAG_CREATE_ONLY = 0x2;

		/* These flags are useful only with UPDATE_ONLY or CREATE_OR_UPDATE */
		public const int WBEM_FLAG_UPDATE_COMPATIBLE = 0;

		public const int WBEM_FLAG_UPDATE_SAFE_MODE = 0x20;

		public const int WBEM_FLAG_UPDATE_FORCE_MODE = 0x40;

		public const int WBEM_MASK_UPDATE_MODE = 0x60;
	}
}
