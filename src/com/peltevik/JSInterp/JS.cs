/*
 * Static driver state and helpers for the script interpreter. add_map_file unpacks a map archive,
 * registers its scripts in map_hash and its attachments in file_hash, and recurses into its
 * dependencies. parseStream then parses one script with the shared static JSParser and interprets
 * the resulting tree, sending parse and interpretation errors to the registered listener. init
 * picks and builds a class loader by JVM vendor and version, and parseStream calls it lazily while
 * jscl is unset. run_sapi_start and run_sapi_stop run the start and stop scripts once each, from a
 * file or from built-in text.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.peltevik.JSInterp
{
    public partial class JS
    {
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32778)]
        static java.lang.Class d;
        [JavaFlags(8)]
        public static JSParser parser;
        [JavaFlags(8)]
        public static JSDebug dbg;
        [JavaFlags(8)]
        public static string MainMap;
        public static java.io.PrintWriter stdout;
        public static java.io.PrintWriter stderr;
        /// <summary>
        /// Created afresh by init; parseStream peeks its top to name the failing map, so it must
        /// hold an entry when a script fails, or peek throws EmptyStackException.
        /// </summary>
        static java.util.Stack mapCallStack;

        static IEngine engine;
        static IScriptErrorListener scriptErrorListener;
        static IMethodCheckListener methodCheckListener;
        [JavaFlags(8)]
        public static bool is_debug;
        [JavaFlags(8)]
        public static bool is_visit;
        [JavaFlags(8)]
        public static bool use_security;
        [JavaFlags(8)]
        public static bool use_simple_api;
        [JavaFlags(8)]
        public static bool run_mcm;
        [JavaFlags(8)]
        public static bool audit_map;
        [JavaFlags(8)]
        public static bool debug_mode;
        [JavaFlags(8)]
        public static string mappath;
        [JavaFlags(8)]
        public static string maproot;
        [JavaFlags(8)]
        public static string defobj;
        [JavaFlags(8)]
        public static string map_name;
        [JavaFlags(8)]
        public static string archiveName;
        [JavaFlags(8)]
        public static string mapnamenopath;
        /// <summary>
        /// Built-in start script, run by run_sapi_start when sapi_start_path is null or
        /// sapi_start_failure is set; it passes the first two entries of argv to BeginMap.
        /// </summary>
        [JavaFlags(24)]
        public const string def_sapi_start = "mapi = com.peltevik.api.MapApi.Create();\n mapi.BeginMap(com.peltevik.JSInterp.JS.argv[0],com.peltevik.JSInterp.JS.argv[1]);\n";
        /// <summary>
        /// Built-in stop scripts for run_sapi_stop: this one for a normal stop, the next one when
        /// crash is true.
        /// </summary>
        [JavaFlags(24)]
        public const string def_sapi_stop = "mapi.EndMap();\n";
        [JavaFlags(24)]
        public const string def_sapi_stop_fail = "mapi.EndMapFailed();\n";
        [JavaFlags(8)]
        public static bool sstart_verify;
        [JavaFlags(8)]
        public static bool sstop_verify;
        /// <summary>
        /// Set only after the start or stop script finishes without throwing, so a failed run
        /// leaves its flag false and the script can be attempted again.
        /// </summary>
        [JavaFlags(8)]
        public static bool sapi_start_complete;
        [JavaFlags(8)]
        public static bool sapi_stop_complete;
        [JavaFlags(8)]
        public static string sapi_start_path;
        [JavaFlags(8)]
        public static string sapi_stop_path;
        /// <summary>
        /// Non-null means the matching script file is skipped and the built-in text runs instead;
        /// the getters below return these values unchanged.
        /// </summary>
        [JavaFlags(8)]
        public static string sapi_start_failure;
        [JavaFlags(8)]
        public static string sapi_stop_failure;
        /// <summary>
        /// Running sum of count_subtree over each parsed tree while is_visit is set; it accumulates
        /// across streams and nothing shown here resets it.
        /// </summary>
        [JavaFlags(8)]
        public static int visit_total;
        [JavaFlags(8)]
        public static int visit_count;
        [JavaFlags(8)]
        public static int last_pctdone;
        public static Array argv;
        public static string rval;
        [JavaFlags(8)]
        public static java.util.Vector importedPackages;
        public static java.lang.ClassLoader jscl;
        /// <summary>
        /// Script entries of every archive loaded by add_map_file, keyed by entry name except
        /// primary maps, which are keyed by package name; a later archive replaces equal keys.
        /// </summary>
        [JavaFlags(8)]
        public static java.util.Hashtable map_hash;
        /// <summary>
        /// Attachments merged from each loaded archive; listFileAttachments returns its keys.
        /// </summary>
        [JavaFlags(8)]
        public static java.util.Hashtable file_hash;
        [JavaFlags(8)]
        public static bool is_pch;
        [JavaFlags(8)]
        public static string mapUUID;
        /// <summary>
        /// Package name of the archive currently being loaded; add_map_file saves and restores it
        /// around dependency loads.
        /// </summary>
        [JavaFlags(8)]
        public static string thispackname;
        /// <summary>
        /// Each of these setters holds the method lock and also enters d's monitor around its
        /// single assignment.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void setEngine(IEngine ie)
        {
            Monitor.Enter(d);
            try
            {
                JS.engine = ie;
            }
            finally
            {
                Monitor.Exit(d);
            }

        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void setScriptErrorListener(IScriptErrorListener isel)
        {
            Monitor.Enter(d);
            try
            {
                JS.scriptErrorListener = isel;
            }
            finally
            {
                Monitor.Exit(d);
            }

        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void setMethodCheckListener(IMethodCheckListener imdl)
        {
            Monitor.Enter(d);
            try
            {
                JS.methodCheckListener = imdl;
            }
            finally
            {
                Monitor.Exit(d);
            }

        }
        /// <summary>
        /// With no listener registered, the report is dropped.
        /// </summary>
        [JavaFlags(8)]
        public static void sendScriptError(string map, int lineNum, string err)
        {
            if (JS.scriptErrorListener != null)
            {
                JS.scriptErrorListener.scriptError(map, lineNum, err);
            }
        }
        [JavaFlags(8)]
        [JavaThrownExceptions("1;com/peltevik/JSInterp/MethodCheckException;")]
        public static void dispatchCheck(java.lang.Class cls, string meth, java.lang.Class[] parms, string map, int line)
        {
            if (JS.methodCheckListener != null)
            {
                JS.methodCheckListener.dispatchCheck(cls, meth, parms, map, line);
            }
        }
        public static void setMapName(string m)
        {
            // Only a call made while MainMap is empty takes effect, so the first name stored
            // stays.
            if (com.ms.vjsharp.lang.StringImpl.length(JS.MainMap) == 0)
            {
                JS.MainMap = m;
            }
        }
        public static string getMapName()
        {
            return JS.MainMap;
        }
        /// <summary>
        /// True when the awt.toolkit property contains vjsharp; isMSJVM likewise tests java.vendor
        /// for a Microsoft prefix.
        /// </summary>
        public static bool isJSharp()
        {
            if (com.ms.vjsharp.lang.StringImpl.indexOf(java.lang.System.getProperty("awt.toolkit"), "vjsharp") != -1)
            {
                return true;
            }
            return false;
        }
        public static string getDEType()
        {
            if (!JS.isJSharp())
            {
                return "classic";
            }
            return "jsharp";
        }
        public static bool isMSJVM()
        {
            if (com.ms.vjsharp.lang.StringImpl.startsWith(java.lang.System.getProperty("java.vendor"), "Microsoft"))
            {
                return true;
            }
            return false;
        }
        [JavaThrownExceptions("5;java/lang/NoSuchMethodException;java/lang/ClassNotFoundException;java/lang/InstantiationException;java/lang/IllegalAccessException;java/lang/reflect/InvocationTargetException;")]
        public static void init()
        {
            // Replaces the stack, so a repeated init drops any map entries already pushed.
            JS.mapCallStack = new java.util.Stack();
            string s = java.lang.System.getProperty("java.version");
            string jdkClassLoaderPath = "com.peltevik.JSInterp.JDKClassLoader";
            java.lang.Class jdkCls = null;
            if (JS.isMSJVM())
            {
                if (JS.isJSharp())
                {
                    jdkClassLoaderPath = "com.peltevik.JSInterp.JSharpClassLoader";
                }
                else
                {
                    jdkClassLoaderPath = "com.peltevik.JSInterp.JSClassLoader";
                }
            }
            else if (s != null && com.ms.vjsharp.lang.StringImpl.startsWith(s, "1"))
            {
                if (com.ms.vjsharp.lang.StringImpl.startsWith(s, "1.1"))
                {
                    jdkClassLoaderPath = "com.peltevik.JSInterp.JDKClassLoader";
                }
                else
                {
                    jdkClassLoaderPath = "com.peltevik.JSInterp.JDK12ClassLoader";
                }
            }
            jdkCls = java.lang.Class.forName(jdkClassLoaderPath);
            if (jdkCls == null)
            {
                JSLog.log.println(new StringBuffer().append("Fatal error. Cannot load class loader ").append(jdkClassLoaderPath).ToString());
                return;
            }
            // The chosen loader needs a public constructor taking one Class; it receives the
            // loader_glue class, and reflection failures propagate as the declared exceptions.
            java.lang.Class[] parameterTypes = new java.lang.Class[1];
            parameterTypes[0] = java.lang.Class.FromType(typeof(java.lang.Class));
            java.lang.reflect.Constructor con = jdkCls.getConstructor(parameterTypes);
            object[] initArgs = new object[1];
            initArgs[0] = java.lang.Class.forName("loader_glue");
            JS.jscl = (java.lang.ClassLoader)con.newInstance(initArgs);
        }
        public static bool isPCHClient()
        {
            return JS.is_pch;
        }
        public static string get_sapi_start_failure()
        {
            return JS.sapi_start_failure;
        }
        public static string get_sapi_stop_failure()
        {
            return JS.sapi_stop_failure;
        }
        public static string get_sapi_start_file()
        {
            return JS.sapi_start_path;
        }
        public static string get_sapi_stop_file()
        {
            return JS.sapi_stop_path;
        }
        public static void setmapUUID(string uuid)
        {
            // Set once: while mapUUID is non-null, later calls are ignored.
            if (JS.mapUUID == null)
            {
                JS.mapUUID = uuid;
            }
        }
        public static string getMapUUID()
        {
            return JS.mapUUID;
        }
        [JavaFlags(0)]
        public virtual JSDebug getCurrentDebugger()
        {
            return JS.dbg;
        }
        /// <summary>
        /// Writes the text bare, without the separator character and 500: prefix that println adds.
        /// </summary>
        public static void errprintln(string s)
        {
            if (JS.stdout != null)
            {
                JS.stdout.println(s);
            }
            else
            {
                java.lang.System.@out.println(s);
            }
        }
        public static void println(string s)
        {
            if (JS.stdout != null)
            {
                JS.stdout.print('\u001e');
                JS.stdout.println(new StringBuffer().append("500: ").append(s).ToString());
            }
            else
            {
                java.lang.System.@out.print('\u001e');
                java.lang.System.@out.println(new StringBuffer().append("500: ").append(s).ToString());
            }
        }
        /// <summary>
        /// Prints the exception's ToString text through the same framing.
        /// </summary>
        public static void println(java.lang.Exception e)
        {
            JS.println(e.ToString());
        }
        /// <summary>
        /// Unpacks the named archive and returns the stream for its __PrimaryMap__.mcm entry; an
        /// IOException while unpacking is reported through println and yields null.
        /// </summary>
        static java.io.InputStream getPrimaryMap(string mname)
        {
            JSLog.log.println(new StringBuffer().append("getPrimaryMap() : ").append(mname).ToString());
            try
            {
                zunpack zip = new zunpack(mname);
                zip.unpack(false);
                return zip.get_inputstream("__PrimaryMap__.mcm");
            }
            catch (java.io.IOException ex)
            {
                JS.println(new StringBuffer().append("Error: ").append(mname).append(" is not a valid mzp file").ToString());
                return null;
            }
        }
        public static void setDefaultObject(string defobjClass)
        {
            JS.defobj = defobjClass;
        }
        [JavaFlags(8)]
        [JavaThrownExceptions("1;java/io/IOException;")]
        public static string add_map_file(string mname)
        {
            JSLog.log.println(new StringBuffer().append("Adding map ").append(mname).ToString());
            string mnameLoaderPath = JS.locateMapSource(mname, ".mzp");
            if (mnameLoaderPath == null)
            {
                JSLog.log.println(new StringBuffer().append("FAILED to load map file ").append(mname).append(" : could not locate map archive").ToString());
                throw new java.io.FileNotFoundException(mname);
            }
            else
            {
                mname = mnameLoaderPath;
                JSLog.log.println(new StringBuffer().append("Found map archive at path ").append(mname).ToString());
            }

            zunpack unzip = null;
            try
            {
                unzip = new zunpack(mname);
                unzip.unpack(false);
            }
            catch (java.io.IOException e)
            {
                JS.println(new StringBuffer().append("Error: ").append(mname).append(" is not a valid map archive").ToString());
                throw;
            }
            // Every script entry goes into map_hash; the __PrimaryMap__.mcm entry is stored under
            // the archive's package name instead, and map_name switches to that name if it still
            // holds the entry name. E.g. package shop with __PrimaryMap__.mcm and util.mcm gives
            // keys shop and util.mcm.
            java.util.Hashtable scripts = unzip.get_maps();
            java.util.Enumeration e_maps = scripts.keys();
            while (e_maps.hasMoreElements())
            {
                string a_map = (string)e_maps.nextElement();
                string map_hashname = a_map;
                if (com.ms.vjsharp.lang.StringImpl.equals(a_map, "__PrimaryMap__.mcm"))
                {
                    JSLog.log.println(new StringBuffer().append("Inserting package name ").append(unzip.getPackageName()).append(" as primary map").ToString());
                    map_hashname = unzip.getPackageName();
                    JS.thispackname = map_hashname;
                    if (JS.map_name != null && com.ms.vjsharp.lang.StringImpl.equals(JS.map_name, "__PrimaryMap__.mcm"))
                    {
                        JS.map_name = map_hashname;
                    }
                    JSLog.log.println(new StringBuffer().append("map_name is ").append(JS.map_name).ToString());
                }
                JS.map_hash.put(map_hashname, scripts.@get(a_map));
            }
            // The cast requires jscl to implement IMapArchiveLoader; otherwise it throws
            // InvalidCastException.
            if (JS.jscl != null)
            {
                ((IMapArchiveLoader)JS.jscl).addArchive(unzip);
            }
            // Attachments are copied from a clone of the archive's table into file_hash, replacing
            // entries with equal names.
            JS.copyHash(JS.file_hash, (java.util.Hashtable)unzip.get_files().MemberwiseClone());
            // Saved because each dependency load leaves thispackname set to that dependency's
            // package; restoring it makes the return value this archive's package name, or the
            // earlier value if the archive had no primary map.
            string prevpackname = JS.thispackname;
            JSLog.log.println(new StringBuffer().append("add_map_file(").append(mname).append("): thispackname = ").append(JS.thispackname).ToString());

            // Each dependency loads recursively as name.mzp: with mappath set, mappath/name.mzp is
            // tried first and the bare name.mzp only if that is not found; without mappath, just
            // the bare name. E.g. mappath /maps and dependency core try /maps/core.mzp, then
            // core.mzp.
            java.util.Enumeration e_depends = unzip.get_depends();
            while (e_depends.hasMoreElements())
            {
                string a_dep = (string)e_depends.nextElement();
                JSLog.log.println(new StringBuffer().append("Map depends on: ").append(a_dep).ToString());
                if (JS.mappath != null)
                {
                    try
                    {
                        JS.add_map_file(new StringBuffer().append(JS.mappath).append("/").append(a_dep).append(".mzp").ToString());
                    }
                    catch (java.io.FileNotFoundException e)
                    {
                        JS.add_map_file(new StringBuffer().append(a_dep).append(".mzp").ToString());
                    }
                }
                else
                {
                    JS.add_map_file(new StringBuffer().append(a_dep).append(".mzp").ToString());
                }
            }
            unzip.close();
            JSLog.log.println(new StringBuffer().append("add_map_file(").append(mname).append("): thispackname = ").append(JS.thispackname).append(", toppackname = ").append(prevpackname).ToString());
            JS.thispackname = prevpackname;
            return JS.thispackname;
        }

        [JavaThrownExceptions("1;java/lang/Exception;")]
        public static void parseStream(java.io.InputStream @is)
        {
            JSLog.log.println("Initialize JavaScript parser");
            // The parser is built on the first call; later calls reset the same static parser
            // state onto the new stream, so CompilationUnit and jjtree work on the most recent
            // stream.
            if (JS.parser == null)
            {
                JS.parser = new JSParser((CharStream)new ReaderCharStream((java.io.Reader)new com.peltevik.util.UTF8InputStreamReader(@is)));
            }
            else
            {
                JSParser.ReInit((CharStream)new ReaderCharStream((java.io.Reader)new com.peltevik.util.UTF8InputStreamReader(@is)));

            }
            // The class loader is created lazily before the first parse.
            if (JS.jscl == null)
            {
                JSLog.log.println("Initialize JavaScript classloader");
                JS.init();
            }
            JSLog.log.println("Parse JavaScript");
            try
            {
                JSParser.CompilationUnit();
            }
            catch (ParseException error)
            {
                string map = (string)JS.mapCallStack.peek();
                JS.sendScriptError(map, -1, error.getMessage());
                throw;
            }
            if (JS.is_visit)
            {
                JS.visit_total += ((SimpleNode)JSParser.jjtree.rootNode()).count_subtree();
            }
            if (JS.is_debug)
            {
                JS.println(new StringBuffer().append("visit total: ").append(JS.visit_total).ToString());
                ((SimpleNode)JSParser.jjtree.rootNode()).dump("  ");
            }
            JSLog.log.println("Interpret JavaScript");

            try
            {
                JSParser.jjtree.rootNode().interpret();
            }
            catch (InterpException x)
            {
                string map = (string)JS.mapCallStack.peek();
                JS.sendScriptError(map, x.line_num, x.message);
                recordMapStop();
                throw;
            }
            JSLog.log.println("Completed JavaScript");
            recordMapStop();
        }
        [JavaThrownExceptions("1;java/io/IOException;")]
        public static string VerifyMap(string baselinemap)
        {
            if (JS.run_mcm)
            {
                return baselinemap;
            }
            return JS.add_map_file(baselinemap);
        }
        /// <summary>
        /// Null until file_hash exists.
        /// </summary>
        public static java.util.Enumeration listFileAttachments()
        {
            if (JS.file_hash != null)
            {
                return JS.file_hash.keys();
            }
            return null;
        }
        [JavaFlags(8)]
        public static void printUsage()
        {
            JS.println("JSInterp. (c) Peltevik Communications");
            JS.println("-----------------------------------");
            JS.println("-installpath path to the client install");
            JS.println("-motprefpath path to the motpref file");
            JS.println("-h a brief help message is displayed");
            JS.println("-p: package path. specify packages you would like implicity scoped.");
            JS.println("-S: use the Peltevik SecurityManager");
            JS.println("-defobj define an object for use in the script");
            JS.println("-sa <name> use <name> as sapi start");
            JS.println("-so <name> use <name> as sapi stop");
            JS.println("-safail Sapi start failed to verify");
            JS.println("-sofail Sapi stop failed to verify");
            JS.println("-sapi Use Simple Apis to initialize DE");
            JS.println("-visit prints map completion percentage");
            JS.println("-redirect send to status.out");
            JS.println("-pchealth run as pchealth client");
            JS.println("-mp Map Path");
            JS.println("-d Debug Flag");
            JS.println("-debug Launch Debugger");
            JS.println("Sample Usage: -installpath c:/installdir/ -defobj mapi -sapi -maproot c:/installdir/maps -mp c:/installdir/maps/simplemap.mzp c:/installdir/tmp/");
        }
        [JavaFlags(8)]
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public static void run_sapi_stop(string mesg, bool crash)
        {
            if (JS.sapi_stop_complete)
            {
                return;
            }
            JSLog.log.println(mesg);
            java.io.InputStream @is = null;
            if (JS.sapi_stop_path != null && JS.sapi_stop_failure == null && !crash)
            {
                @is = JS.open_map_file(JS.sapi_stop_path);
                JS.recordMapStart(new StringBuffer().append("sapi_stop : ").append(JS.sapi_stop_path).ToString());
                try
                {
                    JS.parseStream(@is);
                }
                finally
                {
                    @is.close();
                }
            }
            else
            {
                sbyte[] buf;
                if (!crash)
                {
                    buf = com.ms.vjsharp.lang.StringImpl.getBytes(JS.def_sapi_stop);
                }
                else
                {
                    buf = com.ms.vjsharp.lang.StringImpl.getBytes(JS.def_sapi_stop_fail);
                }
                @is = new java.io.ByteArrayInputStream(buf);
                JS.recordMapStart("sapi_stop : builtin");

                JS.parseStream(@is);
            }
            JS.sapi_stop_complete = true;
        }
        [JavaFlags(8)]
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public static void run_sapi_start(string mesg)
        {
            if (JS.sapi_start_complete)
            {
                JSLog.log.println("sapi_start called again : ignoring it");
                java.lang.Exception e = new java.lang.Exception("potential error");
                JSLog.printStackTrace(e);
                return;
            }
            JSLog.log.println(mesg);
            java.io.InputStream @is = null;
            if (JS.sapi_start_path != null && JS.sapi_start_failure == null)
            {
                @is = JS.open_map_file(JS.sapi_start_path);
                JS.recordMapStart(new StringBuffer().append("sapi_start : ").append(JS.sapi_start_path).ToString());
                try
                {
                    JS.parseStream(@is);
                }
                finally
                {
                    @is.close();
                }
            }
            else
            {
                sbyte[] buf = com.ms.vjsharp.lang.StringImpl.getBytes(JS.def_sapi_start);
                @is = new java.io.ByteArrayInputStream(buf);
                JS.recordMapStart("sapi_start : builtin");

                JS.parseStream(@is);
            }
            JS.sapi_start_complete = true;
        }
        [JavaFlags(8)]
        public static void copyHash(java.util.Hashtable main, java.util.Hashtable dup)
        {
            java.util.Enumeration keys = dup.keys();
            string key = null;
            while (keys.hasMoreElements())
            {
                key = (string)keys.nextElement();
                main.put(key, dup.@get(key));
            }
        }
        [JavaFlags(8)]
        public static void listThreads(java.io.PrintWriter @out)
        {
            java.lang.ThreadGroup mainThreadGroup = java.lang.Thread.currentThread().getThreadGroup();
            for (java.lang.ThreadGroup parentThreadGroup = mainThreadGroup.getParent(); parentThreadGroup != null; parentThreadGroup = mainThreadGroup.getParent())
                mainThreadGroup = parentThreadGroup;
            @out.println(new StringBuffer().append("Dumping threads from thread : ").append(java.lang.Thread.currentThread().getName()).ToString());
            JS.printThreads(@out, mainThreadGroup, "");
        }
        [JavaFlags(8)]
        public static void printThreads(java.io.PrintWriter @out, java.lang.ThreadGroup tg, string ident)
        {
            if (tg == null)
            {
                return;
            }
            int len = tg.activeCount();
            int ngroups = tg.activeGroupCount();
            java.lang.Thread[] widgets = new java.lang.Thread[len];
            java.lang.ThreadGroup[] groups = new java.lang.ThreadGroup[ngroups];
            tg.enumerate(widgets, false);
            tg.enumerate(groups, false);
            @out.println(new StringBuffer().append(ident).append("Thread Group: ").append(tg.getName()).ToString());
            for (int i = 0; i < groups.Length; i++)
            {
                if (groups[i] == null)
                {
                    @out.println(new StringBuffer().append("Group ").append(i).append(" is null").ToString());
                }
                else
                {
                    JS.printThreads(@out, groups[i], new StringBuffer().append(ident).append("  ").ToString());
                }
            }
            for (int i = 0; i < widgets.Length; i++)
            {
                if (widgets[i] == null)
                {
                    @out.println(new StringBuffer().append("Thread ").append(i).append(" is null").ToString());
                }
                else
                {
                    @out.println(new StringBuffer().append(ident).append("  Thread: ").append(widgets[i].ToString()).ToString());
                    if (widgets[i] != java.lang.Thread.currentThread())
                    {
                        widgets[i].interrupt();
                    }
                }
            }
        }
        public JS()
        {
        }

        /// <summary>
        /// Calls ObjectImpl.clone on this and discards its result, then returns the shallow copy
        /// from object.MemberwiseClone.
        /// </summary>
        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }

}
