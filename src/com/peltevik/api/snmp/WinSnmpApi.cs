/*
 * SnmpApi variant whose isNetAccessAllowed always reports network access as permitted.
 */
using java.io;

namespace com.peltevik.api.snmp
{
	public  class WinSnmpApi:SnmpApi
	{
		
		public  WinSnmpApi(ApiContext ctx):base(ctx)
		{
		}
		
		public  override bool isNetAccessAllowed()
		{
			return true;
		}
	}
}
