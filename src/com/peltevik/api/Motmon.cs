/*
 * Reads the two monitor logs named in the preferences, one of application installs and removals
 * and one of DLL changes, and turns each line from the last numDays days into a child XMLEntity.
 * The static constructor resolves both paths once through logPath and sets motmonIsRunning only
 * when both are present; each reader checks that flag before opening its file. Both readers use
 * lineSeconds for the leading timestamp. On every handled failure they still return their root
 * entity, carrying an Information attribute, an interesting message or whatever was parsed before
 * the failure.
 */
using System;
namespace com.peltevik.api
{
	
	[com.ms.vjsharp.cor.JavaFlags(32)]
    public class Motmon:MapError
    {
        
		/*
		* Class variables
		*/
		[com.ms.vjsharp.cor.JavaFlags(8)]
        public static System.String appsLog;
        [com.ms.vjsharp.cor.JavaFlags(8)]
        public static System.String dllsLog;
        [com.ms.vjsharp.cor.JavaFlags(8)]
        public static bool motmonIsRunning;

		/*
		** The logs motmon writes are named in the preferences ([Motmon] AppsLog= and DllsLog=, where
		** [motiveroot] stands for the install path); motmon is configured when both are.
		*/
		static Motmon()
		{
			appsLog = logPath("AppsLog");
			dllsLog = logPath("DllsLog");
			motmonIsRunning = appsLog != null && dllsLog != null;
		}

		/// <summary>
		/// Returns null for a missing or blank preference. Otherwise the trimmed value has
		/// [motiveroot] replaced through the table, which maps it to "." when no install path is
		/// reported. Forward slashes then become the platform separator, so logs/apps.log reads
		/// logs\apps.log where that separator is a backslash.
		/// </summary>
		private static System.String logPath(System.String key)
		{
			System.String path = com.peltevik.util.PeltevikPrefs.getProperty("Motmon." + key);
			if (path == null || com.ms.vjsharp.lang.StringImpl.length(com.ms.vjsharp.lang.StringImpl.trim(path)) == 0)
				return null;
			System.String root = MapApi.GetPeltevikInstallPath();
			java.util.Properties itable = new java.util.Properties();
			itable.put("[motiveroot]", (root != null) ? root : ".");
			path = com.peltevik.util.StringUtils.replace(com.ms.vjsharp.lang.StringImpl.trim(path), itable);
			return com.ms.vjsharp.lang.StringImpl.replace(path, '/', java.io.File.separatorChar);
		}

		// the seconds in the first field of a log line; -1 (older than any day asked for) when it has none
		private static long lineSeconds(java.util.StringTokenizer t)
		{
			try
			{
				// Consumes the first token, so the caller's next nextToken starts at the date
				// field.
				return java.lang.Long.parseLong(t.nextToken());
			}
			catch (java.util.NoSuchElementException)
			{
				return -1;
			}
			catch (java.lang.NumberFormatException)
			{
				return -1;
			}
		}

