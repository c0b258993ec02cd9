/*
 * Base class for running a map script: it reads run settings from an args file, writes what the
 * run collects into a MetaFrame, and packs the working directory into zip archives. GetMapArgs
 * loads the args file into margs and passes each [Args] line to setValue, which files it into
 * incArgs (incident identifiers), mapArgs (map arguments) or plain string fields. Most writers
 * then go through mf, and several return early or do nothing until EngineStarted is true.
 * initProperties builds three property levels from install-relative paths, and the bind overloads
 * format messages through a catalog that loadCatalogs can replace. ZipAll and ZipEach share
 * archiveStream with addFile: the zip method opens the stream, addFile writes entries into it, and
 * the zip method closes it. Subclasses supply engine start and stop, directory handling and host
 * info, and a child instance shares its parent's state through initialize.
 */
using System;
using System.IO;
using System.Text;
using java.util;
using com.ms.vjsharp.lang;
using com.peltevik.util;
using com.peltevik.JSInterp;
using java.util.zip;
using ZipEntry = java.util.zip.ZipEntry;

namespace com.peltevik.api {
        public abstract partial class MapApi: IEngine, IScriptErrorListener {
            public const string MOTIVEPROPS_KEY = "properties.peltevik.file";
            public const string MOTIVEPROPS_PATH = "[motiveroot]/lib/PeltevikProps.properties";
            public const string GLOBALPROPS_KEY = "properties.global.file";
            public const string GLOBALPROPS_PATH = "[motiveroot]/vendors/[vendor]/content/GlobalProps.properties";
            public const string VENDORPROPS_KEY = "properties.vendor.file";
            public const string VENDORPROPS_PATH = "[motiveroot]/vendors/[vendor]/content/page/VendorProps.properties";
            /// <summary>
            /// These tags are the keys under which setValue stores args-file values in incArgs or
            /// mapArgs. Several differ in case or spelling from the args-file key that feeds them:
            /// "metaframeID" is stored as "MetaFrameId", and "auditFile" as "AuditFile".
            /// </summary>
            public const string MF_ARG_TAG = "MetaFrameId";
            public const string SF_ARG_TAG = "SubFrameId";
            public const string HOSTID_ARG_TAG = "HostId";
            public const string CONSUMID_ARG_TAG = "ConsumableId";
            public const string PAREA_ARG_TAG = "problemArea";
            public const string PDESC_ARG_TAG = "problemDescription";
            public const string MFFILE_ARG_TAG = "MetaFrameFile";
            public const string AUDFILE_ARG_TAG = "AuditFile";
            public const string MFTYPE_ARG_TAG = "MetaframeType";
            public const string SEV_ARG_TAG = "Severity";
            public const string ASSOCMF_ARG_TAG = "AssociatedMetaframe";
            public const string WEBTARGET_ARG_TAG = "webtarget";
            /// <summary>
            /// addFile keeps any tmp file whose name contains this text after archiving it and
            /// deletes every other archived file.
            /// </summary>
            public const string ArgFile = "args";
            /// <summary>
            /// These are read once when the type is initialized, so every instance sees the same
            /// values.
            /// </summary>
            public static readonly String osName = JSProperties.getPropertyStatic("os.name");
            public static readonly String osVersion = JSProperties.getPropertyStatic("os.version");
            public static readonly String osClass = JSProperties.getPropertyStatic("os.arch");
            /// <summary>
            /// mf receives every item, entity, display group and plugin error written by this
            /// class. initialize hands the same object to child instances.
            /// </summary>
            public MetaFrame mf;
            /// <summary>
            /// incArgs holds incident identifiers such as frame ids, host, severity and problem
            /// text. mapArgs holds map-level arguments, including every unrecognised args key in
            /// lowercase.
            /// </summary>
            public ArgSet incArgs;
            public ArgSet mapArgs;
            public String tmpDir;
            public Vector toplevelattr = new Vector();
            public String AppName;
            public String URL;
            public String mapPath;
            public String extLib;
            public String extDll;
            public String currentDir;
            public String outputFile;
            public String web411Urls;
            public String seId;
            public String vendorId;
            public String vendorName;
            public String vendorServer;
            public String arg;
            public String queueId;
            public String assertionResults;
            /// <summary>
            /// Opened lazily by the first AddAuditLogEntry and kept open for later entries.
            /// </summary>
            public TextFile vendorAuditLog = null;
            /// <summary>
            /// showProgress, endUserVendor and bundleXRefs start true. setValue only ever sets them
            /// to false, and only when the args value is "no" in any letter case.
            /// </summary>
            public bool showProgress = true;
            public bool endUserVendor = true;
            /// <summary>
            /// margs is the parsed args file. It is null until GetMapArgs or initialize assigns it,
            /// so SetMapAnswer, the self-service setters, AddAssertionResult, SetProjectData and
            /// GetContactInfo need one of those to run first.
            /// </summary>
            public MapArgs margs = null;
            /// <summary>
            /// motprefs is static and loaded once by GetMotpref, so all instances share it. vprefs
            /// belongs to each instance and is loaded once by GetVendorPref.
            /// </summary>
            public static MapArgs motprefs = null;
            public MapArgs vprefs = null;
            private static MapApi SystemMapApi;
            public IncidentDataApi idata = null;
            public string baselinemap = null;
            public bool bundleXRefs = true;
            /// <summary>
            /// The zip methods open this stream, addFile writes each entry into it, and the zip
            /// method closes it. It must be open before addFile is called.
            /// </summary>
            public ZipOutputStream archiveStream = null;
            public bool EngineStarted = false;
            /// <summary>
            /// Gates sendStatus: while this is false, status messages are dropped.
            /// </summary>
            public static bool statusEnabled = false;
            public MapApi parent = null;
            public static int refCount = 0;
            public XMLEntity HostInfo = null;
            public static bool mrunmode = false;
            public static MessageCatalog mc;
            public Properties MacroProperties = null;
            public NestedProperties PeltevikProps = null;
            public NestedProperties GlobalProps = null;
            public NestedProperties VendorProps = null;
            public ApiLoader apiLoader = null;
            /// <summary>
            /// Starts false and is reported by InRunMapMode.
            /// </summary>
            private bool inRunMap = false;
            /// <summary>
            /// Holds three states: TRUE, FALSE, or null for unknown. SetAssertionResult(String)
            /// produces null for any text other than "true" or "false", and AddAssertionResult
            /// discards results while it is null.
            /// </summary>
            public java.lang.Boolean AssertionResult = new java.lang.Boolean("false");
            public bool debugMode = false;
            /// <summary>
            /// reverseNames returns true when user.language equals one of these values, and
            /// GetContactInfo then puts the last name first.
            /// </summary>
            private static readonly String[] invertNames = {
                                                       "ja"
                                                       };
            /// <summary>
            /// Starts as whatever the shared static mc holds when this instance is created.
            /// loadCatalogs replaces it, and the instance bind overloads read it.
            /// </summary>
            private MessageCatalog mapCatalog = mc;

