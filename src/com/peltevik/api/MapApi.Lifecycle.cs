/*
 * Drives one map run through its life cycle. Create builds a host MapApi and shares one static
 * message catalog with MapError; the first instance becomes the system MapApi, and each later
 * instance is initialized from it. BeginMap must come first. It reads the argument file, opens the
 * metaframe and the audit log, wires the script engine to this object and starts it. EndMap then
 * finishes the metaframe, closes the logs, zips the results, stops the engine and clears mf.
 * RunMap and CopyMapFile work inside a begun run, using the script engine's map lookup and its
 * table of archive files.
 */
using System;
using com.ms.vjsharp.lang;
using com.peltevik.util;
using com.peltevik.JSInterp;

namespace com.peltevik.api {
        // The map run's life cycle: Create, BeginMap, EndMap, RunMap and copying map attachments.
        public abstract partial class MapApi {

            // The MapApi of this host (WinMapApi); the first one made is the system MapApi.
            // The API catalog comes first: a new MapApi takes it as the parent of its map catalog.
            public static MapApi Create() {
                // The catalog is loaded once per process and kept in a static field, so later
                // calls reuse it.
                if (mc == null)
                    mc = MessageCatalog.getCatalog("ApiCatalog", null);
                if (MapError.mc == null)
                    MapError.mc = mc;
                MapApi mapi = new WinMapApi();
                // Only the first instance becomes SystemMapApi and skips initialize; each later
                // one is initialized from it, and refCount counts every instance made.
                if (SystemMapApi == null)
                    SystemMapApi = mapi;
                else
                    mapi.initialize(SystemMapApi);
                refCount++;
                return mapi;
            }

            // Reads the args file <dir>/<file> (file null: "args") and starts the run in dir.
            public virtual int BeginMap(String dir, String file) {
                if (file == null || StringImpl.length(file) == 0)
                    file = ArgFile;
                // A failed argument read ends the whole process with status 1 rather than
                // returning 0 to the caller.
                if (GetMapArgs(dir, file) == 0)
                    java.lang.System.exit(1);
                tmpDir = dir;
                var webtarget = mapArgs.get(WEBTARGET_ARG_TAG);
                initProperties(vendorId, webtarget);
                // The metaframe is built from the include arguments; if it cannot begin, BeginMap
                // returns 0 before the audit log or anything after it is opened.
                mf = new MetaFrame(incArgs.get(MF_ARG_TAG), incArgs.get(SF_ARG_TAG));
                if (mf.Begin(outputFile) == 0)
                    return 0;
                AuditLog.open(mapArgs.get(AUDFILE_ARG_TAG));
                idata = new IncidentDataApi(margs);
                apiLoader = new ApiLoader(GetPeltevikInstallPath(), vendorId, webtarget, mapPath, GetHostId(), margs, mf, tmpDir, this);
                loadCatalogs(vendorId, webtarget);
                // The engine, error listener and method logger are installed on JS before
                // StartEngine, so the started engine already reports to this object.
                JS.setEngine(this);
                JS.setScriptErrorListener(this);
                JS.setMethodCheckListener(new MethodLogger(mf, vendorId));
                GetCurrentDir();
                if (StartEngine(false) == 0)
                    return 0;
                // The map, host, locale, routing, project and contact data are gathered only once
                // the engine has started; a return of 1 means the run is ready.
                GetMapInfo();
                GetHostInfo();
                SetLocaleData();
                SetRoutingData();
                SetProjectData();
                GetContactInfo();
                return 1;
            }

            // Ends the run: top-level attributes and the metaframe end, the audit log closes, the results
            // are bundled (one zip, or one zip per file without bundleXRefs) and the engine stops.
            public virtual void EndMap() {
                // mf is null before BeginMap and after a finished EndMap, so a second EndMap call
                // does nothing.
                if (mf == null)
                    return;
                // Top-level attributes are added before mf.End, while the metaframe still accepts
                // items.
                for (var i = 0; i < toplevelattr.size(); i ++) {
                    var attr = (XMLAttribute)toplevelattr.elementAt(i);
                    mf.AddItem(attr.name, attr.value);
                }
                mf.End();
                AuditLog.close();
                if (vendorAuditLog != null) {
                    vendorAuditLog.Close();
                    vendorAuditLog = null;
                }
                // Zipping comes after the metaframe ends and the logs close, so the bundles hold
                // the finished files.
                if (bundleXRefs)
                    ZipAll();
                else
                    ZipEach();
                StopEngine();
                mf = null;
            }

