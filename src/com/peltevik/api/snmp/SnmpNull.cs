/*
 * Represents the SNMP NULL value. It encodes as tag 5 with zero length, reads nothing when
 * decoded, and reports null as its value and NULL as its text.
 */
namespace com.peltevik.api.snmp
{
	public class SnmpNull : SnmpVar
	{
        private int value;

        public SnmpNull()
        {
            value = 0;
            type = SnmpConstants.NULLOBJ;
        }
		
		public override object getValue()
		{
            return null;
		}
		
		public override string ToString()
		{
			return com.ms.vjsharp.lang.StringImpl.createString("NULL");
		}
		
		public override sbyte [] encode()
		{
            return ASNTypes.putTagLength(SnmpConstants.NULLOBJ, 0);
		}
		
		/// <summary>
		/// Nothing is consumed here; the PDU parser expects a NULL to carry zero content bytes.
		/// </summary>
		public override void  decode(java.io.ByteArrayInputStream b, int length)
		{
            // do nothing
		}
	}
}
