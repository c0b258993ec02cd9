/*
 * Collects the SNMPv1 numbers shared by the message classes: UDP ports, version 0, PDU command
 * tags, error-status codes, generic trap codes and value type tags. The command tags are the
 * context-specific constructed bytes 0xA0 to 0xA4 written as signed values. The value tags equal
 * the ASNTypes universal and application tags, so a tag decoded by ASNTypes.decodeVar can be
 * compared with them directly.
 */
namespace com.peltevik.api.snmp
{
    public class SnmpConstants
    {
        public static int ReqID;
        public static int SNMP_PORT = 161;
        public static int SNMP_TRAP_PORT = 162;
        public static int SNMP_MAX_LEN;
        public static int SNMP_VERSION_1 = 0;
        public const sbyte GET_REQ_MSG = -96;
        public const sbyte GETNEXT_REQ_MSG = -95;
        public const sbyte GET_RSP_MSG = -94;
        public const sbyte SET_REQ_MSG = -93;
        public const sbyte TRP_REQ_MSG = -92;
        /// <summary>
        /// Error-status values as carried in a response PDU; SnmpException.exceptionString turns
        /// them into text.
        /// </summary>
        public const sbyte SNMP_ERR_NOERROR = 0;
        public const sbyte SNMP_ERR_TOOBIG = 1;
        public const sbyte SNMP_ERR_NOSUCHNAME = 2;
        public const sbyte SNMP_ERR_BADVALUE = 3;
        public const sbyte SNMP_ERR_READONLY = 4;
        public const sbyte SNMP_ERR_GENERR = 5;
        public const sbyte SNMP_TRAP_COLDSTART = 0;
        public const sbyte SNMP_TRAP_WARMSTART = 1;
        public const sbyte SNMP_TRAP_LINKDOWN = 2;
        public const sbyte SNMP_TRAP_LINKUP = 3;
        public const sbyte SNMP_TRAP_AUTHFAIL = 4;
        public const sbyte SNMP_TRAP_EGPNEIGHBORLOSS = 5;
        public const sbyte SNMP_TRAP_ENTERPRISESPECIFIC = 6;
        public const sbyte INTEGER = (sbyte) 2;
        public const sbyte STRING = (sbyte) 4;
        public const sbyte OBJID = (sbyte) 6;
        public const sbyte NULLOBJ = (sbyte) 5;
        public const sbyte IPADDRESS = 64;
        public const sbyte COUNTER = 65;
        public const sbyte GAUGE = 66;
        public const sbyte TIMETICKS = 67;
        public const sbyte OPAQUE = 68;
        public static int SID_MAX_LEN;
        public static int MAX_NAME_LEN;
    }
}