            // Runs another map (.mcm script or .mzp archive) in this engine.
            public virtual void RunMap(String map) {
                if (map == null)
                    return;
                // The flag is saved here and restored in the finally, so a nested RunMap hands
                // back the outer call's value even when parsing throws.
                var previous = inRunMap;
                inRunMap = true;
                try {
                    var name = map;
                    var lower = StringImpl.toLowerCase(map);
                    // A name ending in .mzp is always an archive. Otherwise it is a script when it
                    // ends in .mcm or when a .mcm source can be located. Example: Setup.MZP is
                    // lowercased to setup.mzp and treated as an archive.
                    var script = ! StringImpl.endsWith(lower, ".mzp") && (StringImpl.endsWith(lower, ".mcm") || JS.locateMapSource(map, ".mcm") != null);
                    if (! script) {
                        // For an archive, add_map_file may return a package name, which is then
                        // opened in place of the given one.
                        var pkg = JS.add_map_file(map);
                        if (pkg != null)
                            name = pkg;
                    }
                    var stream = JS.open_map_file(name);
                    JS.recordMapStart(name);
                    try {
                        JS.parseStream(stream);
                    }
                    finally {
                        // The stream is closed whether or not parsing throws.
                        stream.close();
                    }
                }
                finally {
                    inRunMap = previous;
                }
            }

            // Copies the file fileName attached to the map archive to fullPath (a file, or a directory to copy into).
            public virtual bool CopyMapFile(String fileName, String fullPath) {
                String reason = null;
                // file_hash maps an attached file name to the archive that holds it; an unknown
                // name, a null name or a missing table all give MAP_FILE_NOT_FOUND.
                var archive = (fileName == null || JS.file_hash == null) ? null : (String)JS.file_hash.get(fileName);
                if (archive == null)
                    reason = "MAP_FILE_NOT_FOUND";
                else if (fullPath == null)
                    reason = "INVALID_DESTINATION";
                else {
                    var dest = new java.io.File(fullPath);
                    // A directory destination receives the file under the last part of its name,
                    // e.g. data/a.txt copied to C:\out becomes C:\out\a.txt; for a file
                    // destination, missing parent directories are created first.
                    if (dest.isDirectory())
                        dest = new java.io.File(dest, new java.io.File(fileName).getName());
                    else if (dest.getParentFile() != null && ! dest.getParentFile().exists())
                        dest.getParentFile().mkdirs();
                    try {
                        var zf = new ZipFile(archive);
                        var ze = zf.getEntry(fileName);
                        if (ze == null)
                            reason = "MAP_FILE_NOT_FOUND";
                        else {
                            var from = zf.getInputStream(ze);
                            var to = new java.io.FileOutputStream(dest);
                            var buffer = new sbyte[4096];
                            int bytes_read;
                            // Copies in 4 KB chunks until read returns -1 at the end of the entry.
                            while ((bytes_read = from.read(buffer)) != - 1)
                                to.write(buffer, 0, bytes_read);
                            to.close();
                            from.close();
                            AuditLog.write(mcBind("copyMapFile", "Copied map file ") + fileName + " to " + dest.getPath());
                        }
                        zf.close();
                    }
                    catch (java.io.IOException e) {
                        // An I/O failure keeps its message in the reason, which is logged below.
                        reason = "COPY_FILE_FAILED " + e.getMessage();
                    }
                }
                if (reason == null)
                    return true;
                // Every failure is logged and, when a run is open, recorded as an interesting
                // CopyMapFile entity before false is returned.
                ApiLog.log.println("CopyMapFile(" + fileName + ", " + fullPath + ") : " + reason);
                if (mf != null) {
                    mf.StartInterestingEntity("CopyMapFile", reason);
                    mf.AddItem("mapfile", fileName);
                    mf.EndEntity();
                }
                return false;
            }

            // Same, with the destination relative to the directory DIRID (FileApi's directory ids).
            public virtual bool CopyMapFile(String fileName, String destPath, int DIRID) {
                // The destination is resolved for write access, so a path refused by the security
                // check is reported here and never reaches the copy.
                var ent = ((FileApi)GetApi("fileapi")).GetFullPath(DIRID, destPath, 'w', "CopyMapFile");
                if (ent.isInteresting) {
                    mf.StartInterestingEntity("CopyMapFile", ent.getInterestingMessage());
                    mf.AddItem("mapfile", destPath);
                    mf.EndEntity();
                    return false;
                }
                return CopyMapFile(fileName, ent.GetAttribute("path"));
            }
        }
}
