/*
 * Drives an interactive line debugger for a map script: the console thread reads and runs
 * commands, while the map runs on a separate RunMapThread that calls atLine at its statements. The
 * two threads hand control back and forth through two MapSynch flags under synchconsole's monitor.
 * resume clears synchrun.done, sets synchconsole.done and waits until atLine sets synchrun.done or
 * doneRunning clears dbgrun; atLine, once stopped, spins until synchconsole.done is set again. The
 * map's source lines are read once in the constructor for listing, and breakpoints are kept as
 * decimal line-number keys in bpt. The step modes compare the nesting depth kept by inFunction and
 * exitFunction with the depth saved when the step began.
 */
using System;
using System.Threading;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.peltevik.JSInterp {
	public class JSDebug
	{
		
		/// <summary>
		/// Long names of three commands, set in the static constructor; docommand also accepts
		/// one-letter forms.
		/// </summary>
		[JavaFlags(0x08)]
		public static System.String run;
		[JavaFlags(0x08)]
		public static System.String ls;
		[JavaFlags(0x08)]
		public static System.String bp;
		
		/// <summary>
		/// Thread of the current run, null until the first resume starts one; atLine ignores calls
		/// from any other thread.
		/// </summary>
		[JavaFlags(0)]
		public RunMapThread DebugThread;
		
		/// <summary>
		/// Function nesting depth of the running map, reset to 0 by resume once a run ends.
		/// </summary>
		[JavaFlags(0)]
		public int infunction;
		
		/// <summary>
		/// done is true once the map has stopped at a line, which ends resume's wait.
		/// </summary>
		[JavaFlags(0)]
		public MapSynch synchrun;
		
		/// <summary>
		/// Its monitor guards the handoff, and its done flag releases a map thread spinning in
		/// waitforconsole.
		/// </summary>
		[JavaFlags(0)]
		public MapSynch synchconsole;
		
		/// <summary>
		/// True from the moment resume starts a run until doneRunning.
		/// </summary>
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
		
		/// <summary>
		/// Stops at the first line whose depth is below steplevel, that is, back in the caller.
		/// </summary>
		[JavaFlags(0)]
		public bool stepOutMode;
		
		/// <summary>
		/// Depth saved by the step and out commands, compared in atLine.
		/// </summary>
		[JavaFlags(0)]
		public int steplevel;
		
		[JavaFlags(0)]
		public System.String mapname;
		
		/// <summary>
		/// from the console
		/// </summary>
		[JavaFlags(0)]
		public System.String lastcommand;
		
		/// <summary>
		/// Passed to each new RunMapThread; only the two-argument constructor sets it.
		/// </summary>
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
		
		/// <summary>
		/// Default to the standard streams; the constructor wraps consolein in ir once, so changing
		/// consolein later affects only debuggers built afterwards.
		/// </summary>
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
		
		/// <summary>
		/// Key is the line number as a decimal string, value is this debugger; only the key's
		/// presence is checked.
		/// </summary>
		[JavaFlags(0)]
		public java.util.Hashtable bpt;
		
		/// <summary>
		/// the current line number
		/// </summary>
		[JavaFlags(0)]
		public int crtlinenumber;
		
    /// <summary>
    /// Called from RunMapThread's finally block; clearing dbgrun and notifying under the lock ends
    /// the wait in resume.
    /// </summary>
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
			// True while the map is inside at least one function, which the out command requires.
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
			// Reads the whole map file once, so line i+1 is element i of lines and size is the
			// line count.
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
			// Shows the first 100 lines before any run, or every line if the map is shorter.
			list(1, 100);
			inRunMapMode = true;
		}
		
		[JavaFlags(0)]
    public virtual void  waitforconsole()
		{
			// Busy-waits with yield, outside the lock, until resume or quit sets done.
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
			if (ln + num > size)
				num = size;
			else
				num = ln + num;
			for (int i = ln; i < num; i++)
			{
				if (bpt.get(java.lang.Integer.toString(i + 1)) == null)
					consoleout.print(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(i + 1).append(":\t  ").ToString()).append(lines.elementAt(i)).ToString());
				else
					consoleout.print(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(i + 1).append(": Break :").ToString()).append(lines.elementAt(i)).ToString());
				// Marks the line where the map is stopped; crtlinenumber is 0 when nothing is
				// stopped.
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
			// Lines are 1-based; an out-of-range number throws, and docommand reports it as "no
			// such line".
			if (lnum < 1 || lnum > size)
			{
				throw new java.lang.Exception();
			}
      System.String cml = (System.String) lines.elementAt(lnum - 1);
      cml = com.ms.vjsharp.lang.StringImpl.trim(cml);
			// Blank and // lines are refused with a message and no exception, so no breakpoint is
			// set.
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

		static JSDebug()
		{
			run = "run";
			ls = "ls";
			bp = "bp";
			consoleout = java.lang.System.@out;
			consolein = java.lang.System.@in;
		}
		
		/// <summary>
		/// the console: reads commands from consolein (or from a command file) until quit / exit
		/// </summary>
		[JavaFlags(0)]
    public virtual void  console()
		{
			System.String cmdline;
			while (true)
			{
				consoleout.print("debug> ");
				consoleout.flush();
				// End of input leaves the loop and quits as if quit had been typed.
				cmdline = ir.readLine();
				if (cmdline == null)
					break;
				cmdline = com.ms.vjsharp.lang.StringImpl.trim(cmdline);
				// An empty line repeats the last command, so Enter alone keeps stepping.
				if (com.ms.vjsharp.lang.StringImpl.length(cmdline) == 0)
					cmdline = lastcommand;
				else
					lastcommand = cmdline;
				if (!docommand(cmdline))
					break;
			}
			quit();
		}
		
		/// <summary>
		/// runs the commands of a command file
		/// </summary>
		[JavaFlags(0)]
    public virtual bool execfile(System.String fname)
		{
			// Each non-blank, non-// line is echoed with the prompt and run like typed input; a
			// quit inside the file returns false, so the console ends too.
			@is = new java.io.FileInputStream(fname);
			java.io.BufferedReader fr = new java.io.BufferedReader(new java.io.InputStreamReader(@is));
			try
			{
				while ((command = fr.readLine()) != null)
				{
					command = com.ms.vjsharp.lang.StringImpl.trim(command);
					if (com.ms.vjsharp.lang.StringImpl.length(command) == 0 || com.ms.vjsharp.lang.StringImpl.startsWith(command, "//"))
						continue;
					consoleout.println(new java.lang.StringBuffer().append("debug> ").append(command).ToString());
					if (!docommand(command))
						return false;
				}
			}
			finally
			{
				// Closes the reader and clears is and command even when a command throws.
				fr.close();
				@is = null;
				command = null;
			}
			return true;
		}
		
		/// <summary>
		/// executes one command; false when the debugger ends
		/// </summary>
		[JavaFlags(0)]
    public virtual bool docommand(System.String cmdline)
		{
			java.util.StringTokenizer st = new java.util.StringTokenizer(cmdline);
			if (!st.hasMoreTokens())
				return true;
			System.String cmd = st.nextToken();
			// At most two arguments are used; any further tokens are ignored.
			System.String arg = st.hasMoreTokens() ? st.nextToken() : null;
			System.String arg2 = st.hasMoreTokens() ? st.nextToken() : null;
			try
			{
				if (com.ms.vjsharp.lang.StringImpl.equals(cmd, run) || com.ms.vjsharp.lang.StringImpl.equals(cmd, "r"))
				{
					resume();
				}
				else if (com.ms.vjsharp.lang.StringImpl.equals(cmd, "step") || com.ms.vjsharp.lang.StringImpl.equals(cmd, "s"))
				{
					// Saves the current depth so that atLine runs through called functions and
					// stops at the next line at this depth or outside it.
					steplevel = currentLevel();
					stepMode = true;
					resume();
				}
				else if (com.ms.vjsharp.lang.StringImpl.equals(cmd, "into") || com.ms.vjsharp.lang.StringImpl.equals(cmd, "i"))
				{
					// Stops at the very next line, even inside a called function.
					stepIntoMode = true;
					resume();
				}
				else if (com.ms.vjsharp.lang.StringImpl.equals(cmd, "out") || com.ms.vjsharp.lang.StringImpl.equals(cmd, "o"))
				{
					if (!checkInFunction())
					{
						consoleout.println("not in a function");
						return true;
					}
					steplevel = currentLevel();
					stepOutMode = true;
					resume();
				}
				else if (com.ms.vjsharp.lang.StringImpl.equals(cmd, ls) || com.ms.vjsharp.lang.StringImpl.equals(cmd, "l"))
				{
					int ln = (arg != null) ? java.lang.Integer.parseInt(arg) : ((crtlinenumber > 0) ? crtlinenumber : 1);
					list(ln, (arg2 != null) ? java.lang.Integer.parseInt(arg2) : 10);
				}
				else if (com.ms.vjsharp.lang.StringImpl.equals(cmd, bp) || com.ms.vjsharp.lang.StringImpl.equals(cmd, "b"))
				{
					if (arg == null)
					{
						java.util.Enumeration e = bpt.keys();
						while (e.hasMoreElements())
							consoleout.println(new java.lang.StringBuffer().append("Break at ").append(e.nextElement()).ToString());
						return true;
					}
					// This catch also takes NumberFormatException, so "bp x" prints "x: no such
					// line" rather than "not a number".
					try
					{
						breakat(java.lang.Integer.parseInt(arg));
					}
					catch (java.lang.Exception e)
					{
						consoleout.println(new java.lang.StringBuffer().append(arg).append(": no such line").ToString());
					}
				}
				else if (com.ms.vjsharp.lang.StringImpl.equals(cmd, "vars"))
				{
					interp.vars();
				}
				else if (com.ms.vjsharp.lang.StringImpl.equals(cmd, "fns"))
				{
					interp.fns();
				}
				else if (com.ms.vjsharp.lang.StringImpl.equals(cmd, "cdump"))
				{
					if (arg == null)
						consoleout.println("usage: cdump classname");
					else
						interp.cdump(arg);
				}
				else if (com.ms.vjsharp.lang.StringImpl.equals(cmd, "where"))
				{
					printstack();
				}
				else if (com.ms.vjsharp.lang.StringImpl.equals(cmd, "state"))
				{
					SimpleNode.vf_top.dumpState();
				}
				else if (com.ms.vjsharp.lang.StringImpl.equals(cmd, "exec"))
				{
					// Returns the file's result, so a quit inside the file ends the console.
					if (arg == null)
						consoleout.println("usage: exec commandfile");
					else
						return execfile(arg);
				}
				else if (com.ms.vjsharp.lang.StringImpl.equals(cmd, "quit") || com.ms.vjsharp.lang.StringImpl.equals(cmd, "exit") || com.ms.vjsharp.lang.StringImpl.equals(cmd, "q"))
				{
					return false;
				}
				else
				{
					consoleout.println(new java.lang.StringBuffer().append(cmd).append(": unknown command").ToString());
					help();
				}
			}
			catch (java.lang.NumberFormatException e)
			{
				consoleout.println(new java.lang.StringBuffer().append("not a number: ").append(e.getMessage()).ToString());
			}
			catch (java.io.IOException e)
			{
				consoleout.println(new java.lang.StringBuffer().append("ioe: ").append(e).ToString());
			}
			// Flushes the debug log after every command that does not end the debugger.
			JSDebugLog.log.flush();
			return true;
		}
		
		[JavaFlags(0)]
    public virtual void  help()
		{
			consoleout.println("commands: run | step | into | out | ls [line [count]] | bp [line] | vars | fns | cdump class | where | state | exec file | quit");
		}
		
		/// <summary>
		/// starts the map, or lets the stopped map go on; returns when it stops again or has finished
		/// </summary>
		[JavaFlags(0)]
    public virtual void  resume()
		{
			lock(synchconsole)
			{
				// Cleared before releasing the map, so the wait below ends only on a new stop.
				synchrun.done = false;
				// The first resume starts the map thread; later ones set synchconsole.done, which
				// frees the thread spinning in waitforconsole.
				if (!dbgrun)
				{
					dbgrun = true;
					synchconsole.done = true;
					DebugThread = new RunMapThread("JSDebug", mapname, this, inRunMapMode);
					DebugThread.start();
				}
				else
					synchconsole.done = true;
				// wait releases synchconsole's monitor, so atLine and doneRunning can take it to
				// notify.
				while (dbgrun && !synchrun.done)
					com.ms.vjsharp.lang.ObjectImpl.wait(synchconsole);
			}
			// After the map finishes, joins its thread and clears step state so the next run
			// starts fresh.
			if (!dbgrun)
			{
				DebugThread.join();
				stepMode = stepIntoMode = stepOutMode = false;
				infunction = 0;
			}
		}
		
		/// <summary>
		/// ends the debugger: a running map dies
		/// </summary>
		[JavaFlags(0)]
    public virtual void  quit()
		{
			if (dbgrun)
			{
				// Marks the thread to die and lets it go on; its next atLine throws
				// InterpException, and resume waits until the thread has ended.
				DebugThread.die();
				stepMode = stepIntoMode = stepOutMode = false;
				resume();
			}
		}
		
		/// <summary>
		/// the interpreter's hook, called before each statement of the map (its line lnum):
		/// stops at breakpoints and single steps and waits for the console
		/// </summary>
		public virtual void  atLine(int lnum)
		{
			// Only the current RunMapThread is ever stopped; calls from other threads return at
			// once.
			if (DebugThread == null || java.lang.Thread.currentThread() != DebugThread)
				return;
			if (DebugThread.harikari)
				throw new InterpException(lnum, "map stopped by the debugger");
			crtlinenumber = lnum;
			// Stops if into is on, if a step is on and depth <= steplevel, if out is on and depth
			// < steplevel, or at a breakpoint. Example: step at depth 1 skips the lines of a call
			// at depth 2 and stops at the next depth-1 line.
			if (!(stepIntoMode || (stepMode && currentLevel() <= steplevel) || (stepOutMode && currentLevel() < steplevel) || checkbreakpoint(lnum)))
				return;
			// Step modes last for one stop only; the next step or out sets them again.
			stepMode = stepIntoMode = stepOutMode = false;
			TestThreads.crtbp = new TestThreads(lnum);
			list(lnum, 1);
			lock(synchconsole)
			{
				// Clears the release flag before signalling the stop, so waitforconsole waits for
				// the next resume.
				synchconsole.done = false;
				synchrun.done = true;
				com.ms.vjsharp.lang.ObjectImpl.notify(synchconsole);
			}
			waitforconsole();
			// Checked again after waking, because quit sets the die flag and then releases the
			// thread.
			if (DebugThread.harikari)
				throw new InterpException(lnum, "map stopped by the debugger");
		}
	}
}
