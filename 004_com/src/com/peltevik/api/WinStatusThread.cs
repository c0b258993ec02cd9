using System.Runtime.CompilerServices;

namespace com.peltevik.api
{
	public class WinStatusThread : java.lang.Thread
	{
		public string msg;

		public WinStatusThread()
		{
			this.msg = "map running";
		}

		public WinStatusThread(string _msg)
		{
			this.msg = _msg;
		}

		public virtual void Begin(string _msg)
		{
			this.msg = _msg;
			this.start();
		}

		public virtual void End()
		{
			this.stop();
		}

		public static void SendStatusMsg(string msg)
		{
			WinMapApi.sendStatus(msg);
		}
	}
}
