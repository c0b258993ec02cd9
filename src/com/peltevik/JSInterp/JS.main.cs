using System;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.peltevik.JSInterp
{
    // The part of JS that the first commit lacks: the static state, the command line (JS.main),
    // the log set-up, locating/opening maps, the map call stack, eval and -visit progress.
    public partial class JS
    {
        static JS()
        {
            JS.d = java.lang.Class.FromType(typeof(JS));
            JS.MainMap = "";
            JS.map_hash = new java.util.Hashtable();
            JS.file_hash = new java.util.Hashtable();
            JS.importedPackages = new java.util.Vector();
            JS.mapCallStack = new java.util.Stack();
            // Logs discard output until setupLogs runs in main.
            JS.setLogs(com.peltevik.util.Log.setLog(com.peltevik.util.Log.DISCARD, null));
        }

        // argv[1] when no args file name is given: MapApi.ArgFile
        const string def_args_file = "args";
        const string log_file = "jsinterp.log";

        public static void main(string[] args)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(com.ms.vjsharp.lang.ObjectImpl).TypeHandle);
            if (!JS.parseArgs(args))
            {
                JS.printUsage();
                // -h alone prints the usage and exits with 0; a bad command line exits with 2.
                if (!JS.show_help)
                {
                    Environment.ExitCode = 2;
                }
                JS.flushAll();
                return;
            }
            JS.setupLogs();
            // With -redirect, errors go to status.out as well; otherwise they go to the console's
            // error stream.
            if (JS.stdout == null)
            {
                JS.stderr = new java.io.PrintWriter(java.lang.System.err, true);
            }
            else
            {
                JS.stderr = JS.stdout;
            }
            // the engine's console (DebugPrint, XMLEntity.Print): the interpreter's streams
            com.peltevik.api.Engine.@out = JS.stdout != null ? JS.stdout : new java.io.PrintWriter(java.lang.System.@out, true);
            com.peltevik.api.Engine.err = JS.stderr;
            JSLog.log.println(new StringBuffer().append("JS.main: map ").append(JS.mappath).append(", work dir ").append(JS.argv.get(0)).ToString());
            // Installed before init, so the loading and the map run under it.
            if (JS.use_security)
            {
                JS.installSecurityManager();
            }
            try
            {
                JS.init();
                // The run goes through loader_glue, loaded by the interpreter's class loader.
                java.lang.Class glueClass = JS.jscl.loadClass("loader_glue");
                RunClass glue = (RunClass)glueClass.newInstance();
                glue.start("com.peltevik.JSInterp.js_main");
            }
            catch (System.Exception e)
            {
                JS.println(new StringBuffer().append("Error: ").append(JS.errorText(e)).ToString());
                JSLog.printStackTrace(JS.asThrowable(e));
                JS.failed = true;
            }
            // Exit code 1 when anything failed, else 0.
            if (JS.failed)
            {
                Environment.ExitCode = 1;
            }
            JS.flushAll();
            if (true)
            {
                com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
            }
        }

        static bool failed;
        static bool show_help;

        // Parses the command line into the static fields; false on a bad command line or -h.
        static bool parseArgs(string[] args)
        {
            java.util.Vector positional = new java.util.Vector();
            bool redirect = false;
            // Options and positional arguments may be mixed in any order.
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                if (com.ms.vjsharp.lang.StringImpl.equals(a, "-h")) JS.show_help = true;
                else if (com.ms.vjsharp.lang.StringImpl.equals(a, "-d")) JS.is_debug = true;
                else if (com.ms.vjsharp.lang.StringImpl.equals(a, "-debug")) JS.debug_mode = true;
                else if (com.ms.vjsharp.lang.StringImpl.equals(a, "-visit")) JS.is_visit = true;
                else if (com.ms.vjsharp.lang.StringImpl.equals(a, "-redirect")) redirect = true;
                else if (com.ms.vjsharp.lang.StringImpl.equals(a, "-pchealth")) JS.is_pch = true;
                else if (com.ms.vjsharp.lang.StringImpl.equals(a, "-S")) JS.use_security = true;
                else if (com.ms.vjsharp.lang.StringImpl.equals(a, "-sapi")) JS.use_simple_api = true;
                else if (com.ms.vjsharp.lang.StringImpl.equals(a, "-safail")) JS.sapi_start_failure = "sapi start failed to verify";
                else if (com.ms.vjsharp.lang.StringImpl.equals(a, "-sofail")) JS.sapi_stop_failure = "sapi stop failed to verify";
                else if (com.ms.vjsharp.lang.StringImpl.indexOf(JS.argOptions, new StringBuffer().append(" ").append(a).append(" ").ToString()) >= 0)
                {
                    // An option that takes a value cannot be the last argument.
                    if (i + 1 >= args.Length)
                    {
                        JS.println(new StringBuffer().append("Missing argument of ").append(a).ToString());
                        return false;
                    }
                    JS.setOption(a, args[++i]);
                }
                else if (com.ms.vjsharp.lang.StringImpl.startsWith(a, "-") && com.ms.vjsharp.lang.StringImpl.length(a) > 1)
                {
                    JS.println(new StringBuffer().append("Unknown option: ").append(a).ToString());
                    return false;
                }
                else positional.addElement(a);
            }
            if (redirect)
            {
                try
                {
                    // If opening fails, stdout stays null and output goes to the console.
                    JS.stdout = new java.io.PrintWriter(new java.io.OutputStreamWriter(new java.io.FileOutputStream("status.out"), "UTF8"), true);
                }
                catch (java.io.IOException e)
                {
                    JS.println(new StringBuffer().append("Error: cannot open status.out: ").append(e.getMessage()).ToString());
                }
            }
            // Checked after the loop, so an unknown option is still reported together with -h.
            if (JS.show_help)
            {
                return false;
            }
            if (positional.size() == 0)
            {
                JS.println("Missing the work directory (last argument)");
                return false;
            }
            // argv = { work dir (the last argument; DELauncher made it the current directory),
            //          args file name (a positional argument before the work dir, else "args"), other positionals }
            // as the built-in sapi start script needs them for MapApi.BeginMap(dir, file).
            JS.argv = new Array();
            // argv[0] is the current directory; the last positional itself is not stored.
            JS.argv.set(0, System.IO.Directory.GetCurrentDirectory());
            JS.argv.set(1, positional.size() > 1 ? (string)positional.elementAt(0) : JS.def_args_file);
            // Positionals {a, b, dir} give argv {cwd, "a", "b"}; {dir} alone gives {cwd, "args"}.
            for (int i = 1; i < positional.size() - 1; i++)
            {
                JS.argv.set(i + 1, positional.elementAt(i));
            }
            return true;
        }

        const string argOptions = " -p -defobj -installpath -motprefpath -sa -so -mp -maproot ";

        static void setOption(string opt, string val)
        {
            if (com.ms.vjsharp.lang.StringImpl.equals(opt, "-p"))
            {
                // -p may repeat. Packages are separated by ; , : or space and are added once each.
                java.util.StringTokenizer st = new java.util.StringTokenizer(val, ";,: ");
                while (st.hasMoreTokens())
                {
                    string pkg = st.nextToken();
                    if (!JS.importedPackages.contains(pkg))
                    {
                        JS.importedPackages.addElement(pkg);
                    }
                }
            }
            else if (com.ms.vjsharp.lang.StringImpl.equals(opt, "-defobj")) JS.setDefaultObject(val);
            else if (com.ms.vjsharp.lang.StringImpl.equals(opt, "-installpath")) java.lang.System.getProperties().put("peltevik.installpath", val);
            else if (com.ms.vjsharp.lang.StringImpl.equals(opt, "-motprefpath")) java.lang.System.getProperties().put("peltevik.motprefpath", val);
            else if (com.ms.vjsharp.lang.StringImpl.equals(opt, "-sa")) JS.sapi_start_path = val;
            else if (com.ms.vjsharp.lang.StringImpl.equals(opt, "-so")) JS.sapi_stop_path = val;
            else if (com.ms.vjsharp.lang.StringImpl.equals(opt, "-mp")) JS.mappath = val;
            else if (com.ms.vjsharp.lang.StringImpl.equals(opt, "-maproot")) JS.maproot = val;
        }

        // The logs (util.Log.log, the interpreter's four, the script APIs') share one writer chosen by the prefs' GlobalSettings.LOG_LEVEL
        // (CONSOLE, FILE, TIME, DISCARD; FILE writes jsinterp.log in the work dir); -d forces CONSOLE.
        // Default (and until JS.main runs, see the static constructor): discard.
        static void setupLogs()
        {
            string mode = null;
            if (JS.is_debug)
            {
                // -d overrides the prefs.
                mode = "CONSOLE";
            }
            else
            {
                try
                {
                    mode = com.peltevik.util.PeltevikPrefs.getProperty("GlobalSettings.LOG_LEVEL");
                }
                catch (System.Exception e)
                {
                    // Unreadable prefs leave the choice to Log.setLog's default.
                    mode = null;
                }
            }
            java.io.PrintWriter w = com.peltevik.util.Log.setLog(mode, JS.log_file);
            com.peltevik.util.Log.log = w;
            JS.setLogs(w);
        }

        static void setLogs(java.io.PrintWriter w)
        {
            // The writer and the isNullLogger flags are always set together, so they agree.
            bool isNull = w is com.peltevik.util.NullPrintWriter;
            JSLog.log = w;
            JSLog.isNullLogger = isNull;
            CLLog.log = w;
            CLLog.isNullLogger = isNull;
            SMLog.log = w;
            SMLog.isNullLogger = isNull;
            JSDebugLog.log = w;
            JSDebugLog.isNullLogger = isNull;
            // the script APIs' logs share it
            com.peltevik.api.ApiLog.log = w;
            com.peltevik.api.GuideLog.log = w;
            com.peltevik.api.RegexpLog.log = w;
        }

        // -S: the one place where the Peltevik security manager is installed: the policy of the
        // motprefs [Security], [ExcludePaths] and [RegExcludePaths] sections, the install path
        // as the trusted tree (PeltevikPrefs' default "." when -installpath is absent).
        static void installSecurityManager()
        {
            string installpath = java.lang.System.getProperty("peltevik.installpath");
            if (installpath == null)
            {
                installpath = ".";
            }
            MotSecPolicy policy = new MotSecPrefs().read();
            sm secman = new sm(installpath, policy);
            SMLog.log.println(new StringBuffer().append("-S: security manager for ").append(secman.PeltevikPath).append("\n").append(policy.dumpPolicy()).ToString());
            java.lang.System.setSecurityManager(secman);
        }

        // -debug: the debugger console (JSDebug) on stdin; it runs the map in its own thread (RunMapThread)
        // under its commands and ends with quit / exit or the end of stdin; the debug log goes to the console.
        // Script maps (.mcm) only: an archive then runs normally (false).
        static bool startDebugger(string map)
        {
            // run_mcm is set by loadMap, so this must run after loadMap.
            if (!JS.run_mcm)
            {
                JS.println("-debug: only a script map (.mcm) can be debugged; running the map normally");
                return false;
            }
            JSDebugLog.log = new java.io.PrintWriter(JSDebug.consoleout, true);
            JSDebugLog.isNullLogger = false;
            JS.dbg = new JSDebug(map, true);
            JS.dbg.console();
            return true;
        }

        // The run itself (js_main.run, reached through the class loader's loader_glue):
        // sapi start, the map, sapi stop; a crash ends with the failure stop script.
        internal static void runMain()
        {
            try
            {
                // an archive is loaded before the sapi start, so that BeginMap records its name and UUID
                // (MapApi.GetMapInfo); a failure to load it counts after the start, so a -sapi run ends in EndMapFailed
                bool hasMap = JS.mappath != null && !new java.io.File(JS.mappath).isDirectory();
                string pkg = null;
                System.Exception loadError = null;
                if (hasMap)
                {
                    try
                    {
                        pkg = JS.loadMap(JS.mappath);
                    }
                    catch (System.Exception e)
                    {
                        loadError = e;
                    }
                }
                if (JS.use_simple_api)
                {
                    JS.run_sapi_start("Running sapi start");
                }
                if (loadError != null)
                {
                    // Thrown after the sapi start, so the catch below runs the failure stop
                    // script.
                    throw loadError;
                }
                if (hasMap)
                {
                    JS.runMap(JS.mappath, pkg);
                }
                else if (!JS.use_simple_api)
                {
                    JS.println("No map given (-mp <map>)");
                    JS.failed = true;
                }
                if (JS.use_simple_api)
                {
                    JS.run_sapi_stop("Running sapi stop", false);
                }
                // -visit ends on 100% even when the count fell short of the total.
                if (JS.is_visit && !JS.failed && JS.last_pctdone != 100)
                {
                    JS.last_pctdone = 100;
                    JS.println("100%");
                }
            }
            catch (System.Exception e)
            {
                JS.failed = true;
                JS.println(new StringBuffer().append("Error: ").append(JS.errorText(e)).ToString());
                JSLog.printStackTrace(JS.asThrowable(e));
                if (JS.use_simple_api)
                {
                    try
                    {
                        // An error in the failure stop script is reported but does not replace the
                        // first error.
                        JS.run_sapi_stop(new StringBuffer().append("Map crashed: ").append(JS.errorText(e)).ToString(), true);
                    }
                    catch (System.Exception e2)
                    {
                        JS.println(new StringBuffer().append("Error: ").append(JS.errorText(e2)).ToString());
                        JSLog.printStackTrace(JS.asThrowable(e2));
                    }
                }
            }
        }

        // Loads the main map: nothing to do for a script (.mcm); an archive (.mzp) is verified and
        // loaded with its dependencies (VerifyMap), giving the package name of its primary map.
        static string loadMap(string map)
        {
            // .mzp is always an archive. A name ending in .mcm, or one for which an .mcm file is
            // found, is a script. Anything else is treated as an archive.
            JS.run_mcm = !com.ms.vjsharp.lang.StringImpl.endsWith(com.ms.vjsharp.lang.StringImpl.toLowerCase(map), ".mzp")
                && (com.ms.vjsharp.lang.StringImpl.endsWith(com.ms.vjsharp.lang.StringImpl.toLowerCase(map), ".mcm") || JS.locateMapSource(map, ".mcm") != null);
            if (JS.run_mcm)
            {
                return null;
            }
            // An archive's primary map always runs under this fixed name.
            JS.map_name = "__PrimaryMap__.mcm";
            JS.archiveName = map;
            return JS.VerifyMap(map);
        }

        // Runs the main map (loaded by loadMap): a script (.mcm) directly, an archive (.mzp) through its primary map.
        static void runMap(string map, string pkg)
        {
            if (JS.debug_mode && JS.startDebugger(map))
            {
                return;
            }
            java.io.InputStream @is;
            if (JS.run_mcm)
            {
                JS.map_name = map;
                @is = JS.open_map_file(map);
            }
            else
            {
                sbyte[] bytes = pkg == null ? null : (sbyte[])JS.map_hash.@get(pkg);
                // A null pkg ends in the same "no primary map" error.
                if (bytes == null)
                {
                    throw new java.io.FileNotFoundException(new StringBuffer().append(map).append(": no primary map").ToString());
                }
                @is = new java.io.ByteArrayInputStream(bytes);
            }
            // recordMapStart also runs init on first use, before the push.
            JS.recordMapStart(JS.map_name);
            try
            {
                JS.parseStream(@is);
            }
            finally
            {
                // Closed even when parsing throws.
                @is.close();
            }
        }

        // Opens a map by name: a map of a loaded archive, else a script file found by locateMapSource.
        [JavaThrownExceptions("1;java/io/IOException;")]
        public static java.io.InputStream open_map_file(string name)
        {
            // A map from a loaded archive takes precedence over a file of the same name.
            object bytes = name == null ? null : JS.map_hash.@get(name);
            if (bytes != null)
            {
                return new java.io.ByteArrayInputStream((sbyte[])bytes);
            }
            string path = JS.locateMapSource(name, ".mcm");
            if (path == null)
            {
                throw new java.io.FileNotFoundException(new StringBuffer().append("cannot find map ").append(name).ToString());
            }
            JSLog.log.println(new StringBuffer().append("Opening map file ").append(path).ToString());
            return new java.io.FileInputStream(path);
        }

        // Returns the path of an existing map file, or null. Tried in turn: the name as given, with the
        // extension added, and a dotted name a.b.c as a/b/c<ext>; each as a path (relative to the work dir),
        // then under the directory of -mp (or -mp itself when it is a directory), then under -maproot.
        public static string locateMapSource(string mname, string ext)
        {
            if (mname == null)
            {
                return null;
            }
            java.util.Vector names = new java.util.Vector();
            names.addElement(mname);
            // The name is lower-cased before comparing, so ext must be given in lower case.
            if (!com.ms.vjsharp.lang.StringImpl.endsWith(com.ms.vjsharp.lang.StringImpl.toLowerCase(mname), ext))
            {
                names.addElement(new StringBuffer().append(mname).append(ext).ToString());
                // Only a bare name with a dot after its first character: "a.b.c" becomes
                // "a/b/c.mcm", while ".x" is left as it is.
                if (com.ms.vjsharp.lang.StringImpl.indexOf(mname, '/') < 0 && com.ms.vjsharp.lang.StringImpl.indexOf(mname, '\\') < 0 && com.ms.vjsharp.lang.StringImpl.indexOf(mname, '.') > 0)
                {
                    names.addElement(new StringBuffer().append(com.ms.vjsharp.lang.StringImpl.replace(mname, '.', '/')).append(ext).ToString());
                }
            }
            java.util.Vector dirs = new java.util.Vector();
            if (JS.mappath != null)
            {
                java.io.File mp = new java.io.File(JS.mappath);
                // getParent is null for a bare file name, and then no directory of -mp is
                // searched.
                string mpdir = mp.isDirectory() ? JS.mappath : mp.getParent();
                if (mpdir != null)
                {
                    dirs.addElement(mpdir);
                }
            }
            if (JS.maproot != null)
            {
                dirs.addElement(JS.maproot);
            }
            // Each name is tried in every place before the next name is tried.
            for (int i = 0; i < names.size(); i++)
            {
                string n = (string)names.elementAt(i);
                java.io.File f = new java.io.File(n);
                if (f.isFile())
                {
                    return n;
                }
                // An absolute path is never searched under the directories.
                if (f.isAbsolute())
                {
                    continue;
                }
                for (int j = 0; j < dirs.size(); j++)
                {
                    f = new java.io.File((string)dirs.elementAt(j), n);
                    if (f.isFile())
                    {
                        return f.getPath();
                    }
                }
            }
            return null;
        }

        public static void recordMapStart(string name)
        {
            if (JS.jscl == null)
            {
                // init() makes a new call stack: do it before the first push (parseStream would do it after)
                JS.init();
            }
            JS.mapCallStack.push(name);
            JSLog.log.println(new StringBuffer().append("Map start: ").append(name).append(" (depth ").append(JS.mapCallStack.size()).append(")").ToString());
        }

        public static void recordMapStop()
        {
            if (!JS.mapCallStack.empty())
            {
                string name = (string)JS.mapCallStack.pop();
                JSLog.log.println(new StringBuffer().append("Map stop: ").append(name).ToString());
            }
        }

        // Interprets a script snippet on behalf of an engine (MapApi.eval), with the run's global state.
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public static void eval(string cmd, IEngine ie)
        {
            if (ie != null)
            {
                JS.engine = ie;
            }
            JS.recordMapStart("eval");
            // The depth is taken after the push. The entry is popped only if the stack is back at
            // this depth, so another map's entry is never removed.
            int depth = JS.mapCallStack.size();
            try
            {
                JS.parseStream(new java.io.ByteArrayInputStream(com.ms.vjsharp.lang.StringImpl.getBytes(cmd, "UTF8")));
            }
            finally
            {
                if (JS.mapCallStack.size() == depth)
                {
                    JS.recordMapStop();
                }
            }
        }

        // -visit: the interpreter calls this once per visited node; prints the percentage when it changes.
        public static void visit()
        {
            // Without a positive total, nothing is counted or printed.
            if (!JS.is_visit || JS.visit_total <= 0)
            {
                return;
            }
            JS.visit_count++;
            // Computed in long so that count*100 cannot overflow: 3 of 8 visits gives 37%. The
            // result is capped at 100 when more nodes are visited than were counted.
            int pct = (int)((long)JS.visit_count * 100 / JS.visit_total);
            if (pct > 100)
            {
                pct = 100;
            }
            if (pct != JS.last_pctdone)
            {
                JS.last_pctdone = pct;
                JS.println(new StringBuffer().append(pct).append("%").ToString());
            }
        }

        static string errorText(System.Exception e)
        {
            string m = e is java.lang.Throwable ? ((java.lang.Throwable)e).getMessage() : e.Message;
            // Falls back to the exception's string form when it has no message.
            return m != null ? m : e.ToString();
        }

        static java.lang.Throwable asThrowable(System.Exception e)
        {
            if (e is java.lang.Throwable)
            {
                return (java.lang.Throwable)e;
            }
            // Other exceptions are wrapped so the log can print them as a Throwable.
            return new java.lang.Exception(e.ToString());
        }

        static void flushAll()
        {
            if (JS.stdout != null)
            {
                JS.stdout.flush();
            }
            if (JS.stderr != null)
            {
                JS.stderr.flush();
            }
            if (JSLog.log != null)
            {
                JSLog.log.flush();
            }
            // Engine.out may write to System.out directly, so that is flushed too.
            java.lang.System.@out.flush();
        }
    }
}