            /// <summary>
            /// These engine hooks are platform specific, and concrete subclasses supply them.
            /// </summary>
            public abstract int StartEngine(bool test);

            public abstract void StopEngine();

            public abstract int GetMaxPath();

            public abstract String GetCurrentDir();

            public abstract void SetCurrentDir(String dir);

            public abstract void GetHostInfo();

            public static MapApi getSystemMapApi() {
                return SystemMapApi;
            }

            public static MessageCatalog getMessageCatalog() {
                return mc;
            }

            public static String GetPeltevikInstallPath()  {
                return java.lang.System.getProperty("peltevik.installpath");
            }

            /// <summary>
            /// Builds three property levels in order: Peltevik, then global, then vendor. Each
            /// file-backed level is constructed with the level before it as its second argument, so
            /// the order of the three blocks matters. A missing file is logged and never thrown.
            /// </summary>
            public virtual void initProperties(String vendor, String webtarget)  {
                var peltevikRoot = GetPeltevikInstallPath();
                ApiLog.log.println("initProperties() : peltevikRoot = " + peltevikRoot);
                MacroProperties = new Properties();
                // The path templates are expanded through this macro table. For example,
                // GLOBALPROPS_PATH with vendor "v1" becomes
                // "<install>/vendors/v1/content/GlobalProps.properties".
                MacroProperties.put("[motiveroot]", peltevikRoot);
                MacroProperties.put("[vendor]", vendor);
                MacroProperties.put("[webtarget]", webtarget);
                var vendorPrefs = new VendorPrefs(vendorId);
                var path = PeltevikPrefs.getProperty(MOTIVEPROPS_KEY, MOTIVEPROPS_PATH);
                path = StringUtils.replace(path, MacroProperties);
                // Templates are written with '/' and converted to the platform separator before
                // the existence check.
                path = StringImpl.replace(path, '/', (char)java.io.File.separatorChar);
                var file = new java.io.File(path);
                if (file.exists())
                    PeltevikProps = new NestedProperties(file, null);
                else {
                    PeltevikProps = new NestedProperties(null);
                    ApiLog.log.println("No file " + path + " for peltevik properties");
                }
                // The global and vendor paths come from VendorPrefs, while the Peltevik path above
                // came from PeltevikPrefs.
                path = VendorPrefs.getProperty(GLOBALPROPS_KEY, GLOBALPROPS_PATH);
                path = StringUtils.replace(path, MacroProperties);
                path = StringImpl.replace(path, '/', (char)java.io.File.separatorChar);
                file = new java.io.File(path);
                if (file.exists())
                    GlobalProps = new NestedProperties(file, PeltevikProps);
                else {
                    GlobalProps = new NestedProperties(null);
                    ApiLog.log.println("No file " + path + " for global properties");
                }
                path = VendorPrefs.getProperty(VENDORPROPS_KEY, VENDORPROPS_PATH);
                path = StringUtils.replace(path, MacroProperties);
                path = StringImpl.replace(path, '/', (char)java.io.File.separatorChar);
                file = new java.io.File(path);
                if (file.exists())
                    VendorProps = new NestedProperties(new java.io.File(path), GlobalProps);
                else {
                    VendorProps = new NestedProperties(null);
                    ApiLog.log.println("No file " + path + " for vendor properties");
                }
            }

            /// <summary>
            /// Queries VendorProps only, so initProperties must have run first, or VendorProps is
            /// still null.
            /// </summary>
            public virtual String GetProperty(String key, String dflt)  {
                return VendorProps.getProperty(key, dflt);
            }

            public virtual void ListProperties()  {
                VendorProps.list(java.lang.System.@out);
            }

            /// <summary>
            /// Resets the state fields and creates empty argument sets. mf, tmpDir and margs stay
            /// null until initialize or the caller sets them.
            /// </summary>
            public MapApi() {
                tmpDir = null; AppName = null; mapPath = null; URL = null; web411Urls = null;
                currentDir = null; EngineStarted = false; parent = null; outputFile = null; archiveStream = null;
                bundleXRefs = true; seId = null; queueId = null; margs = null; idata = null;
                mapArgs = new ArgSet(); incArgs = new ArgSet();
            }

            /// <summary>
            /// If JS reports a sapi stop failure, records it as an interesting entity inside its
            /// own display group. It then writes the plugin errors to tmpDir/jserror.xml and calls
            /// EndMap.
            /// </summary>
            public virtual void EndMapFailed()  {
                if (JS.sapi_stop_failure != null)  {
                    BeginDisplayGroup("Sapi_stop");
                    mf.StartInterestingEntity("Sapi_Stop_Failed", "Sapi Stop failed");
                    mf.AddItem("Reason", JS.sapi_stop_failure);
                    mf.AddItem("sapi_stop_file", JS.sapi_stop_path);
                    mf.EndEntity();
                    EndDisplayGroup();
                }
                try {
                    var fw = new java.io.FileWriter(tmpDir + "/jserror.xml");
                    var pw = new java.io.PrintWriter(fw);
                    mf.printPluginErrors(pw);
                    fw.close();
                }
                catch (java.io.IOException) {}
                EndMap();
            }

