/*
 * Declares the WBEM status codes as int constants in the 32-bit HRESULT layout used by COM, where
 * a value of zero or above is a success and a negative value (high bit set) is an error. Nonzero
 * success codes are 0x40000 plus a small index. The WBEM_E_ codes are 0x80041000 plus an index,
 * written in signed decimal, so -2147217407 is 0x80041001. The interface holds only constants and
 * no behaviour, so callers either compare a result with one of them or test its sign.
 */
using com.ms.vjsharp.cor;

namespace com.peltevik.api.wbem

{
	[JavaInterface()]public interface tag_WBEMSTATUS
	{
		// Public Const Declaration
		/* Success Codes */
		public const int WBEM_NO_ERROR = 0;

		/* Success Codes */
		public const int WBEM_S_NO_ERROR = 0;

		/// <summary>
		/// WBEM_NO_ERROR, WBEM_S_NO_ERROR and WBEM_S_SAME all equal 0, so a status value alone
		/// cannot tell these three apart, and a C# switch cannot list more than one of them as a
		/// case label.
		/// </summary>
		public const int WBEM_S_SAME = 0;

		/// <summary>
		/// WBEM_S_FALSE is 1, which is a success by sign. A test written as status == 0 treats it
		/// as a failure, while status &gt;= 0 treats it as a success.
		/// </summary>
		public const int WBEM_S_FALSE = 1;

		/// <summary>
		/// The positive 0x4000n codes are successes that carry extra information. ALREADY_EXISTS
		/// and ACCESS_DENIED each also have a WBEM_E_ form, and only the sign separates the two.
		/// </summary>
		public const int WBEM_S_ALREADY_EXISTS = 0x40001;

		public const int WBEM_S_RESET_TO_DEFAULT = 0x40002;

		public const int WBEM_S_DIFFERENT = 0x40003;

		public const int WBEM_S_TIMEDOUT = 0x40004;

		public const int WBEM_S_NO_MORE_DATA = 0x40005;

		public const int WBEM_S_OPERATION_CANCELLED = 0x40006;

		public const int WBEM_S_PENDING = 0x40007;

		public const int WBEM_S_DUPLICATE_OBJECTS = 0x40008;

		public const int WBEM_S_ACCESS_DENIED = 0x40009;

		public const int WBEM_S_PARTIAL_RESULTS = 0x40010;

		/* Error codes */
		public const int WBEM_E_FAILED = - 2147217407;
		/// <summary>
		/// Each error code is 0x80041000 plus an index: -2147217406 read as unsigned 32-bit is
		/// 4294967296 - 2147217406 = 2147749890, which is 0x80041002.
		/// </summary>
		public const int WBEM_E_NOT_FOUND = - 2147217406;
		public const int WBEM_E_ACCESS_DENIED = - 2147217405;
		public const int WBEM_E_PROVIDER_FAILURE = - 2147217404;
		public const int WBEM_E_TYPE_MISMATCH = - 2147217403;
		public const int WBEM_E_OUT_OF_MEMORY = - 2147217402;
		public const int WBEM_E_INVALID_CONTEXT = - 2147217401;
		public const int WBEM_E_INVALID_PARAMETER = - 2147217400;
		public const int WBEM_E_NOT_AVAILABLE = - 2147217399;
		public const int WBEM_E_CRITICAL_ERROR = - 2147217398;
		public const int WBEM_E_INVALID_STREAM = - 2147217397;
		public const int WBEM_E_NOT_SUPPORTED = - 2147217396;
		public const int WBEM_E_INVALID_SUPERCLASS = - 2147217395;
		public const int WBEM_E_INVALID_NAMESPACE = - 2147217394;
		public const int WBEM_E_INVALID_OBJECT = - 2147217393;
		public const int WBEM_E_INVALID_CLASS = - 2147217392;
		public const int WBEM_E_PROVIDER_NOT_FOUND = - 2147217391;
		public const int WBEM_E_INVALID_PROVIDER_REGISTRATION = - 2147217390;
		public const int WBEM_E_PROVIDER_LOAD_FAILURE = - 2147217389;
		public const int WBEM_E_INITIALIZATION_FAILURE = - 2147217388;
		public const int WBEM_E_TRANSPORT_FAILURE = - 2147217387;
		public const int WBEM_E_INVALID_OPERATION = - 2147217386;
		public const int WBEM_E_INVALID_QUERY = - 2147217385;
		public const int WBEM_E_INVALID_QUERY_TYPE = - 2147217384;
		public const int WBEM_E_ALREADY_EXISTS = - 2147217383;
		public const int WBEM_E_OVERRIDE_NOT_ALLOWED = - 2147217382;
		public const int WBEM_E_PROPAGATED_QUALIFIER = - 2147217381;
		public const int WBEM_E_PROPAGATED_PROPERTY = - 2147217380;
		public const int WBEM_E_UNEXPECTED = - 2147217379;
		public const int WBEM_E_ILLEGAL_OPERATION = - 2147217378;
		public const int WBEM_E_CANNOT_BE_KEY = - 2147217377;
		public const int WBEM_E_INCOMPLETE_CLASS = - 2147217376;
		public const int WBEM_E_INVALID_SYNTAX = - 2147217375;
		public const int WBEM_E_NONDECORATED_OBJECT = - 2147217374;
		public const int WBEM_E_READ_ONLY = - 2147217373;
		public const int WBEM_E_PROVIDER_NOT_CAPABLE = - 2147217372;
		public const int WBEM_E_CLASS_HAS_CHILDREN = - 2147217371;
		public const int WBEM_E_CLASS_HAS_INSTANCES = - 2147217370;
		public const int WBEM_E_QUERY_NOT_IMPLEMENTED = - 2147217369;
		public const int WBEM_E_ILLEGAL_NULL = - 2147217368;
		public const int WBEM_E_INVALID_QUALIFIER_TYPE = - 2147217367;
		public const int WBEM_E_INVALID_PROPERTY_TYPE = - 2147217366;
		public const int WBEM_E_VALUE_OUT_OF_RANGE = - 2147217365;
		public const int WBEM_E_CANNOT_BE_SINGLETON = - 2147217364;
		public const int WBEM_E_INVALID_CIM_TYPE = - 2147217363;
		public const int WBEM_E_INVALID_METHOD = - 2147217362;
		public const int WBEM_E_INVALID_METHOD_PARAMETERS = - 2147217361;
		public const int WBEM_E_SYSTEM_PROPERTY = - 2147217360;
		public const int WBEM_E_INVALID_PROPERTY = - 2147217359;
		public const int WBEM_E_CALL_CANCELLED = - 2147217358;
		public const int WBEM_E_SHUTTING_DOWN = - 2147217357;
		public const int WBEM_E_PROPAGATED_METHOD = - 2147217356;
		public const int WBEM_E_UNSUPPORTED_PARAMETER = - 2147217355;
		public const int WBEM_E_MISSING_PARAMETER_ID = - 2147217354;
		public const int WBEM_E_INVALID_PARAMETER_ID = - 2147217353;
		public const int WBEM_E_NONCONSECUTIVE_PARAMETER_IDS = - 2147217352;
		public const int WBEM_E_PARAMETER_ID_ON_RETVAL = - 2147217351;
		public const int WBEM_E_INVALID_OBJECT_PATH = - 2147217350;
		public const int WBEM_E_OUT_OF_DISK_SPACE = - 2147217349;
		public const int WBEM_E_BUFFER_TOO_SMALL = - 2147217348;
		public const int WBEM_E_UNSUPPORTED_PUT_EXTENSION = - 2147217347;
		public const int WBEM_E_UNKNOWN_OBJECT_TYPE = - 2147217346;
		public const int WBEM_E_UNKNOWN_PACKET_TYPE = - 2147217345;
		public const int WBEM_E_MARSHAL_VERSION_MISMATCH = - 2147217344;
		public const int WBEM_E_MARSHAL_INVALID_SIGNATURE = - 2147217343;
		public const int WBEM_E_INVALID_QUALIFIER = - 2147217342;
		public const int WBEM_E_INVALID_DUPLICATE_PARAMETER = - 2147217341;
		public const int WBEM_E_TOO_MUCH_DATA = - 2147217340;
		public const int WBEM_E_SERVER_TOO_BUSY = - 2147217339;
		public const int WBEM_E_INVALID_FLAVOR = - 2147217338;
		public const int WBEM_E_CIRCULAR_REFERENCE = - 2147217337;
		public const int WBEM_E_UNSUPPORTED_CLASS_UPDATE = - 2147217336;
		public const int WBEM_E_CANNOT_CHANGE_KEY_INHERITANCE = - 2147217335;
		/// <summary>
		/// The error indices are not one unbroken run. CANNOT_CHANGE_KEY_INHERITANCE is 0x80041049
		/// and this next entry is 0x80041050, so a range check must not assume every value between
		/// two listed codes has a name here.
		/// </summary>
		public const int WBEM_E_CANNOT_CHANGE_INDEX_INHERITANCE = - 2147217328;
		public const int WBEM_E_TOO_MANY_PROPERTIES = - 2147217327;
		public const int WBEM_E_UPDATE_TYPE_MISMATCH = - 2147217326;
		public const int WBEM_E_UPDATE_OVERRIDE_NOT_ALLOWED = - 2147217325;
		public const int WBEM_E_UPDATE_PROPAGATED_METHOD = - 2147217324;
		public const int WBEM_E_METHOD_NOT_IMPLEMENTED = - 2147217323;
		public const int WBEM_E_METHOD_DISABLED = - 2147217322;
		public const int WBEM_E_REFRESHER_BUSY = - 2147217321;
		public const int WBEM_E_UNPARSABLE_QUERY = - 2147217320;
		public const int WBEM_E_NOT_EVENT_CLASS = - 2147217319;
		public const int WBEM_E_MISSING_GROUP_WITHIN = - 2147217318;
		public const int WBEM_E_MISSING_AGGREGATION_LIST = - 2147217317;
		public const int WBEM_E_PROPERTY_NOT_AN_OBJECT = - 2147217316;
		public const int WBEM_E_AGGREGATING_BY_OBJECT = - 2147217315;
		/// <summary>
		/// 0x8004105E has no entry here, because AGGREGATING_BY_OBJECT is 0x8004105D and this one
		/// is 0x8004105F.
		/// </summary>
		public const int WBEM_E_UNINTERPRETABLE_PROVIDER_QUERY = - 2147217313;
		public const int WBEM_E_BACKUP_RESTORE_WINMGMT_RUNNING = - 2147217312;
		public const int WBEM_E_QUEUE_OVERFLOW = - 2147217311;
		public const int WBEM_E_PRIVILEGE_NOT_HELD = - 2147217310;
		public const int WBEM_E_INVALID_OPERATOR = - 2147217309;
		public const int WBEM_E_LOCAL_CREDENTIALS = - 2147217308;
		public const int WBEM_E_CANNOT_BE_ABSTRACT = - 2147217307;
		public const int WBEM_E_AMENDED_OBJECT = - 2147217306;
		public const int WBEM_E_CLIENT_TOO_SLOW = - 2147217305;
		/// <summary>
		/// The WBEMESS_ codes sit in a second block at 0x80042000. -2147213311 is 4096 above
		/// WBEM_E_FAILED, giving 0x80042001, so a test that matches only the 0x80041000 block
		/// misses them.
		/// </summary>
		public const int WBEMESS_E_REGISTRATION_TOO_BROAD = - 2147213311;
		public const int WBEMESS_E_REGISTRATION_TOO_PRECISE = - 2147213310;
	}
}
