/*
 * Exception type for the SNMP code. It carries an optional SnmpErrors category and code, plus a
 * lookup that turns SNMP error-status numbers into messages.
 */
using System;

namespace com.peltevik.api.snmp
{
   public class SnmpException : java.lang.Exception
    {
        /// <summary>
        /// Set only by the two-int constructor; the other constructors leave getError returning
        /// null.
        /// </summary>
        private SnmpErrors error;

        public SnmpException()
        {
        }

        public SnmpException(String s) : base(s)
        {
        }

        public SnmpException(int type, int code)
        {
            error = new SnmpErrors(type, code);
        }

        public virtual SnmpErrors getError()
        {
            return error;
        }
        public static String exceptionString(int error)
        {
            // Covers the six standard statuses 0 to 5; any other value, including negative ones,
            // gets the default message.
            switch (error)
            {
                case SnmpConstants.SNMP_ERR_NOERROR:
                    return "No Error.";
                case SnmpConstants.SNMP_ERR_TOOBIG:
                    return "Response message would have been too large.";
                case SnmpConstants.SNMP_ERR_NOSUCHNAME:
                    return "There is no such variable name in this MIB.";
                case SnmpConstants.SNMP_ERR_BADVALUE:
                    return "The value given has the wrong type or length.";
                case SnmpConstants.SNMP_ERR_READONLY:
                    return "This variable is read only.";
                case SnmpConstants.SNMP_ERR_GENERR:
                    return "A general failure occured.";
                default:
                    return "I don't know what occured.";
            }
        }
    }
}
