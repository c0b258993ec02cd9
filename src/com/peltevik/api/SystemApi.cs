/*
 * Base system API that map scripts call for inventory, program runs, process kills, screen
 * snapshots and OS checks. Each inventory method calls a MOTIVEDE export and wraps its result with
 * MotEntity.Create under a fixed entity name and audit message. The private native imports are
 * reached through static wrappers that first convert J# strings to system strings. Results are
 * XMLEntity objects that turn interesting, with a return code, on failure, and several calls also
 * record into a MetaFrame when one is passed. Methods whose answer depends on the OS return a
 * not-implemented entity here and are meant to be overridden.
 */
using System;
using System.Runtime.InteropServices;
using java.util;
namespace com.peltevik.api
{
	// The "systemapi": system inventory, processes and the OS tests; the base of the OS flavours
	// (WinNTApi, Win2kApi, Win9xApi). Inventory comes from MOTIVEDE as native entities.
	public class SystemApi:MapError
	{
		/// <summary>
		/// Looked up by name from the context in the constructor; if the registered API is of
		/// another type, the cast throws.
		/// </summary>
		public RegApi regApis = null;
		public FileApi fileApis = null;
		public ApiContext ctx = null;

		// mul_Win32Exec results other than the program's exit code
		public const int EXEC_FAILED = -1;
		public const int EXEC_TIMED_OUT = -2;

		public SystemApi(ApiContext ctx)
		{
			this.ctx = ctx;
			regApis = (RegApi) ctx.getApi("regapi");
			fileApis = (FileApi) ctx.getApi("fileapi");
		}

		[DllImport("MOTIVEDE", EntryPoint = "mdl_GetGeneralInfo", CharSet = CharSet.Ansi)]
		public static extern int mdl_GetGeneralInfo();
		[DllImport("MOTIVEDE", EntryPoint = "mdl_GetEnvironmentVariables", CharSet = CharSet.Ansi)]
		public static extern int mdl_GetEnvironmentVariables();
		[DllImport("MOTIVEDE", EntryPoint = "mdl_GetProcessList", CharSet = CharSet.Ansi)]
		public static extern int mdl_GetProcessList();
		[DllImport("MOTIVEDE", EntryPoint = "mdl_GetTaskList", CharSet = CharSet.Ansi)]
		public static extern int mdl_GetTaskList();
		[DllImport("MOTIVEDE", EntryPoint = "mdl_GetMotherboardInfo", CharSet = CharSet.Ansi)]
		public static extern int mdl_GetMotherboardInfo();
		[DllImport("MOTIVEDE", EntryPoint = "mdl_GetInstalledApps", CharSet = CharSet.Ansi)]
		public static extern int mdl_GetInstalledApps();

		// Runs a command line through the shell; with wait, waits up to secondsToWait (0 = no limit).
		// Returns the exit code (0 when not waiting), EXEC_FAILED or EXEC_TIMED_OUT.
		[DllImport("MOTIVEDE", EntryPoint = "mul_Win32Exec", CharSet = CharSet.Ansi)]
		private static extern int Win32ExecNative(String cmd, bool hideWindow, bool wait, int secondsToWait);
		/// <summary>
		/// The command is marshalled to a system string before the native call; the wrappers below
		/// do the same.
		/// </summary>
		public static int mul_Win32Exec(String cmd, bool hideWindow, bool wait, int secondsToWait)
		{
			return Win32ExecNative(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(cmd), hideWindow, wait, secondsToWait);
		}

		// Kills the named process (or, with a null name, the process pid); 1 when it is gone within timeout seconds.
		[DllImport("MOTIVEDE", EntryPoint = "mul_KillProcess", CharSet = CharSet.Ansi)]
		private static extern int KillProcessNative(String processName, int pid, int timeout);
		public static int mul_KillProcess(String processName, int pid, int timeout)
		{
			return KillProcessNative(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(processName), pid, timeout);
		}

