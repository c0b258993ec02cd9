/*
 * Pairs an error category with a detail code for SnmpException. The category is one of the
 * constants below. The code carries the offending value where the thrower has one, such as the
 * unsupported tag or the bad length, and 0 otherwise.
 */
namespace com.peltevik.api.snmp
{
    public class SnmpErrors
    {
        private int type;
        private int code;

        /// <summary>
        /// These categories are plain ints and are separate from the SNMP error-status values in
        /// SnmpConstants.
        /// </summary>
        public const int GENERIC = 1;
        public const int SNMP_ERROR = 2;
        public const int TIME_OUT = 3;
        public const int ENCODE_ERROR = 4;
        public const int DECODE_ERROR = 5;
        public const int INVALID_TAG = 6;
        public const int INVALID_LENGTH = 7;
        public const int INVALID_TYPE = 8;
        public const int INVALID_VERSION = 9;
        public const int INTEGER = 10;
        public const int INVALID_HOST = 11;
        public const int UNSUPPORTED_TAG = 12;
        public const int TAG_TOOBIG = 13;
        public const int INDEF_LENGTH = 14;
        public const int LENGTH_TOOLONG = 15;
        public const int INVALID_OID = 16;

        public SnmpErrors(int type, int code)
        {
            this.type = type;
            this.code = code;
        }

        public virtual int getType()
        {
            return type;
        }

        public virtual int getCode()
        {
            return code;
        }
    }
}