            /// <summary>
            /// Copies tmpDir/filename into archiveStream under the entry name
            /// "&lt;MetaFrameId&gt;/&lt;SubFrameId&gt;/&lt;filename&gt;", for example
            /// "M1/S2/out.xml" for ids M1 and S2. A file that does not exist is skipped silently.
            /// </summary>
            public virtual void addFile(String filename) {
                var filep = new java.io.File(tmpDir + "/" + filename);
                ApiLog.log.println("addFile: " + filep.getPath());
                if (! filep.exists()) return;
                var name = incArgs.get(MF_ARG_TAG) + "/" + incArgs.get(SF_ARG_TAG) + "/" + filename;
                // The entry name goes through a bytes-to-UTF8 string conversion before it becomes
                // the zip entry name.
                var entry = new ZipEntry(StringImpl.createString(StringImpl.getBytes(name), "UTF8"));
                var buffer = new sbyte[4096];
                int bytes_read;
                var from = new java.io.FileInputStream(filep);
                archiveStream.putNextEntry(entry);
                ApiLog.log.println("adding file " + entry.getName());
                // Copies in 4096-byte chunks until read returns -1 at end of file.
                while (((bytes_read = from.read(buffer)) != - 1)) {
                    archiveStream.write(buffer, 0, bytes_read);
                }
                from.close();
                // The source is deleted after copying unless its name contains "args", so the args
                // file survives.
                if (StringImpl.indexOf(filename, ArgFile) == - 1) filep.delete();
            }

            /// <summary>
            /// Packs tmpDir into one archive named after the last segment of outputFile plus
            /// ".zip". The output file is added first, then every other child of tmpDir except the
            /// exclusions tested below.
            /// </summary>
            public virtual void ZipAll()  {
                SetCurrentDir(tmpDir);
                var dir = new java.io.File(tmpDir);
                // The directory is listed before the archive is created, so the archive never
                // appears among its own children.
                var children = dir.list();
                // An empty directory produces no archive at all.
                if (children.Length == 0) return;
                // Backslashes are normalised before the last segment is taken. For example,
                // "C:\out\run1.xml" becomes "C:/out/run1.xml", then ofile "run1.xml" and archive
                // "run1.xml.zip".
                outputFile = StringImpl.replace(outputFile, '\\', '/');
                var index = StringImpl.lastIndexOf(outputFile, '/');
                var ofile = StringImpl.substring(outputFile, index + 1);
                var outputZipFile = ofile + ".zip";
                try {
                    archiveStream = new ZipOutputStream(new java.io.FileOutputStream(outputZipFile));
                    addFile(ofile);
                    for (var i = 0; i < children.Length; i ++) {
                        // Skips ofile, since it was already added. It also skips any child whose
                        // name occurs inside the AuditFile argument, which matches a full audit
                        // path ending in that name, and any name containing "sh.out".
                        if (StringImpl.equalsIgnoreCase(ofile, children[i]) || StringImpl.indexOf(mapArgs.get(AUDFILE_ARG_TAG), children[i]) != - 1 || StringImpl.indexOf(children[i], "sh.out") != - 1)
                            continue;
                        // A failure on one child is logged and the loop goes on. A failure
                        // creating the archive, adding ofile or closing the stream ends the method
                        // with the "close:" log line.
                        try {
                            addFile(children[i]);
                        }
                        catch (java.io.IOException e) {
                            ApiLog.log.println("Error adding " + children[i] + " : " + e.ToString());
                        }
                    }
                    archiveStream.close();
                }
                catch (java.io.IOException e) {
                    ApiLog.log.println("close: " + e.ToString());
                }
            }

            public virtual void ZipEach()  {
                // For example, tmpDir "/t/a/b" with ids M1 and S2 gives "/t/a/b/../../M1/S2",
                // which is "/t/M1/S2".
                var dirname = tmpDir + java.io.File.separator + ".." + java.io.File.separator + ".." + java.io.File.separator + incArgs.get(MF_ARG_TAG) + java.io.File.separator + incArgs.get(SF_ARG_TAG);
                var dir = new java.io.File(dirname);
                var files = dir.list();
                // A null listing covers a directory that does not exist.
                if ((files == null) || (files.Length == 0))
                    return;
                try {
                    var auditname = mapArgs.get(AUDFILE_ARG_TAG);
                    for (var i = 0; i < files.Length; i ++) {
                        // Unlike ZipAll, this checks for a missing audit argument before the
                        // substring test.
                        if (auditname != null && StringImpl.indexOf(auditname, files[i]) != - 1)
                            continue;
                        if (StringImpl.indexOf(files[i], "sh.out") != - 1)
                            continue;
                        // archiveStream is reassigned and closed once per file, and an IOException
                        // stops the remaining files.
                        archiveStream = new ZipOutputStream(new java.io.FileOutputStream(dirname + "/" + files[i] + ".zip"));
                        addFile(files[i]);
                        archiveStream.close();
                    }
                }
                catch (java.io.IOException e) {
                    ApiLog.log.println("close: " + e.ToString());
                }
            }

            /// <summary>
            /// The platform checks all return false here, and a subclass overrides the ones that
            /// match its platform.
            /// </summary>
            public virtual bool IsWindows95()  {
                return false;
            }

            public virtual bool IsWindows98()  {
                return false;
            }

            public virtual bool IsWindowsMillennium()  {
                return false;
            }

            public virtual bool IsWindows()  {
                return false;
            }

            public virtual bool IsWindowsNT()  {
                return false;
            }

            public virtual bool IsWindows2000()  {
                return false;
            }

            public virtual bool IsSolaris()  {
                return false;
            }

            public virtual bool IsUnix()  {
                return false;
            }

            /// <summary>
            /// Writes the run's header items into mf, and does nothing before the engine has
            /// started. Optional values are added only when present, while MapName and MapUUID are
            /// always written, MapUUID as an empty string when JS has none.
            /// </summary>
            public virtual void GetMapInfo()  {
                if (! EngineStarted)
                    return;
                mf.AddItem("xmlVersion", "1.0");
                if (incArgs.get(MF_ARG_TAG) != null)
                    mf.AddItem("metaframeID", incArgs.get(MF_ARG_TAG));
                if (mapArgs.get(MFTYPE_ARG_TAG) != null)
                    mf.AddItem("metaframeType", mapArgs.get(MFTYPE_ARG_TAG));
                if (incArgs.get(SF_ARG_TAG) != null)
                    mf.AddItem("subFrameID", incArgs.get(SF_ARG_TAG));
                if (incArgs.get(ASSOCMF_ARG_TAG) != null)
                    mf.AddItem("associatedMetaframe", incArgs.get(ASSOCMF_ARG_TAG));
                if (incArgs.get(PAREA_ARG_TAG) != null)
                    mf.AddItem("ProblemArea", incArgs.get(PAREA_ARG_TAG));
                if (incArgs.get(PDESC_ARG_TAG) != null)
                    mf.AddItem("ProblemDescription", incArgs.get(PDESC_ARG_TAG));
                if (AppName != null)
                    mf.AddItem("product", AppName);
                mf.AddItem("MapName", JS.getMapName());
                if (incArgs.get(SEV_ARG_TAG) != null)
                    mf.AddItem("severity", incArgs.get(SEV_ARG_TAG));
                if (incArgs.get(CONSUMID_ARG_TAG) != null)
                    mf.AddItem("consumableId", incArgs.get(CONSUMID_ARG_TAG));
                if (mapPath != null)
                    mf.AddItem("mapID", mapPath);
                if (seId != null)
                    mf.AddItem("seID", seId);
                // collectionDate uses the JVM default locale's long format, so its text changes
                // with locale.
                var date = longNowString();
                if (date != null)
                    mf.AddItem("collectionDate", date);
                var uuid = JS.getMapUUID();
                if (uuid != null)
                    mf.AddItem("MapUUID", uuid);
                else
                    mf.AddItem("MapUUID", "");
            }

