/*
 * Holds an SNMP TimeTicks value, counted in hundredths of a second, and renders it as elapsed
 * days, hours, minutes and seconds.
 */
using System;

using com.ms.vjsharp.lang;

using java.lang;

namespace com.peltevik.api.snmp
{
	public  class SnmpTimeticks:SnmpUnsignedInt
	{
		private const sbyte TimeticksTag = 0x43;
		
		public  SnmpTimeticks(int time):base(time)
		{
			type = TimeticksTag;
		}
		
		public  override string ToString()
		{
			StringBuffer timestr = new StringBuffer();
			long num = ((System.Int64) ((java.math.BigInteger) ((SnmpUnsignedInt) this).getValue()).longValue());
			// Ticks become whole seconds, dropping the remainder: 8640123 ticks give 86401 s,
			// shown as 1 day, 0 hours, 0 minutes, 1 seconds.
			num /= 100;
			
			int days, hours, min, sec;
			days = (int) (num / 86400);
			num %= 86400;
			hours = (int) (num / 3600);
			num %= 3600;
			min = (int) (num / 60);
			sec = (int) (num % 60);
			
			// The day part is left out when it is zero.
			if (days == 1)
				timestr.append("1 day, ");
			else if (days != 0)
				timestr.append(days + " days, ");
			
			timestr.append(hours + " hours, ");
			timestr.append(min + " minutes, ");
			timestr.append(sec + " seconds. ");
			
			return timestr.ToString();
		}
	}
}
