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
	}
}
