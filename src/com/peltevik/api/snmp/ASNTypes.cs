/*
 * Holds the BER tag constants used by the SNMP classes, plus helpers that read and write a tag
 * followed by a length. decodeVar is the entry point for decoding. getTagLength reads one tag byte
 * and its length from the stream, the tag selects an empty SnmpVar subclass, and that object's
 * decode then consumes the announced number of bytes. putTagLength is the encoding counterpart,
 * which each value type calls before appending its own content bytes.
 */
using System;

namespace com.peltevik.api.snmp
{
    public partial class ASNTypes
    {
        public static int MAX_SUBID;
        public static int MAX_OID_LEN;
        public const sbyte ASN_BOOLEAN = (sbyte) (1);
        public const sbyte ASN_INTEGER = (sbyte) (2);
        public const sbyte ASN_BIT_STR = (sbyte) (03);
        public const sbyte ASN_OCTET_STR = (sbyte) (04);
        public const sbyte ASN_NULL = (sbyte) (05);
        public const sbyte ASN_OBJECT_ID = (sbyte) (06);
        public const sbyte ASN_SEQUENCE = (sbyte) (16);
        public const sbyte ASN_SET = (sbyte) (17);
        public const sbyte ASN_UNIVERSAL = (sbyte) (0);
        public const sbyte ASN_APPLICATION = (sbyte) (64);
        /// <summary>
        /// Tag-class and length-form bits are kept as signed bytes, so high-bit values such as 0x80
        /// and 0xC0 appear as -128 and -64.
        /// </summary>
        public const sbyte ASN_CONTEXT = -128;
        public const sbyte ASN_PRIVATE = -64;
        public const sbyte ASN_PRIMITIVE = (sbyte) (00);
        public const sbyte ASN_CONSTRUCTOR = (sbyte) (32);
        public const sbyte ASN_LONG_LEN = -128;
        public const sbyte ASN_EXTENSION_ID = (sbyte) (31);
        public const sbyte ASN_BIT8 = -128;

        public static SnmpVar decodeVar(java.io.ByteArrayInputStream pdu)
        {
            SnmpVar var;
            int [] i = getTagLength(pdu);
            // Only the universal tags 2, 4, 5 and 6 and the application tags 64 to 68 are matched;
            // any other tag throws UNSUPPORTED_TAG carrying the tag value as its code.
            switch (i[0])
            {
                case ASNTypes.ASN_INTEGER:
                    var = new SnmpInt(0);
                    break;
                case ASNTypes.ASN_OCTET_STR:
                    var = new SnmpOctetString("");
                    break;
                case ASNTypes.ASN_OBJECT_ID:
                    var = new SnmpOID(null);
                    break;
                case ASNTypes.ASN_NULL:
                    var = new SnmpNull();
                    break;
                case ASNTypes.ASN_APPLICATION:
                    var = new SnmpIpAddress("0.0.0.0");
                    break;
                case ASNTypes.ASN_APPLICATION + 1:
                    var = new SnmpCounter(0);
                    break;
                case ASNTypes.ASN_APPLICATION + 2:
                    var = new SnmpGauge(0);
                    break;
                case ASNTypes.ASN_APPLICATION + 3:
                    var = new SnmpTimeticks(0);
                    break;
                case ASNTypes.ASN_APPLICATION + 4:
                    var = new SnmpOpaque("");
                    break;
                default:
                    throw new SnmpException(SnmpErrors.UNSUPPORTED_TAG, i[0]);
            }
            // The tag read from the wire overwrites the type the placeholder constructor set.
            // decode must follow, because the placeholders hold dummy content until then.
            var.type = (sbyte) i[0];
            var.decode(pdu, i[1]);
            return var;
        }

        public static sbyte [] putTagLength(sbyte type, int length)
        {
            // The result is the tag byte followed by the bytes putLength yields for the length, so
            // it is one byte longer than the length encoding.
            sbyte [] len = putLength(length);
            sbyte [] bytes = new sbyte [1 + len.Length];
            Array.Copy(len, 0, bytes, 1, len.Length);
            bytes [0] = type;
            return bytes;
        }

        public static int [] getTagLength(java.io.ByteArrayInputStream pdu)
        {

            // read returns 0 to 255, and the cast folds values above 127 into negatives. For
            // example 0xA2 becomes -94, which matches the signed PDU constants.
            sbyte type = (sbyte) pdu.read();
            // A tag whose low five bits are all set (31) would continue in further bytes; such
            // multi-byte tags are rejected with TAG_TOOBIG.
            if (IS_EXTENSION_ID(type))
                throw new SnmpException(SnmpErrors.TAG_TOOBIG, type);
            return new int [] {type, getLength(pdu)};

        }

        public static int byteToInt(sbyte b)
        {
            // Maps a signed byte back to 0..255: -1 gives 255, -128 gives 128, and 5 stays 5.
            return (b >= 0) ? b : (256 + b);
        }

        public static bool IS_CONSTRUCTOR(sbyte b)
        {
            // Tests the 0x20 constructed bit. For example, SEQUENCE tag 0x30 gives true and
            // INTEGER tag 2 gives false.
            return ((b & ASNTypes.ASN_CONSTRUCTOR) == 0) ? false : true;
        }

        public static bool IS_EXTENSION_ID(sbyte b)
        {
            return (((b & (int) ASNTypes.ASN_EXTENSION_ID) == ASNTypes.ASN_EXTENSION_ID) ? 1 : 0) != 0;
        }

    }
}