		// Writes a bitmap of the screen to destPath; 0 when done.
		[DllImport("MOTIVEDE", EntryPoint = "mdl_GetScreenSnapshot", CharSet = CharSet.Ansi)]
		private static extern int ScreenSnapshotNative(String destPath);
		public static int mdl_GetScreenSnapshot(String destPath)
		{
			return ScreenSnapshotNative(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(destPath));
		}

		[DllImport("KERNEL32", EntryPoint = "GetEnvironmentVariable", CharSet = CharSet.Ansi)]
		private static extern int NativeGetEnvironmentVariable(String name, System.Text.StringBuilder buf, int size);
		public static int GetEnvironmentVariable(String name, java.lang.StringBuffer buf, int size)
		{
			return NativeGetEnvironmentVariable(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(name), com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(buf), size);
		}

		// The value of an environment variable, or null when it is not set.
		public static String GetEnvironmentVariable(String name)
		{
			if (name == null)
				return null;
			java.lang.StringBuffer buf = new java.lang.StringBuffer(1024);
			// The buffer starts at 1024 characters. The Win32 call returns 0 when the variable is
			// absent, the value's length when it fits, and the needed size including the
			// terminator when it does not; in that last case the call is repeated with a buffer of
			// that size. Example: a 1500-character value returns 1501 and is read again into a
			// 1501-character buffer.
			int len = GetEnvironmentVariable(name, buf, 1024);
			if (len == 0)
				return null;
			if (len > 1024)
			{
				buf = new java.lang.StringBuffer(len);
				len = GetEnvironmentVariable(name, buf, len);
			}
			return buf.ToString();
		}

		public static bool IsWindows()
		{
			// True only when OsType reports no NT kernel.
			return !OsType.hasNTkernel();
		}
		public static bool IsWindows95()
		{
			// Each of these tests compares OsType's interpretation string with one fixed name.
			return com.ms.vjsharp.lang.StringImpl.equals(OsType.getOsInterp(), "win95");
		}
		public static bool IsWindows98()
		{
			return com.ms.vjsharp.lang.StringImpl.equals(OsType.getOsInterp(), "win98");
		}
		public static bool IsWindowsMillennium()
		{
			return com.ms.vjsharp.lang.StringImpl.equals(OsType.getOsInterp(), "winMe");
		}
		public static bool IsWindowsNT()
		{
			return com.ms.vjsharp.lang.StringImpl.equals(OsType.getOsInterp(), "winNt");
		}
		public static bool IsWindows2000()
		{
			return com.ms.vjsharp.lang.StringImpl.equals(OsType.getOsInterp(), "win2k");
		}
		public static bool IsWindowsXP()
		{
			return com.ms.vjsharp.lang.StringImpl.equals(OsType.getOsInterp(), "winXp");
		}
		public static bool IsWindows2003()
		{
			return com.ms.vjsharp.lang.StringImpl.equals(OsType.getOsInterp(), "win2003");
		}

		public virtual XMLEntity GetGeneralInfo()
		{
			// The native return value is handed to MotEntity.Create together with the entity name
			// and the audit text.
			return MotEntity.Create(mdl_GetGeneralInfo(), "GeneralInfo", MapError.mc.bind("getGeneralInfo", "Retrieved general system information"));
		}
		public virtual XMLEntity GetEnvironmentVariables()
		{
			return MotEntity.Create(mdl_GetEnvironmentVariables(), "EnvironmentVariables", MapError.mc.bind("getEnvironmentVariables", "Retrieved environment variables"));
		}
		public virtual XMLEntity GetProcessList()
		{
			return MotEntity.Create(mdl_GetProcessList(), "ProcessList", MapError.mc.bind("getProcessList", "Retrieved process list"));
		}
		public virtual XMLEntity GetTaskList()
		{
			return MotEntity.Create(mdl_GetTaskList(), "TaskList", MapError.mc.bind("getTaskList", "Retrieved task list"));
		}
		public virtual XMLEntity GetMotherboardInfo()
		{
			return MotEntity.Create(mdl_GetMotherboardInfo(), "MotherboardInfo", MapError.mc.bind("getMotherboardInfo", "Retrieved motherboard information"));
		}
		public virtual XMLEntity GetInstalledApps()
		{
			return MotEntity.Create(mdl_GetInstalledApps(), "InstalledApps", MapError.mc.bind("getInstalledApps", "Retrieved installed applications"));
		}

