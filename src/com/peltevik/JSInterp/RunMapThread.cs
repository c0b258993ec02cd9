/*
 * Runs one map on its own thread for JSDebug: it sets the map name, records the start, opens the
 * map and parses it through JS. The finally block always calls doneRunning, so the console waiting
 * in resume wakes. The harikari flag set by die is read by JSDebug.atLine to stop the map.
 */
using System;
using System.Threading;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.peltevik.JSInterp {
	[JavaFlags(0x20)]
	public class RunMapThread : java.lang.Thread
	{
		
		[JavaFlags(0)]
		public System.String mapname;
		
		[JavaFlags(0)]
		public JSDebug runmap;
		
		[JavaFlags(0)]
		public bool rmapmode;
		
		[JavaFlags(0)]
		public bool harikari;
		
		[JavaFlags(0)]
    public RunMapThread(System.String s, System.String m_, JSDebug j, bool rmap):base(s)
		{
			runmap = null;
			rmapmode = false;
			harikari = false;
			mapname = m_;
			runmap = j;
			rmapmode = rmap;
		}
		public virtual void  die()
		{
			harikari = true;
		}
		
		/// <summary>
		/// runs the map under the debugger, then tells it that the map is done
		/// </summary>
		public override void  run()
		{
			try
			{
				JS.map_name = mapname;
				JS.recordMapStart(mapname);
				java.io.InputStream mis = JS.open_map_file(mapname);
				try
				{
					JS.parseStream(mis);
				}
				finally
				{
					mis.close();
				}
			}
			catch (System.Exception e)
			{
				// A stop forced through die is not printed as an error; other exceptions print
				// their message, or the exception's text if the message is null.
				if (!harikari)
				{
					System.String m = (e is java.lang.Throwable) ? ((java.lang.Throwable) e).getMessage() : e.Message;
					JS.println(new java.lang.StringBuffer().append("Error: ").append(m != null ? m : e.ToString()).ToString());
				}
			}
			finally
			{
				runmap.doneRunning();
			}
		}
	}
}
