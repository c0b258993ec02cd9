/*
 * A background thread that reports a status message through the static MapApi.sendStatus, once at
 * once and then every 5000 ms, until stopped. Begin sets the message and starts the thread. A Java
 * thread can be started only once, so a second Begin on the same instance throws
 * IllegalThreadStateException.
 */
using System;
using com.ms.vjsharp.lang;
namespace com.peltevik.api
{
	
	public class StatusThread:java.lang.Thread
	{
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public System.String msg;
		
		public StatusThread():base()
		{
			msg = StringImpl.createString("map running");
		}
		
		public StatusThread(System.String _msg):base()
		{
			msg = StringImpl.createString(_msg);
		}
		
		public virtual void  Begin(System.String _msg)
		{
			msg = StringImpl.createString(_msg);
			this.start();
		}
		
		public virtual void  End()
		{
			// stop() ends the loop from outside; the catch in run handles only interrupt().
			this.stop();
		}
		
		// Sends msg every few seconds until End() stops the thread.
		public override void  run()
		{
			try
			{
				while (true)
				{
					// msg is read again on each pass, so assigning it while the thread runs
					// changes the next report.
					SendStatusMsg(msg);
					java.lang.Thread.sleep(5000);
				}
			}
			catch (java.lang.InterruptedException e)
			{
			}
		}
		
		public static void  SendStatusMsg(System.String msg)
		{
			com.peltevik.api.MapApi.sendStatus(msg);
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408004)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