		public virtual XMLEntity GetApplicationInstallHistory(int numDays)
		{
			// Negative day counts are rejected; 0 is passed on.
			if (numDays < 0)
				return MapError.paramError(new XMLEntity("ApplicationInstallHistory"), "numDays");
			XMLEntity history = Motmon.GetInstalledAppHistory(numDays);
			history.SetName("ApplicationInstallHistory");
			AuditLog.write(MapError.mc.bind("getApplicationInstallHistory", "Retrieved application install history for the last {0} days", new java.lang.Integer(numDays)));
			return history;
		}

		public virtual XMLEntity GetScreenSnapshot(String appName, String tmpDir, MetaFrame mf)
		{
			XMLEntity ent = new XMLEntity("ScreenSnapshot");
			if (appName != null)
				ent.AddAttribute("application", appName);
			String file = "snapshot.bmp";
			// The snapshot always goes to snapshot.bmp in tmpDir, so a later snapshot replaces the
			// file an earlier one wrote.
			int rc = mdl_GetScreenSnapshot(tmpDir + java.io.File.separator + file);
			if (rc != 0)
			{
				ent.SetInteresting("SCREEN_SNAPSHOT_FAILED " + rc);
				ent.SetReturnCode(EFAILED);
				return ent;
			}
			// On success the file is registered as the metaframe's screenSnapshot cross-reference.
			if (mf != null)
				mf.AddXref("screenSnapshot", "bmp", file, file, true);
			AuditLog.write(MapError.mc.bind("getScreenSnapshot", "Took a screen snapshot"));
			return ent;
		}

		// Runs cmd (in the current directory, the engine's work directory); the result carries returnCode.
		public virtual XMLEntity RunProgram(String cmd, bool hideWindow, bool wait, String tmpDir, int secondsToWait, MetaFrame mf)
		{
			XMLEntity ent = new XMLEntity("RunProgram");
			// A null or empty command and a negative wait are refused; a wait of 0 seconds means
			// no limit.
			if (cmd == null || cmd.Length == 0)
				return MapError.paramError(ent, "cmd");
			if (secondsToWait < 0)
				return MapError.paramError(ent, "secondsToWait");
			ent.AddAttribute("command", cmd);
			int rc = mul_Win32Exec(cmd, hideWindow, wait, secondsToWait);
			// The two negative sentinels map to failure and timeout; any other value is taken as
			// the program's exit code.
			if (rc == EXEC_FAILED)
			{
				ent.SetInteresting(ERR_FAILED);
				ent.SetReturnCode(EFAILED);
			}
			else if (rc == EXEC_TIMED_OUT)
			{
				ent.SetInteresting(ERR_TIMEOUT);
				ent.SetReturnCode(ETIMEOUT);
			}
			else
				ent.AddAttribute("returnCode", rc);
			AuditLog.write(MapError.mc.bind("runProgram", "Ran program {0}", cmd));
			return ent;
		}

		// Kills a process by name (pid ignored) or by pid (null name); the outcome is logged in mf when given.
		public virtual bool KillProcess(String processName, int pid, int timeout, MetaFrame mf)
		{
			// Only a native result of 1 counts as killed.
			bool killed = mul_KillProcess(processName, pid, timeout) == 1;
			if (mf != null)
			{
				if (killed)
					mf.StartEntity("KillProcess");
				else
					mf.StartInterestingEntity("KillProcess", ERR_FAILED);
				// The metaframe entity names the process the same way it was chosen: by name when
				// one is given, otherwise by pid.
				if (processName != null)
					mf.AddItem("processName", processName);
				else
					mf.AddIntItem("pid", pid);
				mf.EndEntity();
			}
			AuditLog.write(MapError.mc.bind("killProcess", "Killed process {0}", (processName != null) ? processName : java.lang.Integer.toString(pid)));
			return killed;
		}

