/*
 * Represents the SNMP OCTET STRING type over a raw signed-byte array. encode writes tag 4, the
 * length and the bytes. decode replaces value with a new array of exactly the given length.
 * SnmpOpaque reuses this storage and decoding but supplies its own encode.
 */
using System;

namespace com.peltevik.api.snmp
{
    public class SnmpOctetString : SnmpVar
    {
        /// <summary>
        /// Public and shared: the array constructor stores the caller's array itself, so later
        /// changes on either side are seen by both.
        /// </summary>
        public sbyte[] value;

        public SnmpOctetString(sbyte[] s)
        {
            value = s;
            type = SnmpConstants.STRING;
        }


        public SnmpOctetString(String s)
        {
            // Text becomes bytes via StringImpl.getBytes, and ToString converts back with
            // StringImpl.createString.
            value = com.ms.vjsharp.lang.StringImpl.getBytes(s);
            type = SnmpConstants.STRING;
        }


        public override object getValue()
        {
            return value;
        }

        public override String ToString()
        {
            return com.ms.vjsharp.lang.StringImpl.createString(value);
        }

        public override sbyte[] encode()
        {
            int len = value.Length;
            // Always writes the STRING tag whatever type holds, so subclasses needing another tag
            // override encode.
            sbyte[] typeLenBytes = ASNTypes.putTagLength(SnmpConstants.STRING, len);
            if (typeLenBytes == null)
                return null;
            sbyte[] bytes;
            {
                int tempVar2 = typeLenBytes.Length + len;
                if (tempVar2 >= 0)
                    bytes = new sbyte[tempVar2];
                else
                    throw new System.OverflowException("Negative Array Size Error");
            }
            Array.Copy(typeLenBytes, 0, bytes, 0, typeLenBytes.Length);
            Array.Copy(value, 0, bytes, typeLenBytes.Length, len);
            return bytes;
        }

        public override void decode(java.io.ByteArrayInputStream b, int length)
        {
            // A length beyond the remaining stream bytes throws INVALID_LENGTH; a negative length
            // instead reaches the OverflowException below.
            if (length > b.available())
                throw new SnmpException(SnmpErrors.INVALID_LENGTH, length);
            {
                int tempVar3 = length;
                if (tempVar3 >= 0)
                    value = new sbyte[tempVar3];
                else
                    throw new System.OverflowException("Negative Array Size Error");
            }
            // A zero length leaves an empty array and skips the read.
            if (length > 0)
                b.read(value, 0, length);
        }
    }
}