		/*
		** Returns a list of application install/remove summaries
		** up to the input of numdays and from logs file.
		** Data cannot be available if motmon is not running.
		*/
		[com.ms.vjsharp.cor.JavaFlags(8)]
        public static XMLEntity GetInstalledAppHistory(int numDays)
		{
			// The root name embeds the day count, so 30 gives
			// Application_Install_History_Last+30_Days.
			XMLEntity root = new XMLEntity("Application_Install_History_Last+" + numDays + "_Days");
			
			// When motmon is unconfigured, no file is touched and the root carries only an
			// Information attribute.
			if (!motmonIsRunning)
			{
				root.AddAttribute("Information", "No data available, motmon is not configured to run on this system");
				return root;
			}
			
			java.io.BufferedReader inFile = null;
			
			try
			{
				inFile = new java.io.BufferedReader(new java.io.FileReader(appsLog));
			}
			catch (java.io.IOException)
			{
				// A log that cannot be opened marks the root interesting with the path instead of
				// throwing.
				root.SetInteresting("No such file " + appsLog);
				return root;
			}
			
			/* Time conversion */
			
			java.util.Date now = new java.util.Date();
			// Cutoff in seconds: with numDays 7 it lies 604800 seconds before now, and only lines
			// stamped at or after it are kept.
			long then = now.getTime() / 1000 - numDays * 86400;
			
			int lineCount = 1;
			try
			{
                System.String line;
				while ((line = inFile.readLine()) != null)
				{
					// Space, comma and pipe split the timestamp, date and time. Each later
					// nextToken call with its own set replaces the delimiters for every following
					// token, so description, version and path can hold spaces; description and
					// path are trimmed before storing.
					java.util.StringTokenizer t = new java.util.StringTokenizer(line, " ,|");
					long secs = lineSeconds(t);
					if (secs < then)
						continue;
					
					try
					{
						System.String date = t.nextToken();
						
						System.String time = t.nextToken();
						
						System.String action = t.nextToken(",|");
						System.String description = t.nextToken("|,");
						
						/*
						** Note that version is actually an optional field for the software actions
						** and that if the action is CHANGED then there are two version fields
						** 
						** Parsing of path in all cases follows until completion.
						*/
						
						System.String version;
						// A CHANGED line carries a text and version pair for the old and the new
						// program. Only the versions are kept, so 1.0 and 2.0 become 1.0 -> 2.0,
						// while any other action reads a single version field.
						if (com.ms.vjsharp.lang.StringImpl.equals(action, "CHANGED"))
						{
							System.String action_text = t.nextToken("|");
							System.String version1 = t.nextToken("|");
							System.String action_text2 = t.nextToken("|");
							System.String version2 = t.nextToken("|");
							version = version1 + " -> " + version2;
						}
						else
							version = t.nextToken("|");
						
						System.String path = t.nextToken("|");
						
						/* Add an entity for this application event */
						
						XMLEntity app = new XMLEntity("Application");
						
						app.AddAttribute("date", date + " " + time);
						app.AddAttribute("action", action);
						app.AddAttribute("description", com.ms.vjsharp.lang.StringImpl.trim(description));
						app.AddAttribute("program version", version);
						app.AddAttribute("path", com.ms.vjsharp.lang.StringImpl.trim(path));
						
						root.AddEntity(app);
					}
					catch (java.util.NoSuchElementException)
					{
						// A line with too few fields is reported on the console and skipped, and
						// reading goes on with the next line.
						System.Console.Out.WriteLine(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append("Parse error at line: ").Append(lineCount).Append("  : ")).Append(line)));
					}
					
					lineCount++;
				}

				inFile.close();
				
			}
			catch (java.io.IOException)
			{
				// A read failure ends parsing and returns the entities gathered so far.
				System.Console.Out.WriteLine(new System.Text.StringBuilder("Read error at line ").Append(lineCount));
				return root;
			}
			