            /// <summary>
            /// Sets this instance up as a child. The parent's objects are assigned by reference, so
            /// the child writes into the same MetaFrame and shares the parent's incArgs, mapArgs,
            /// margs and idata. Fields not listed, such as vendorId, outputFile, AssertionResult
            /// and the property levels, keep this instance's own values.
            /// </summary>
            public virtual void initialize(MapApi _parent)  {
                parent = _parent;
                mf = parent.mf;
                tmpDir = parent.tmpDir;
                incArgs = parent.incArgs;
                mapArgs = parent.mapArgs;
                AppName = parent.AppName;
                URL = parent.URL;
                currentDir = parent.currentDir;
                mapPath = parent.mapPath;
                EngineStarted = parent.EngineStarted;
                web411Urls = parent.web411Urls;
                seId = parent.seId;
                queueId = parent.queueId;
                margs = parent.margs;
                idata = parent.idata;
                endUserVendor = parent.endUserVendor;
            }

            /// <summary>
            /// Parses one "key=value" args line, splitting at the first '=' so the value may itself
            /// contain '='. Keys match without regard to case, and a line without '=' is ignored.
            /// For example, "metaFrameId=M1" stores M1 in incArgs under "MetaFrameId", and a
            /// repeated key overwrites the earlier value.
            /// </summary>
            public virtual void setValue(String entry) {
                var pos = StringImpl.indexOf(entry, '=');
                if (pos == - 1)
                    return;
                var key = StringImpl.substring(entry, 0, pos);
                var value_Renamed = StringImpl.substring(entry, pos + 1);
                ApiLog.log.println("args entry : " + key + " = " + value_Renamed);
                if (StringImpl.equalsIgnoreCase(key, "metaframeID"))
                    incArgs.put(MF_ARG_TAG, StringImpl.createString(value_Renamed));
                else if (StringImpl.equalsIgnoreCase(key, "subframeID"))
                    incArgs.put(SF_ARG_TAG, StringImpl.createString(value_Renamed));
                else if (StringImpl.equalsIgnoreCase(key, "associatedMetaframe"))
                    incArgs.put(ASSOCMF_ARG_TAG, StringImpl.createString(value_Renamed));
                else if (StringImpl.equalsIgnoreCase(key, "appName"))
                    AppName = StringImpl.createString(value_Renamed);
                else if (StringImpl.equalsIgnoreCase(key, "tsturl"))
                    URL = StringImpl.createString(value_Renamed);
                else if (StringImpl.equalsIgnoreCase(key, "hostID"))
                    incArgs.put(HOSTID_ARG_TAG, StringImpl.createString(value_Renamed));
                else if (StringImpl.equalsIgnoreCase(key, "severity"))
                    incArgs.put(SEV_ARG_TAG, StringImpl.createString(value_Renamed));
                else if (StringImpl.equalsIgnoreCase(key, "consumableId"))
                    incArgs.put(CONSUMID_ARG_TAG, StringImpl.createString(value_Renamed));
                else if (StringImpl.equalsIgnoreCase(key, PAREA_ARG_TAG))
                    incArgs.put(PAREA_ARG_TAG, StringImpl.createString(value_Renamed));
                else if (StringImpl.equalsIgnoreCase(key, PDESC_ARG_TAG)) {
                    var cvalue = StringImpl.createString(value_Renamed);
                    incArgs.put(PDESC_ARG_TAG, StringImpl.replace(cvalue, '\u0007', '\n'));
                }
                else if (StringImpl.equalsIgnoreCase(key, "metaframeType"))
                    mapArgs.put(MFTYPE_ARG_TAG, StringImpl.createString(value_Renamed));
                else if (StringImpl.equalsIgnoreCase(key, "outputFile"))
                    outputFile = StringImpl.createString(value_Renamed);
                else if (StringImpl.equalsIgnoreCase(key, "seID"))
                    seId = StringImpl.createString(value_Renamed);
                else if (StringImpl.equalsIgnoreCase(key, "auditFile"))
                    mapArgs.put(AUDFILE_ARG_TAG, StringImpl.createString(value_Renamed));
                else if (StringImpl.equalsIgnoreCase(key, "showProgress"))  {
                    // Only "no" clears the flag. Any other value, including "false", leaves it
                    // true.
                    if (StringImpl.equalsIgnoreCase(value_Renamed, "no"))
                        showProgress = false;
                }
                else if (StringImpl.equalsIgnoreCase(key, "endUserVendor"))  {
                    if (StringImpl.equalsIgnoreCase(value_Renamed, "no"))
                        endUserVendor = false;
                }
                else if (StringImpl.equalsIgnoreCase(key, WEBTARGET_ARG_TAG))
                    mapArgs.put(WEBTARGET_ARG_TAG, StringImpl.createString(value_Renamed));
                else if (StringImpl.equalsIgnoreCase(key, "vendorId"))
                    vendorId = StringImpl.createString(value_Renamed);
                else if (StringImpl.equalsIgnoreCase(key, "extlib"))
                    extLib = StringImpl.createString(value_Renamed);
                else if (StringImpl.equalsIgnoreCase(key, "extdll"))
                    extDll = StringImpl.createString(value_Renamed);
                else if (StringImpl.equalsIgnoreCase(key, "vendorName"))
                    vendorName = StringImpl.createString(value_Renamed);
                else if (StringImpl.equalsIgnoreCase(key, "vendorServer"))
                    vendorServer = StringImpl.createString(value_Renamed);
                else if (StringImpl.equalsIgnoreCase(key, "bundleXRefs")) {
                    if (StringImpl.equalsIgnoreCase(value_Renamed, "no"))
                        bundleXRefs = false;
                }
                else if (StringImpl.equalsIgnoreCase(key, "linksFile"))
                    web411Urls = StringImpl.createString(value_Renamed);
                else if (StringImpl.equalsIgnoreCase(key, "mapPath"))
                    mapPath = StringImpl.createString(value_Renamed);
                else if (StringImpl.equalsIgnoreCase(key, "baselinemap"))
                    baselinemap = StringImpl.createString(value_Renamed);
                else
                    mapArgs.put(StringImpl.toLowerCase(key), value_Renamed);
            }

