using com.ms.vjsharp.cor;

namespace com.peltevik.api.wbem

{
	[JavaInterface()]public interface tag_WBEM_GENERIC_FLAG_TYPE
	{
		// Public Const Declaration
		public const int WBEM_FLAG_RETURN_IMMEDIATELY = 0x10;

		/// <summary>
		/// The zero names are the defaults of pairs whose other member is a bit, such as
		/// FORWARD_ONLY 0x20 against BIDIRECTIONAL.
		/// </summary>
		public const int WBEM_FLAG_RETURN_WBEM_COMPLETE = 0;

		public const int WBEM_FLAG_BIDIRECTIONAL = 0;

		public const int WBEM_FLAG_FORWARD_ONLY = 0x20;

		public const int WBEM_FLAG_NO_ERROR_OBJECT = 0x40;

		public const int WBEM_FLAG_RETURN_ERROR_OBJECT = 0;

		public const int WBEM_FLAG_SEND_STATUS = 0x80;

		public const int WBEM_FLAG_DONT_SEND_STATUS = 0;

		public const int WBEM_FLAG_ENSURE_LOCATABLE = 0x100;

		public const int WBEM_FLAG_DIRECT_READ = 0x200;

		public const int WBEM_FLAG_SEND_ONLY_SELECTED = 0;

		//  DCOM == 0L,            You get here nicely because it's 0
		public const int WBEM_RETURN_WHEN_COMPLETE = 0;

		public const int WBEM_RETURN_IMMEDIATELY = 0x10;

		/**
		* This is used internal only.  It's the mask for all flags
		* that are undefined.
		*/
		public const int WBEM_MASK_RESERVED_FLAGS = 0x1f000;

		/**
		* Use Amended Qualifiers is used internal only, to extract the
		* Amendment from the qualifiers.
		*/
		public const int WBEM_FLAG_USE_AMENDED_QUALIFIERS = 0x20000;
	}
}
