/*
 * Represents the SNMP Opaque type (tag 68) as an octet string. It inherits byte storage and decode
 * from SnmpOctetString. It overrides encode only because the base encode always writes the STRING
 * tag; otherwise the layout is the same tag, length and bytes.
 */
using System;

namespace com.peltevik.api.snmp
{
	public class SnmpOpaque:SnmpOctetString
	{
       public SnmpOpaque(string s) : base(s)
       {
           type = SnmpConstants.OPAQUE;
       }
		
		
		public override sbyte[] encode()
		{
			int len = value.Length;
            sbyte[] typeLenBytes = ASNTypes.putTagLength(SnmpConstants.OPAQUE, len);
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
	}
}