            /// <summary>
            /// Loads directory/filename into margs, feeds each [Args] entry to setValue in file
            /// order, and returns 1. It returns 0 if the file cannot be loaded or has no Args
            /// section. If any of eight required values is still missing afterwards, it terminates
            /// the process with exit code 1.
            /// </summary>
            public virtual int GetMapArgs(String directory, String filename) {
                margs = new MapArgs();
                if (! margs.load(directory + "/" + filename))  {
                    java.lang.System.@out.println("FATAL ERROR:  Cannot open args file : " + directory + "/" + filename);
                    return 0;
                }
                var argsSection = margs.get_section("Args");
                if (argsSection == null)
                    return 0;
                ApiLog.log.println("Map input [Args]");
                String entry;
                var i = 0;
                // Entries are read by index until get_entry returns null.
                while ((entry = argsSection.get_entry(i)) != null)  {
                    setValue(entry);
                    i ++;
                }
                if (incArgs.get(MF_ARG_TAG) == null || incArgs.get(SF_ARG_TAG) == null || mapPath == null || vendorId == null || incArgs.get(HOSTID_ARG_TAG) == null || mapArgs.get(AUDFILE_ARG_TAG) == null || mapArgs.get(WEBTARGET_ARG_TAG) == null || outputFile == null) {
                    String mesg = null;
                    ApiLog.log.println("FATAL ERROR: invalid args file : " + directory + "/" + filename + ". EXITING");
                    // Each check overwrites mesg, so only the last missing field in this order is
                    // printed. For example, with both MetaFrameId and outputFile missing, only
                    // "outputFile" is reported.
                    if (incArgs.get(MF_ARG_TAG) == null)
                        mesg = MF_ARG_TAG;
                    if (incArgs.get(SF_ARG_TAG) == null)
                        mesg = SF_ARG_TAG;
                    if (mapPath == null)
                        mesg = "mapPath";
                    if (vendorId == null)
                        mesg = "vendorId";
                    if (mapArgs.get(WEBTARGET_ARG_TAG) == null)
                        mesg = WEBTARGET_ARG_TAG;
                    if (incArgs.get(HOSTID_ARG_TAG) == null)
                        mesg = HOSTID_ARG_TAG;
                    if (mapArgs.get(AUDFILE_ARG_TAG) == null)
                        mesg = AUDFILE_ARG_TAG;
                    if (outputFile == null)
                        mesg = "outputFile";
                    if (mesg != null)
                        java.lang.System.@out.println("Field " + mesg + " is missing from the args file");
                    java.lang.System.exit(1);
                }
                // Stores the output file name in mapArgs under "MetaFrameFile" once validation has
                // passed.
                mapArgs.put(MFFILE_ARG_TAG, outputFile);
                return 1;
            }

            /// <summary>
            /// URL-decodes as UTF-8 before running, so "a%3D1+b" is run as "a=1 b".
            /// </summary>
            public virtual bool evalEncoded(String jscommand)  {
                return eval(URLDecoder.decode(jscommand, "UTF8"));
            }

            /// <summary>
            /// Runs the script with this instance as its context, then returns true only if
            /// AssertionResult is TRUE afterwards. The value is not reset first, so a TRUE from an
            /// earlier run that the script leaves unchanged still yields true.
            /// </summary>
            public virtual bool eval(String jscommand)  {
                JS.eval(jscommand, this);
                if (AssertionResult != null && AssertionResult.booleanValue())
                    return true;
                return false;
            }

            public virtual bool InRunMapMode()  {
                return inRunMap;
            }

            /// <summary>
            /// A map counts as self-service when incident data exists and has an "isSSMap" map
            /// argument with any value.
            /// </summary>
            public virtual bool IsSelfServiceMap()  {
                if (idata == null)
                    return false;
                if (idata.GetMapArg("isSSMap") != null)
                    return true;
                return false;
            }

            public virtual void SetAssertionResult(bool result) {
                if (result)
                    AssertionResult = java.lang.Boolean.TRUE;
                else
                    AssertionResult = java.lang.Boolean.FALSE;
            }

            /// <summary>
            /// The comparison ignores letter case, so "TRUE" and "False" count. Any other text, or
            /// null, makes the result unknown (null).
            /// </summary>
            public virtual void SetAssertionResult(String result) {
                ApiLog.log.println("Assertion result = " + result);
                if (result != null && StringImpl.equalsIgnoreCase(result, "true"))
                    AssertionResult = java.lang.Boolean.TRUE;
                else if (result != null && StringImpl.equalsIgnoreCase(result, "false"))
                    AssertionResult = java.lang.Boolean.FALSE;
                else
                    AssertionResult = null;
            }

            public virtual String DeclareMapAnswer(String name, String description)  {
                return name;
            }

            /// <summary>
            /// Null is ignored. Otherwise the value is stored in margs as IncidentData/mapAnswer.
            /// </summary>
            public virtual void SetMapAnswer(String val) {
                if (val == null)
                    return ;
                margs.set_val("IncidentData", "mapAnswer", val);
            }

            /// <summary>
            /// Tries the exact name, then its lowercase form (where setValue puts unknown keys),
            /// then the default. For example, "MaxCount" set by the args line "maxcount=5" is found
            /// at the second step.
            /// </summary>
            public virtual String GetMapParam(String name, String defaultValue, String description)  {
                if (name == null)
                    return null;
                var param = mapArgs.get(name);
                if (param != null)
                    return param;
                param = mapArgs.get(StringImpl.toLowerCase(name));
                if (param != null)
                    return param;
                return defaultValue;
            }