			return root;
		}
		
		/*
		** Returns a list of monitored dll events up to the
		** input of numdays and from logs file.
		** Data cannot be available if motmon is not running.
		*/
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static XMLEntity GetSystemDllHistory(int numDays)
		{
			XMLEntity root = new XMLEntity("System_DLL_History_Last+" + numDays + "_Days");
			
			if (!motmonIsRunning)
			{
				root.AddAttribute("Information", "No data available, motmon is not configured to run on this system");
				return root;
			}
			
			java.io.BufferedReader inFile = null;
			try
			{
				inFile = new java.io.BufferedReader(new java.io.FileReader(dllsLog));
			}
			catch (java.io.IOException)
			{
				root.SetInteresting("No such file " + dllsLog);
				return root;
			}
			
			/* Time conversion */
			java.util.Date now = new java.util.Date();
			long then = now.getTime() / 1000 - numDays * 86400;
			int lineCount = 0;
			try
			{
                System.String line;

				while ((line = inFile.readLine()) != null)
				{
					lineCount++;
					// The DLL log splits on space and comma first; the calls below switch to comma
					// alone, so time, action and name may hold spaces.
					java.util.StringTokenizer t = new java.util.StringTokenizer(line, " ,");
					long secs = lineSeconds(t);
					if (secs < then)
						continue;
					
					// A ",,," run after the first character marks a line without the two version
					// columns; such lines skip those reads and report an empty version.
					bool notNtLine = com.ms.vjsharp.lang.StringImpl.indexOf(line, ",,,") > 0;
					
					try
					{
						System.String date = t.nextToken();
						
						System.String time = t.nextToken(",");
						System.String action = t.nextToken(",");
						
						System.String name = t.nextToken(",");
						
						System.String fileDate;
						System.String version, size, flags;
						
						// A CHANGED line holds two column groups, old then new, each made of a
						// leading field, file date, size, optional version pair and flags. The
						// leading and extra version fields are read only to advance, and the rest
						// are joined as old -> new, so sizes 1024 and 2048 give 1024 -> 2048.
						if (com.ms.vjsharp.lang.StringImpl.equals(action, "CHANGED"))
						{
							System.String leading1, fileDate1, size1, version1, versionExtra1, flags1;
							System.String leading2, fileDate2, size2, version2, versionExtra2, flags2;
							
							version1 = "";
							version2 = "";
							versionExtra1 = "";
							versionExtra2 = "";
							
							leading1 = t.nextToken(",");
							fileDate1 = t.nextToken(",");
							size1 = t.nextToken(",");
							
							if (!notNtLine)
							{
								version1 = t.nextToken(",");
								versionExtra1 = t.nextToken(",");
							}
							
							flags1 = t.nextToken(",");
							leading2 = t.nextToken(",");
							fileDate2 = t.nextToken(",");
							size2 = t.nextToken(",");
							
							if (!notNtLine)
							{
								version2 = t.nextToken(",");
								versionExtra2 = t.nextToken(",");
							}
							
							flags2 = t.nextToken(",");
							
							fileDate = fileDate1 + " -> " + fileDate2;
							
							if (notNtLine)
								version = "";
							else
								version = version1 + " -> " + version2;
							
							size = size1 + " -> " + size2;
							flags = flags1 + " -> " + flags2;
						}
						else
						{
							// Any other action has a single group of file date, size, optional
							// version pair and flags.
							fileDate = t.nextToken(",");
							size = t.nextToken(",");
							
							if (!notNtLine)
							{
								version = t.nextToken(",");
								System.String versionExtra = t.nextToken(",");
							}
							else
								version = "";
							
							flags = t.nextToken(",");
						}
						
						/* Add an entity for this dll event */
						XMLEntity dll = new XMLEntity("System DLL");
						
						dll.AddAttribute("date", date + " " + time);
						dll.AddAttribute("action", action);
						dll.AddAttribute("name", com.ms.vjsharp.lang.StringImpl.trim(name));
						dll.AddAttribute("fileDate", fileDate);
						dll.AddAttribute("version", version);
						dll.AddAttribute("size", size);
						dll.AddAttribute("flags", flags);
						
						root.AddEntity(dll);
					}
					catch (java.util.NoSuchElementException)
					{
						System.Console.Out.WriteLine(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append("Parse error at line: ").Append(lineCount).Append("  : ")).Append(line)));
					}
				}

				inFile.close();
				
			}
			catch (java.io.IOException)
			{
				System.Console.Out.WriteLine(new System.Text.StringBuilder("Read error at line ").Append(lineCount));
				return root;
			}
			return root;
		}
		
		public static void  main(System.String[] args)
		{
			// Prints the last 90 days of DLL history from the configured log.
			XMLEntity entity = GetSystemDllHistory(90);
			entity.Print();
            com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public Motmon()
		{
		}
	}
}
