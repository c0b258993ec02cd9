/*
 * Counter value type: an unsigned integer whose tag is set to 65.
 */
namespace com.peltevik.api.snmp
{
	public class SnmpCounter : SnmpUnsignedInt
	{
       public SnmpCounter(int counter) : base(counter)
       {
           type = SnmpConstants.COUNTER;
       }
	}
}
