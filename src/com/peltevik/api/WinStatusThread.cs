/*
 * Runs a thread that sends msg through WinMapApi.sendStatus, then sleeps 5000 ms, repeating until
 * stopped. msg is a public field read on each pass, so changing it alters later messages.
 */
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

		/// <summary>
		/// msg is set before start() so that the first send already uses it. A thread object can be
		/// started only once.
		/// </summary>
		public virtual void Begin(string _msg)
		{
			this.msg = _msg;
			this.start();
		}

		public virtual void End()
		{
			this.stop();
		}

		// Sends msg every few seconds until End() stops the thread.
		public override void run()
		{
			try
			{
				while (true)
				{
					SendStatusMsg(this.msg);
					java.lang.Thread.sleep(5000);
				}
			}
			catch (java.lang.InterruptedException)
			{
			}
		}

		public static void SendStatusMsg(string msg)
		{
			WinMapApi.sendStatus(msg);
		}
	}
}