            /// <summary>
            /// Prints a control character, then "100: &lt;mesg&gt;" on standard output. Nothing is
            /// written unless statusEnabled is set.
            /// </summary>
            public static void sendStatus(String mesg)  {
                if (statusEnabled)  {
                    java.lang.System.@out.print('\u001E');
                    java.lang.System.@out.println("100: " + mesg);
                }
            }

            /// <summary>
            /// apiLoader starts null, so it must be assigned before this is called.
            /// </summary>
            public virtual Object GetApi(String name)  {
                return apiLoader.locateApi(name);
            }

            /// <summary>
            /// Returns -1 and leaves mf untouched before the engine starts, and 0 otherwise. Each
            /// call should be paired with EndDisplayGroup.
            /// </summary>
            public virtual int BeginDisplayGroup(String Name)  {
                if (! EngineStarted)
                    return - 1;
                mf.StartDisplayGroup(Name);
                return 0;
            }

            public virtual int EndDisplayGroup()  {
                if (! EngineStarted)
                    return - 1;
                mf.EndDisplayGroup();
                return 0;
            }

            public virtual String GetMetaFrameId()  {
                return incArgs.get(MF_ARG_TAG);
            }

            public virtual String GetSubFrameId()  {
                return incArgs.get(SF_ARG_TAG);
            }

            public virtual String GetAppName()  {
                if (AppName == null)
                    return "";
                return AppName;
            }

            /// <summary>
            /// Returns the same problemArea value as GetProblemArea.
            /// </summary>
            public virtual String GetProblemSummary()  {
                return incArgs.get(PAREA_ARG_TAG);
            }

            public virtual String GetProblemArea()  {
                return incArgs.get(PAREA_ARG_TAG);
            }

            public virtual String GetProblemDescription()  {
                return incArgs.get(PDESC_ARG_TAG);
            }

            public virtual String GetWeb411Urls()  {
                return web411Urls;
            }

            public virtual String GetHostId()  {
                return incArgs.get(HOSTID_ARG_TAG);
            }

            public virtual String GetVendorServer()  {
                return vendorServer;
            }

            public virtual String GetVendorId()  {
                return vendorId;
            }

            public virtual String GetVendorName()  {
                return vendorName;
            }

            public virtual bool IsEndUserVendor()  {
                return endUserVendor;
            }

            public virtual String GetMapName()  {
                return mapPath;
            }

            /// <summary>
            /// locale is written as "language_region", for example "en_US", or as the language
            /// alone when user.region is unset. A missing language or time zone is written as
            /// "unknown".
            /// </summary>
            public virtual void SetLocaleData()  {
                var language = java.lang.System.getProperty("user.language");
                var country = java.lang.System.getProperty("user.region");
                if (language == null)
                    language = "unknown";
                if (country == null)
                    mf.AddItem("locale", language);
                else
                    mf.AddItem("locale", language + "_" + country);
                var timeZone = java.lang.System.getProperty("user.timezone");
                if (timeZone == null)
                    timeZone = "unknown";
                mf.AddItem("timezone", timeZone);
            }

            /// <summary>
            /// Reads GlobalSettings.RoutingArgs from the vendor preferences and tokenizes it on ",
            /// ". Each named argument found in mapArgs is copied into mf under that name. Names
            /// must match the case stored in mapArgs, which is lowercase for keys setValue did not
            /// recognise.
            /// </summary>
            public virtual void SetRoutingData()  {
                var vendorPrefs = new VendorPrefs(vendorId);
                var routingArgs = VendorPrefs.getProperty("GlobalSettings.RoutingArgs", null);
                ApiLog.log.println("Routing Args = " + routingArgs);
                if (routingArgs == null)
                    return ;
                var args = StringUtils.tokenize(routingArgs, ", ");
                if (args == null)
                    return;
                for (var i = 0; i < args.Length; i ++)  {
                    var val = mapArgs.get(args[i]);
                    if (val != null)
                        mf.AddItem(args[i], val);
                }
            }

            /// <summary>
            /// For each section named in GlobalSettings.ProjectData, the section's key=value
            /// entries in margs become items in a display group named after the section. Sections
            /// that are absent or have no usable entries add no group.
            /// </summary>
            public virtual void SetProjectData()  {
                var vendorPrefs = new VendorPrefs(vendorId);
                var projData = VendorPrefs.getProperty("GlobalSettings.ProjectData", null);
                if (projData == null)
                    return ;
                ApiLog.log.println("Project Data = " + projData);
                var sections = StringUtils.tokenize(projData, ", ");
                if (sections == null)
                    return;
                for (var i = 0; i < sections.Length; i ++)  {
                    var keys = new Vector();
                    var vals = new Vector();
                    var section = margs.get_section(sections[i]);
                    if (section == null)
                        continue;
                    var entries = section.get_entries();
                    while (entries.hasMoreElements())  {
                        var argStr = (String)entries.nextElement();
                        if (argStr == null)
                            continue;
                        var index = StringImpl.indexOf(argStr, "=");
                        // index > 0 rejects an empty key such as "=x", and index < length-1
                        // rejects an empty value such as "x=".
                        if (index > 0 && index < StringImpl.length(argStr) - 1)  {
                            var attrKey = StringImpl.substring(argStr, 0, index);
                            var attrVal = StringImpl.substring(argStr, index + 1);
                            keys.addElement(attrKey);
                            vals.addElement(attrVal);
                        }
                    }
                    if (keys.size() > 0)  {
                        BeginDisplayGroup(sections[i]);
                        for (var j = 0; j < keys.size(); j ++)
                            mf.AddItem((String)keys.elementAt(j), (String)vals.elementAt(j));
                        EndDisplayGroup();
                    }
                }
            }

            /// <summary>
            /// Turns margs [ContactInfo] into one "contact" entity. Every key=value entry becomes
            /// an attribute, and contactName is built from firstName and lastName, last name first
            /// when reverseNames is true. A missing part stays empty, so a first name "A" alone
            /// gives "A ".
            /// </summary>
            public virtual void GetContactInfo()  {
                var conSec = margs.get_section("ContactInfo");
                if (conSec == null)
                    return ;
                var entries = conSec.get_entries();
                var firstName = "";
                var lastName = "";
                var xml = new XMLEntity("contact");
                while (entries.hasMoreElements())  {
                    var argStr = (String)entries.nextElement();
                    // Unlike SetProjectData, this keeps entries with an empty key or value,
                    // skipping only lines without '='.
                    var pos = StringImpl.indexOf(argStr, "=");
                    if (pos < 0)
                        continue;
                    var key = StringImpl.substring(argStr, 0, pos);
                    var val = StringImpl.substring(argStr, pos + 1);
                    xml.AddAttribute(key, val);
                    if (StringImpl.equalsIgnoreCase(key, "firstName"))
                        firstName = val;
                    if (StringImpl.equalsIgnoreCase(key, "lastName"))
                        lastName = val;
                }
                if (reverseNames())
                    xml.AddAttribute("contactName", lastName + " " + firstName);
                else
                    xml.AddAttribute("contactName", firstName + " " + lastName);
                xml.log(mf);
            }

