using System;
using System.Threading;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.peltevik.JSInterp {
	public class JSDebug
	{
		
		[JavaFlags(0x08)]
		public static System.String run;
		[JavaFlags(0x08)]
		public static System.String ls;
		[JavaFlags(0x08)]
		public static System.String bp;
		
		[JavaFlags(0)]
		public RunMapThread DebugThread;
		
		[JavaFlags(0)]
		public int infunction;
		
		[JavaFlags(0)]
		public MapSynch synchrun;
		
		[JavaFlags(0)]
		public MapSynch synchconsole;
		
		[JavaFlags(0)]
		public bool dbgrun;
		
		/// <summary>
		/// true if singlestep on
		/// </summary>
		[JavaFlags(0)]
		public bool stepMode;
		
		/// <summary>
		/// singlestep into
		/// </summary>
		[JavaFlags(0)]
		public bool stepIntoMode;
		
		[JavaFlags(0)]
		public bool stepOutMode;
		
		[JavaFlags(0)]
		public int steplevel;
		
		[JavaFlags(0)]
		public System.String mapname;
		
		/// <summary>
		/// from the console
		/// </summary>
		[JavaFlags(0)]
		public System.String lastcommand;
		
		private bool inRunMapMode;
		
		/// <summary>
		/// from executing file
		/// </summary>
		[JavaFlags(0)]
		public System.String command;
		
		/// <summary>
		/// number of lines
		/// </summary>
		[JavaFlags(0)]
		public int size;
		
		[JavaFlags(8)]
		public static java.io.PrintStream consoleout;
		
		[JavaFlags(8)]
		public static java.io.InputStream consolein;
		
		[JavaFlags(0)]
		public java.io.BufferedReader ir;
		
		[JavaFlags(0)]
		public java.io.InputStream @is;
		
		[JavaFlags(0)]
		public java.io.BufferedReader br;
		
		/// <summary>
		/// list of the lines
		/// </summary>
		[JavaFlags(0)]
		public java.util.Vector lines;
		
		[JavaFlags(0)]
		public java.util.Hashtable bpt;
		
		/// <summary>
		/// the current line number
		/// </summary>
		[JavaFlags(0)]
		public int crtlinenumber;
		
    public virtual void  doneRunning()
		{
			dbgrun = false;
			crtlinenumber = 0;
			lock(synchconsole)
			{	
				java.lang.System.@out.println("finished running map");
				com.ms.vjsharp.lang.ObjectImpl.notify(synchconsole);
			}
		}
		
    public virtual int currentLevel()
		{
			return infunction;
		}
		
    public virtual void  inFunction()
		{
			infunction++;
		}
		
    public virtual void  exitFunction()
		{
			infunction--;
		}
		
    public virtual bool checkInFunction()
		{
			return (infunction > 0)?true:false;
		}
		
		[JavaFlags(0)]
    public JSDebug(System.String mapname_)
		{
			DebugThread = null;
			infunction = 0;
			synchrun = null;
			synchconsole = null;
			dbgrun = false;
			stepMode = false;
			stepIntoMode = false;
			stepOutMode = false;
			steplevel = 0;
			lastcommand = "";
			inRunMapMode = false;
			command = null;
			size = 0;
			ir = new java.io.BufferedReader(new java.io.InputStreamReader(JSDebug.consolein));
			@is = null;
			br = null;
			lines = null;
			crtlinenumber = 0;

			mapname = mapname_;
			br = new java.io.BufferedReader(new java.io.InputStreamReader(JS.open_map_file(mapname)));
			lines = new java.util.Vector(10);
			System.String nextline = br.readLine();
			while (nextline != null)
			{
				lines.addElement(nextline);
				nextline = br.readLine();
			}
			synchrun = new MapSynch();
			synchconsole = new MapSynch();
			size = lines.size();			
			bpt = new java.util.Hashtable();
		}
		
		[JavaFlags(0)]
    public JSDebug(System.String mapname, bool runmap) : this(mapname)
		{
			list(1, 100);
			inRunMapMode = true;
		}
		
		[JavaFlags(0)]
    public virtual void  waitforconsole()
		{
			while (!synchconsole.done)
			{
				java.lang.Thread.currentThread();
				java.lang.Thread.@yield();
			}
		}
		
		[JavaFlags(0)]
    public virtual void  list(int ln, int num)
		{
			ln--;
			if (ln < 0)
				ln = 0;
			if (ln + num > size - 1)
				num = size - 1;
			else
				num = ln + num;
			for (int i = ln; i < num; i++)
			{
				if (bpt.get(java.lang.Integer.toString(i + 1)) == null)
					consoleout.print(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(i + 1).append(":\t  ").ToString()).append(lines.elementAt(i)).ToString());
				else
					consoleout.print(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(i + 1).append(": Break :").ToString()).append(lines.elementAt(i)).ToString());
				if (i + 1 == crtlinenumber)
					consoleout.println("  <==currentline");
				else
					consoleout.println("");
			} //end of for loop			
		}
		
		[JavaFlags(0)]
    public virtual void  breakat(int lnum)
		{
			if (JS.is_debug)
				java.lang.System.@out.println(new java.lang.StringBuffer().append("Breaking at ").append(lnum).ToString());
			if (lnum < 0 || lnum > size - 1)
			{
				throw new java.lang.Exception();
			}
      System.String cml = (System.String) lines.elementAt(lnum - 1);
      cml = com.ms.vjsharp.lang.StringImpl.trim(cml);
			if (com.ms.vjsharp.lang.StringImpl.length(cml) == 0 || com.ms.vjsharp.lang.StringImpl.startsWith(cml, "//"))
			{
				consoleout.println("The line specified has no statement. Please choose another line number");
				return ;
			}
			bpt.put(java.lang.Integer.toString(lnum), this);
		}
		
		[JavaFlags(0)]
    public virtual bool checkbreakpoint(int lnum)
		{
			if (bpt.get(java.lang.Integer.toString(lnum)) == null)
      {
        return false;
      }
			return true;
		}
		
		[JavaFlags(0)]
    public virtual void  printstack()
		{
			TestThreads.crtbp.printstack();
		}
	}
}
