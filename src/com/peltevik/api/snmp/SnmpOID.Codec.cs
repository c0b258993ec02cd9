/*
 * Keeps an object identifier as a long array of sub-identifiers in value. setOID fills that array
 * from dotted text, and encode turns it into a complete OBJID tag-length-value. decode rebuilds
 * the array from the content bytes after the caller has read the tag and length. encode and decode
 * share the first-pair packing: putSubId writes each base-128 group, and decode reads the groups
 * back.
 */
using System;

namespace com.peltevik.api.snmp
{
    // The other half of SnmpOID: dotted text in, BER out (first byte 40*a+b, then base-128
    // sub-identifiers with 0x80 as the continuation bit), and back.
    public partial class SnmpOID
    {
        // "1.3.6.1.2.1.1.1.0": at least two sub-identifiers, digits only, no leading or trailing ".".
        public virtual void setOID(String oid)
        {
            type = SnmpConstants.OBJID;
            java.util.Vector subIds = new java.util.Vector();
            // With returnDelims set, each "." comes back as its own token, so wantNumber can
            // reject an empty sub-identifier: "1..3" fails on its second dot and ".1" on its
            // first, and a trailing dot is caught after the loop.
            java.util.StringTokenizer tok = new java.util.StringTokenizer(oid, ".", true);
            bool wantNumber = true;
            while (tok.hasMoreTokens())
            {
                String s = tok.nextToken();
                if (s.Equals("."))
                {
                    if (wantNumber)
                        throw new SnmpException(SnmpErrors.INVALID_OID, 0);
                    wantNumber = true;
                    continue;
                }
                long subId;
                try
                {
                    subId = java.lang.Long.parseLong(s);
                }
                catch (java.lang.NumberFormatException)
                {
                    throw new SnmpException(SnmpErrors.INVALID_OID, 0);
                }
                // Negative numbers that parseLong accepts are rejected here; masking the constant
                // with 0xFFFFFFFF reads it as an unsigned 32-bit bound.
                if (subId < 0 || subId > (ASNTypes.MAX_SUBID & 0xFFFFFFFFL))
                    throw new SnmpException(SnmpErrors.INVALID_OID, 0);
                subIds.addElement(new java.lang.Long(subId));
                wantNumber = false;
            }
            if (wantNumber || subIds.size() < 2 || subIds.size() > ASNTypes.MAX_OID_LEN)
                throw new SnmpException(SnmpErrors.INVALID_OID, 0);
            // value changes only after every check has passed, though type was already set at the
            // top even when the text is rejected.
            value = new long[subIds.size()];
            for (int i = 0; i < value.Length; ++i)
                value[i] = ((java.lang.Long) subIds.elementAt(i)).longValue();
        }

        public override sbyte[] encode()
        {
            if (value == null || value.Length < 2)
                return null;
            java.io.ByteArrayOutputStream valBytes = new java.io.ByteArrayOutputStream();
            // "1.3.6" gives 1*40+3 = 43 (0x2B) as the first content byte and then 6.
            putSubId(valBytes, value[0] * 40 + value[1]);
            for (int i = 2; i < value.Length; ++i)
                putSubId(valBytes, value[i]);
            sbyte[] oidBytes = valBytes.toByteArray();
            sbyte[] typeLenBytes = ASNTypes.putTagLength(SnmpConstants.OBJID, oidBytes.Length);
            sbyte[] bytes = new sbyte[typeLenBytes.Length + oidBytes.Length];
            Array.Copy(typeLenBytes, 0, bytes, 0, typeLenBytes.Length);
            Array.Copy(oidBytes, 0, bytes, typeLenBytes.Length, oidBytes.Length);
            return bytes;
        }

        public override void decode(java.io.ByteArrayInputStream pdu, int length)
        {
            if (length > pdu.available())
                throw new SnmpException(SnmpErrors.INVALID_LENGTH, length);
            java.util.Vector subIds = new java.util.Vector();
            long subId = 0;
            for (int i = 0; i < length; ++i)
            {
                int b = pdu.read();
                // Each byte adds seven bits, and the byte whose top bit is clear finishes the
                // sub-identifier: 0x86 0x48 gives (6<<7)|0x48 = 840. A last byte that still has
                // 0x80 set leaves its partial value out of value.
                subId = (subId << 7) | (long) (b & 0x7f);
                if ((b & 0x80) != 0)
                    continue;
                if (subIds.size() == 0)
                {
                    // the first byte holds the first two sub-identifiers
                    long first = (subId < 80) ? subId / 40 : 2;
                    subIds.addElement(new java.lang.Long(first));
                    subIds.addElement(new java.lang.Long(subId - first * 40));
                }
                else
                    subIds.addElement(new java.lang.Long(subId));
                subId = 0;
            }
            value = new long[subIds.size()];
            for (int i = 0; i < value.Length; ++i)
                value[i] = ((java.lang.Long) subIds.elementAt(i)).longValue();
        }

        private static void putSubId(java.io.ByteArrayOutputStream bytes, long subId)
        {
            // n counts the 7-bit groups, for example 2 for 840. The higher groups carry 0x80 and
            // the last does not, so 840 is written as 0x86 0x48 and 0 as a single 0x00 byte.
            int n = 1;
            for (long l = subId >> 7; l != 0; l >>= 7)
                n++;
            for (int i = n - 1; i > 0; --i)
                bytes.write((int) (((subId >> (7 * i)) & 0x7f) | 0x80));
            bytes.write((int) (subId & 0x7f));
        }
    }
}