            public virtual String GetOperatingSystemName()  {
                return osName;
            }

            /// <summary>
            /// Each self-service setter writes an entity into mf, a line to the audit log and a
            /// value into margs [Args]. A null argument returns false and writes nothing.
            /// </summary>
            public virtual bool SetSelfServiceSearchString(String val) {
                if (val == null)
                    return false;
                mf.StartEntity("SelfServiceSearchString");
                mf.AddItem("string", val);
                mf.EndEntity();
                AuditLog.write(mc.bind("selfServiceSearchString", "Self Service Search String {0}", val));
                margs.set_val("Args", "SelfServiceSearch", val);
                return true;
            }

            public virtual bool SetSelfServiceCatagory(String val)  {
                return SetSelfServiceCategory(val);
            }

            /// <summary>
            /// Writes both spellings of the entity name and of the margs key, so readers of either
            /// spelling see the value. SetSelfServiceCatagory forwards here.
            /// </summary>
            public virtual bool SetSelfServiceCategory(String val) {
                if (val == null)
                    return false;
                mf.StartEntity("SelfServiceCatagory");
                mf.AddItem("string", val);
                mf.EndEntity();
                mf.StartEntity("SelfServiceCategory");
                mf.AddItem("string", val);
                mf.EndEntity();
                AuditLog.write(mc.bind("selfServiceCategory", "Self Service Catagory = {0}", val));
                margs.set_val("Args", "SelfServiceCatagory", val);
                margs.set_val("Args", "SelfServiceCategory", val);
                return true;
            }

            public virtual bool SetSelfServiceUrl(String Description, String url) {
                if (Description == null)
                    return false;
                if (url == null)
                    return false;
                mf.StartEntity("SelfServiceUrl");
                mf.AddItem("description", Description);
                mf.AddItem("url", url);
                mf.EndEntity();
                AuditLog.write(mc.bind("selfServiceURL", "Self Service URL = {0}", url));
                // Stores an HTML anchor built by plain concatenation. For example, ("Help", "u")
                // gives <a href="u">Help</a>.
                margs.set_val("Args", "SelfServiceUrl", "<a href=\"" + url + "\">" + Description + "</a>");
                return true;
            }

            public virtual bool SetSelfServiceAnswer(String val) {
                if (val == null)
                    return false;
                mf.StartEntity("SelfServiceAnswer");
                mf.AddItem("answer", val);
                mf.EndEntity();
                AuditLog.write(mc.bind("selfServiceAnswer", "Self Service Answer = {0}", val));
                margs.set_val("Args", "SelfServiceAnswer", val);
                return true;
            }

            /// <summary>
            /// Appends res to a space-separated list and rewrites margs [PostData] results each
            /// time, so "pass" then "fail" gives "pass fail". Nothing is added while the assertion
            /// state is unknown or res is null.
            /// </summary>
            public virtual void AddAssertionResult(String res) {
                if (AssertionResult == null)  {
                    ApiLog.log.println("Assertion result was set to unknown.  Discarding.");
                    return;
                }
                if (res == null)  {
                    ApiLog.log.println("Assertion result cannot be null.  Discarding.");
                    return ;
                }
                if (assertionResults == null)
                    assertionResults = res;
                else
                    assertionResults = assertionResults + " " + res;
                margs.set_val("PostData", "results", assertionResults);
            }

            public virtual void SetQueueID(String id)  {
                queueId = StringImpl.createString(id);
            }

            public virtual void AddTopLevelAttribute(String tag, String value)  {
                toplevelattr.addElement(new XMLAttribute(tag, value));
            }

            /// <summary>
            /// Loads &lt;install&gt;/vendors/&lt;vendorId&gt;/vendor.prefs the first time it is
            /// needed. A null or empty vendorId is first replaced by "Peltevik" and saved back into
            /// vendorId.
            /// </summary>
            public virtual String GetVendorPref(String section, String key)  {
                if (section == null || key == null)
                    return null;
                if (vprefs == null)  {
                    vprefs = new MapArgs();
                    if (vendorId == null || StringImpl.length(vendorId) == 0)
                        vendorId = "Peltevik";
                    var path = GetPeltevikInstallPath() + "/vendors/" + vendorId + "/vendor.prefs";
                    if (! vprefs.load(path))  {
                        ApiLog.log.println("ERROR LOADING VENDOR PREF FILE " + path);
                        return null;
                    }
                }
                return vprefs.get_val(section, key);
            }

            /// <summary>
            /// Loads the shared &lt;install&gt;/etc/motprefs once on first use, then serves every
            /// instance from it.
            /// </summary>
            public static String GetMotpref(String section, String key)  {
                if (section == null || key == null)
                    return null;
                if (motprefs == null)  {
                    motprefs = new MapArgs();
                    var path = GetPeltevikInstallPath() + "/etc/motprefs";
                    if (! motprefs.load(path))  {
                        ApiLog.log.println("ERROR LOADING MOTPREF FILE ");
                        return null;
                    }
                }
                return motprefs.get_val(section, key);
            }

            /// <summary>
            /// Closes the shared AuditLog first, then writes to the file named by the AuditFile
            /// argument, opening it through OpenWrite on the first call. A null entry still opens
            /// the file but writes nothing.
            /// </summary>
            public virtual void AddAuditLogEntry(String entry) {
                AuditLog.close();
                if (vendorAuditLog == null)  {
                    vendorAuditLog = new TextFile();
                    vendorAuditLog.OpenWrite(mapArgs.get(AUDFILE_ARG_TAG), true, "UTF8");
                }
                ApiLog.log.println("AddAuditLogEntry " + entry);
                if (entry != null)
                    vendorAuditLog.Writeln(entry);
            }

