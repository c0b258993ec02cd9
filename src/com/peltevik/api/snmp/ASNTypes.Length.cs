using System;

namespace com.peltevik.api.snmp
{
    // The other half of ASNTypes: the BER definite length (short form below 0x80, else
    // 0x80|n followed by n big-endian bytes) and the OID limits.
    public partial class ASNTypes
    {
        static ASNTypes()
        {
            MAX_OID_LEN = 128;                  // sub-identifiers in one OID
            MAX_SUBID = unchecked((int) 0xFFFFFFFF);    // largest sub-identifier (unsigned)
        }

        /// <summary>
        /// Short form for 0..127, one byte. Otherwise 0x80|n and then n big-endian bytes, e.g. 300
        /// gives 0x82 0x01 0x2C.
        /// </summary>
        public static sbyte [] putLength(int length)
        {
            if (length < (ASNTypes.ASN_LONG_LEN & 0xff))
                return new sbyte [] {(sbyte) length};
            int n = 0;
            // The unsigned shift makes a negative length count as 4 bytes and lets the loop end.
            for (int l = length; l != 0; l = (int) ((uint) l >> 8))
                n++;
            sbyte [] bytes = new sbyte [1 + n];
            bytes [0] = (sbyte) (ASNTypes.ASN_LONG_LEN | n);
            for (int i = n; i > 0; i--)
            {
                bytes [i] = (sbyte) length;
                length = (int) ((uint) length >> 8);
            }
            return bytes;
        }

        /// <summary>
        /// Reads past the length octets. The indefinite form (0x80) is rejected, and so is a length
        /// wider than the 4 bytes an int holds.
        /// </summary>
        public static int getLength(java.io.ByteArrayInputStream pdu)
        {
            sbyte lengthByte = (sbyte) pdu.read();
            if ((lengthByte & ASNTypes.ASN_LONG_LEN) == 0)
                return lengthByte;
            int n = lengthByte & ~ASNTypes.ASN_LONG_LEN;
            if (n == 0)
                throw new SnmpException(SnmpErrors.INDEF_LENGTH, 0);
            if (n > 4)
                throw new SnmpException(SnmpErrors.LENGTH_TOOLONG, n);
            int length = 0;
            for (int i = 0; i < n; i++)
                length = (length << 8) | byteToInt((sbyte) pdu.read());
            return length;
        }
    }
}
