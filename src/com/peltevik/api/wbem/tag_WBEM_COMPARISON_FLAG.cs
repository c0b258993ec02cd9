using System;
using com.ms.vjsharp.cor;

namespace com.peltevik.api.wbem

{
	/// <summary>
	/// Ignore options are single bits from 0x1 to 0x20 and combine with OR; INCLUDE_ALL, being 0,
	/// leaves every part compared.
	/// </summary>
	[JavaInterface()]public interface tag_WBEM_COMPARISON_FLAG
	{
		// Public Const Declaration
		/**
		* InstanceOf() == NO_ERROR indicates an object O is an instance of
		* class C. So the default InstanceOf() comparison flag is used to
		* indicate an object is an instance of a class.
		*
		* ObjectsAreEqual() == NO_ERROR indicates the objects O1 and O2 are
		* are identical to each other. So the default ObjectsAreEqual() flag
		* identfies objects identity.
		*/
		public const int WBEM_COMPARISON_INCLUDE_ALL = 0;

		/**
		* Qualifers are not considered.
		*/
		public const int WBEM_FLAG_IGNORE_QUALIFIERS = 0x1;

		/**
		* Origin information like the __DERIVATION machine property not considered.
		*/
		public const int WBEM_FLAG_IGNORE_OBJECT_SOURCE = 0x2;

		/**
		* Default values for property are not considered.
		*/
		public const int WBEM_FLAG_IGNORE_DEFAULT_VALUES = 0x4;

		/**
		* Class qualifers, defaults, and derivation info are not considered.
		*/
		public const int WBEM_FLAG_IGNORE_CLASS = 0x8;

		/**
		* String comparisons are case insensitive.
		*/
		public const int WBEM_FLAG_IGNORE_CASE = 0x10;

		/* Not yet supported operations! */
		public const int WBEM_FLAG_IGNORE_FLAVOR = 0x20;
	}
}