		// OS-specific parts; the flavours override them.
		public virtual XMLEntity GetKeyboardInfo()
		{
			return MapError.noImplError(new XMLEntity("KeyboardInfo"), "GetKeyboardInfo");
		}
		public virtual XMLEntity GetMouseInfo()
		{
			return MapError.noImplError(new XMLEntity("MouseInfo"), "GetMouseInfo");
		}
		public virtual XMLEntity GetNetConfig()
		{
			return MapError.noImplError(new XMLEntity("NetConfig"), "GetNetConfig");
		}
		public virtual XMLEntity GetNetworkIdentification()
		{
			return MapError.noImplError(new XMLEntity("NetworkIdentification"), "GetNetworkIdentification");
		}
		public virtual XMLEntity GetNetworkAdapters()
		{
			return MapError.noImplError(new XMLEntity("NetworkAdapters"), "GetNetworkAdapters");
		}
		public virtual XMLEntity GetNetworkProtocols()
		{
			return MapError.noImplError(new XMLEntity("NetworkProtocols"), "GetNetworkProtocols");
		}
		public virtual XMLEntity GetNetworkServices()
		{
			return MapError.noImplError(new XMLEntity("NetworkServices"), "GetNetworkServices");
		}
		public virtual XMLEntity GetNetworkBindings()
		{
			return MapError.noImplError(new XMLEntity("NetworkBindings"), "GetNetworkBindings");
		}
		public virtual XMLEntity GetNetworkBindings(Vector protocols, Vector services)
		{
			// The filters are not used here; this form just calls the unfiltered one.
			return GetNetworkBindings();
		}
		public virtual XMLEntity GetTCPIPSettings()
		{
			return MapError.noImplError(new XMLEntity("IPConfiguration"), "GetTCPIPSettings");
		}
		public virtual XMLEntity LaunchControlPanel(String cplFileName, int opt)
		{
			return MapError.noImplError(new XMLEntity("LaunchControlPanel"), "LaunchControlPanel");
		}

		// true when line contains a or b
		public virtual bool includes(String line, String a, String b)
		{
			if (line == null)
				return false;
			// A null a or b is skipped, and a null line never matches.
			return (a != null && com.ms.vjsharp.lang.StringImpl.indexOf(line, a) != -1) || (b != null && com.ms.vjsharp.lang.StringImpl.indexOf(line, b) != -1);
		}

		// Reads the settings block of one adapter in "ipconfig /all" output (indented "Name . . . : value" lines,
		// up to the next unindented line) into description, physicalAddress, PrimaryWINSServer and SecondaryWINSServer.
		public virtual XMLEntity ReadAdapterSettings(TextFile output)
		{
			XMLEntity ent = new XMLEntity("AdapterSettings");
			String line;
			bool inBlock = false;
			while ((line = output.Readln()) != null)
			{
				String t = com.ms.vjsharp.lang.StringImpl.trim(line);
				// Blank lines before the block are skipped, and a blank line after it ends the
				// block.
				if (t.Length == 0)
				{
					if (inBlock)
						break;
					continue;
				}
				// An unindented line is the next section header; it ends the read, and it has
				// already been consumed from output.
				if (!char.IsWhiteSpace(line[0]))
					break;
				inBlock = true;
				// Only the first colon splits the line, so values that contain colons stay whole.
				int colon = com.ms.vjsharp.lang.StringImpl.indexOf(t, ':');
				if (colon < 0)
					continue;
				String key = com.ms.vjsharp.lang.StringImpl.toLowerCase(t.Substring(0, colon));
				String value = com.ms.vjsharp.lang.StringImpl.trim(t.Substring(colon + 1));
				// Keys are lowercased and matched by prefix, so the dot leaders after a name do
				// not matter. Example: "   Description . . . : Ethernet" gives description =
				// Ethernet.
				if (key.StartsWith("description"))
					ent.AddAttribute("description", value);
				else if (key.StartsWith("physical address"))
					ent.AddAttribute("physicalAddress", value);
				else if (key.StartsWith("primary wins server"))
					ent.AddAttribute("PrimaryWINSServer", value);
				else if (key.StartsWith("secondary wins server"))
					ent.AddAttribute("SecondaryWINSServer", value);
			}
			return ent;
		}
	}
}
