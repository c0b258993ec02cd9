/*
 * Gauge value type: an unsigned integer whose tag is set to 66.
 */
namespace com.peltevik.api.snmp
{
	public class SnmpGauge : SnmpUnsignedInt
	{
		public SnmpGauge(int gauge) : base(gauge)
		{
			type = SnmpConstants.GAUGE;
		}
	}
}
