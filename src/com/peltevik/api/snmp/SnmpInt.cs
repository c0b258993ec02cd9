/*
 * Represents the SNMP INTEGER type, holding the number as a BigInteger. encode writes the tag, the
 * length and the minimal big-endian two's-complement bytes. decode reads exactly the given length
 * and rebuilds the number from those bytes, so values wider than 32 bits round-trip.
 */
using System;

namespace com.peltevik.api.snmp
{
    public class SnmpInt : SnmpVar
    {
        private java.math.BigInteger value;

        public SnmpInt()
        {
            value = new java.math.BigInteger("0");
            type = SnmpConstants.INTEGER;
        }

        public SnmpInt(int i)
        {
            // The int is turned into decimal text and parsed, which gives the same value as a
            // BigInteger.
            value = new java.math.BigInteger(System.Convert.ToString(i));
            type = SnmpConstants.INTEGER;
        }

        public override object getValue()
        {
            return value;
        }

        public override string ToString()
        {
            return value.ToString();
        }

        public override sbyte[] encode()
        {
            // toByteArray yields the fewest bytes that keep the sign: 0 gives 00, 127 gives 7F,
            // 128 gives 00 80, and -1 gives FF. So 128 encodes as tag 2, length 2, then 00 80.
            sbyte[] valBytes = value.toByteArray();
            // Uses the instance's type field, so the tag written is whatever type currently holds.
            sbyte[] typeLenBytes = ASNTypes.putTagLength(type, valBytes.Length);
            sbyte[] bytes;
            {
                int tempVar2 = typeLenBytes.Length + valBytes.Length;
                if (tempVar2 >= 0)
                    bytes = new sbyte[tempVar2];
                else
                    throw new System.OverflowException("Negative Array Size Error");
            }
            Array.Copy(typeLenBytes, 0, bytes, 0, typeLenBytes.Length);
            Array.Copy(valBytes, 0, bytes, typeLenBytes.Length, valBytes.Length);
            return bytes;
        }

        public override void decode(java.io.ByteArrayInputStream pdu, int length)
        {
            // A length beyond the bytes left in the stream is rejected with INVALID_LENGTH before
            // anything is read.
            if (length > pdu.available())
                throw new SnmpException(SnmpErrors.INVALID_LENGTH, length);
            sbyte[] bytes;
            {
                int tempVar3 = length;
                // A negative length passes the check above and ends here as an OverflowException.
                if (tempVar3 >= 0)
                    bytes = new sbyte[tempVar3];
                else
                    throw new System.OverflowException("Negative Array Size Error");
            }
            for (int i = 0; i < length; ++i)
                bytes[i] = (sbyte)pdu.read();
            // The bytes are read as signed big-endian, so FF decodes to -1 and 00 FF to 255.
            value = new java.math.BigInteger(bytes);
        }
    }
}
