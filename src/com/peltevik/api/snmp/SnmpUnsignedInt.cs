using com.ms.vjsharp.lang;

using java.io;
using java.lang;

namespace com.peltevik.api.snmp
{
	public  class SnmpUnsignedInt : SnmpVar
	{
		private const sbyte IntegerTag = 0x02;
		
		private    java.math.BigInteger value;
		
		// Default
		public  SnmpUnsignedInt()
		{
			value = new java.math.BigInteger("0");
			type = IntegerTag;
		}
		
		public  SnmpUnsignedInt(int i)
		{
			value = new java.math.BigInteger(java.lang.Integer.toString(i));
			type = IntegerTag;
		}
		
		public  override object getValue()
		{
			return value;
		}
		
		public  override string ToString()
		{
			return value.ToString();
		}
		
		public  override sbyte[] encode()
		{
			// Minimal two's-complement bytes, so a value with its high bit set gets a leading
			// 0x00.
			sbyte[] encodedVal = value.toByteArray();
			
			sbyte[] typelength = ASNTypes.putTagLength(type, encodedVal.Length);
			
			sbyte[] encodedByes;
			int len = typelength.Length + encodedVal.Length;
			encodedByes = new sbyte[len];
			java.lang.System.arraycopy(typelength, 0, encodedByes, 0, typelength.Length);
			java.lang.System.arraycopy(encodedVal, 0, encodedByes, typelength.Length, encodedVal.Length);
			
			return encodedByes;
		}
		
		public  override void  decode(ByteArrayInputStream pdu, int length)
		{
			int encodedPos = 0;
			// A zero length reads nothing and keeps the previous value.
			if (length == 0)
				return ;
			
			//  since BigInteger takes signed only we check if the first byte 
			// is lt 0 then we add a 0 at the front and copy the rest after wards
			// as the same no. is in a neg conpliment form.
			//
			
			sbyte firstByte = (sbyte) pdu.read();
			sbyte[] encodedOnly;
			
			// BigInteger reads a leading byte with the high bit set as negative. Prepending 0x00
			// keeps the value unsigned, which makes the buffer one byte longer. For example, 0xFF
			// becomes {0x00, 0xFF}, which is 255.
			int len = firstByte < 0?length + 1:length;
			encodedOnly = new sbyte[len];
			if (firstByte < 0)
			{
				encodedOnly[encodedPos++] = (sbyte) 0x00;
				encodedOnly[encodedPos++] = firstByte;
			}
			else
				encodedOnly[encodedPos++] = firstByte;
			
			// Starts at 1 because the first content byte was already read above.
			for (int i = 1; i < length; i++)
				encodedOnly[encodedPos++] = (sbyte) pdu.read();
			value = new java.math.BigInteger(encodedOnly);
		}
	}
}