            /// <summary>
            /// All DebugPrint overloads write to Engine.@out, and the String and Object forms skip
            /// null.
            /// </summary>
            public virtual void DebugPrint(char str) {
                Engine.@out.println(str);
            }

            public virtual void DebugPrint(String str) {
                if (str == null)
                    return ;
                Engine.@out.println(str);
            }

            public virtual void DebugPrint(Object objstr) {
                if (objstr == null)
                    return ;
                Engine.@out.println(objstr);
            }

            public virtual void DebugPrint(int intstr) {
                Engine.@out.println(intstr);
            }

            public virtual void DebugPrint(long longstr) {
                Engine.@out.println(longstr);
            }

            public virtual void DebugPrint(bool boolstr) {
                Engine.@out.println(boolstr);
            }

            public virtual void DebugPrint(double d) {
                Engine.@out.println(d);
            }

            public virtual void DebugPrint(float f) {
                Engine.@out.println(f);
            }

            /// <summary>
            /// Formats the current date and time in the default locale's LONG date and time style.
            /// </summary>
            public virtual String longNowString()  {
                var df = java.text.DateFormat.getDateTimeInstance(java.text.DateFormat.LONG, java.text.DateFormat.LONG);
                var d = new Date();
                return df.format(d);
            }

            public virtual XMLEntity CreateXMLEntity(String name)  {
                return new XMLEntity(name);
            }

            public virtual void LogXMLEntity(XMLEntity e)  {
                if (e == null)
                    return ;
                e.log(mf);
            }

            public virtual void LogXMLEntities(Enumeration e)  {
                if (e == null)
                    return;
                mf.AddEntity(e);
            }

            public virtual void LogMessage(String msg, bool interesting)  {
                if (interesting)
                    mf.StartInterestingEntity("MapMessage", "READ_THIS");
                else
                    mf.StartEntity("MapMessage");
                mf.AddItem("msg", msg);
                mf.EndEntity();
            }

            /// <summary>
            /// Casting to char keeps the low 16 bits in an unchecked context, so 65601 (65536 + 65)
            /// becomes 'A'.
            /// </summary>
            public virtual char ToChar(long l)  {
                return (char)l;
            }

            public virtual void setDebugMode(bool mode)  {
                debugMode = mode;
            }

            public virtual void openAuditLog(String file)  {
                AuditLog.open(file);
            }

            public virtual void closeAuditLog()  {
                AuditLog.close();
            }

            public virtual String GetJvmVersion()  {
                var p = java.lang.System.getProperties();
                var version = (String)p.get("java.version");
                return version;
            }

            public virtual String GetJvmVendor()  {
                var p = java.lang.System.getProperties();
                var vendor = (String)p.get("java.vendor");
                return vendor;
            }

            public virtual long GetJvmTotalMemory()  {
                var runtime = java.lang.Runtime.getRuntime();
                return runtime.totalMemory();
            }

            public virtual long GetJvmFreeMemory()  {
                var runtime = java.lang.Runtime.getRuntime();
                return runtime.freeMemory();
            }

            public static String DecodeUrlEncoded(String s)  {
                return URLDecoder.decode(s, "UTF8");
            }

            /// <summary>
            /// Compares user.language with each invertNames entry exactly, including letter case. A
            /// null language matches nothing.
            /// </summary>
            public virtual bool reverseNames()  {
                var language = java.lang.System.getProperty("user.language");
                for (var i = 0; i < invertNames.Length; i ++)
                    if (StringImpl.equals(language, invertNames[i]))
                        return true;
                return false;
            }

            /// <summary>
            /// Builds
            /// "&lt;install&gt;/vendors/&lt;vendor&gt;/wwwcache/wt/&lt;webtarget&gt;/private/content/"
            /// and appends "/&lt;vendor&gt;MapCatalog.zip", which leaves a doubled slash before the
            /// file name. The current mapCatalog is passed to apiLoader and replaced by its result.
            /// </summary>
            public virtual void loadCatalogs(String vendor, String webtarget)  {
                var pathbuf = new StringBuilder();
                pathbuf.Append(GetPeltevikInstallPath());
                pathbuf.Append("/vendors/");
                pathbuf.Append(vendor);
                pathbuf.Append("/wwwcache/wt/");
                pathbuf.Append(webtarget);
                pathbuf.Append("/private/content/");
                var pathname = pathbuf.ToString();
                var name = pathname + "/" + vendor + "MapCatalog.zip";
                mapCatalog = apiLoader.loadCatalogs(name, mapCatalog);
            }

            /// <summary>
            /// The instance bind overloads read this instance's mapCatalog, not the shared static
            /// mc.
            /// </summary>
            public virtual String bind(String key,String dflt) {
                return mapCatalog.bind(key, dflt);
            }

            public virtual String bind(String key,String dflt,Object a1) {
                return mapCatalog.bind(key, dflt, a1);
            }

            public virtual String bind(String key,String dflt,Object a1,Object a2) {
                return mapCatalog.bind(key, dflt, a1, a2);
            }

            public virtual String bind(String key,String dflt,Object a1,Object a2,Object a3) {
                return mapCatalog.bind(key, dflt, a1, a2, a3);
            }

            /// <summary>
            /// The static form uses the shared mc and returns dflt unchanged while mc is null.
            /// </summary>
            public static String mcBind(String key, String dflt) {
                if (mc == null)
                    return dflt;
                return mc.bind(key, dflt);
            }

            /// <summary>
            /// Script errors are added to mf's plugin error list, which EndMapFailed writes to
            /// jserror.xml.
            /// </summary>
            public virtual void scriptError(String map, int lineNum, String error)  {
                mf.recordPluginError(map, lineNum, error);
            }

            /// <summary>
            /// Builds an "ApiCatalog" entity with one attribute per key in mc, each formatted with
            /// a1 to a3 and with "&lt;&lt;default message&gt;&gt;" as the default. If mc has no
            /// keys enumeration, the entity is returned with no attributes.
            /// </summary>
            public virtual XMLEntity dumpApiCatalog(String a1, String a2, String a3)  {
                var xml = new XMLEntity("ApiCatalog");
                var keys = mc.getKeys();
                if (keys == null)
                    return xml;
                while (keys.hasMoreElements())  {
                    var key = (String)keys.nextElement();
                    var value_Renamed = mc.bind(key, "<<default message>>", a1, a2, a3);
                    xml.AddAttribute(key, value_Renamed);
                }
                return xml;
            }
        }
}
