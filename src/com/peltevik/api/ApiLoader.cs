/*
 * Turns an API name into an object by way of property manifests packed in zip archives. locateApi
 * serves a few fixed names directly, then its own cache, then builds candidate manifest keys and
 * asks getApiClassByName for a class name, which it passes to construct. getApiClassByName
 * searches the core peltevik.zip manifest first, then archives in the DE plugin directory, then
 * those in the vendor plugin directory, and registers a matching archive with the script class
 * loader. Parsed manifests are shared through pluginTable, so each one is read once per loader,
 * and problems are reported both to the MetaFrame and to the API log.
 */
using System;
using System.Reflection;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.peltevik.JSInterp;
using com.peltevik.util;
using java.lang;
using java.io;
using java.util;
using JavaSystem = java.lang.System;

namespace com.peltevik.api
{
	public sealed partial class ApiLoader
	{
		private string peltevikRoot;
		private string vendor;
		private string webtarget;
		private string peltevikPluginDir;
		private string vendorPluginDir;
		private string tempDir;
		/// <summary>
		/// Script class loader taken from JS.jscl; it may be null, and getApiClassByName records an
		/// error when a plugin archive matches while it is null.
		/// </summary>
		private ClassLoader cl;
		private ApiContext ctx;
		private MetaFrame metaFrame;
		/// <summary>
		/// Constructed API objects keyed by lower-cased name, so lookups ignore case; only non-null
		/// results are stored.
		/// </summary>
		private Hashtable apiTable;
		/// <summary>
		/// Parsed manifests: the core one under the key "peltevik", plugin ones under their full
		/// archive path, which is also the key getVersion expects for them.
		/// </summary>
		private Hashtable pluginTable;
        [JavaFlags(0)]
		public bool loaded;
        [JavaFlags(0)]
		public ApiLoader(string peltevikRoot, string vendor, string webtarget, string topMapPath, string hostId, MapArgs mapArgs, MetaFrame mf, string tmpDir, MapApi mapi)
		{
			this.peltevikRoot = null;
			this.vendor = null;
			this.webtarget = null;
			this.peltevikPluginDir = null;
			this.vendorPluginDir = null;
			this.tempDir = null;
			this.loaded = false;
			this.peltevikRoot = peltevikRoot;
			this.vendor = vendor;
			this.webtarget = webtarget;
			// Becomes <root>/de/<DE type>/plugins, joined with the platform separator.
			this.peltevikPluginDir = new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(peltevikRoot).append(File.separator).ToString()).append("de").ToString()).append(File.separator).ToString()).append(com.peltevik.JSInterp.JS.getDEType()).ToString()).append(File.separator).ToString()).append("plugins").ToString();
			// Becomes <root>/vendors/<vendor>/plugins, searched after the DE plugin directory.
			this.vendorPluginDir = new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(peltevikRoot).append(File.separator).ToString()).append("vendors").ToString()).append(File.separator).ToString()).append(vendor).ToString()).append(File.separator).ToString()).append("plugins").ToString();
			this.cl = com.peltevik.JSInterp.JS.jscl;
			this.ctx = new ApiContext(peltevikRoot, vendor, webtarget, topMapPath, hostId, mapArgs, mf, tmpDir, mapi, this);
			this.metaFrame = mf;
			this.tempDir = tmpDir;
			this.apiTable = new Hashtable();
			this.pluginTable = new Hashtable();
		}
        [JavaFlags(0)]
		public object locateApi(string name)
		{
			ApiLoader apiLoader = this;
			string lowerName = name.ToLower();
			// GuiApi is refused under JSharp: a note goes to standard output and null is returned
			// without touching the cache or the MetaFrame.
			if (com.peltevik.JSInterp.JS.isJSharp() && lowerName.Equals("guiapi"))
			{
				JavaSystem.@out.println("GuiApi is not supported under JSharp!");
				JavaSystem.@out.println("Using a .net language such as VB.net you can create your own GUIs");
				JavaSystem.@out.println("and attach them to your map.");
				return null;
			}
			// Status threads are picked by OS class and built fresh on each call, never cached:
			// "Unix" gets StatusThread, any other class gets WinStatusThread.
			if (lowerName.Equals("statusthread") || lowerName.Equals("statusthreadapi"))
			{
				if (OsType.getOsClass().Equals("Unix"))
				{
					return apiLoader.construct("com.peltevik.api.StatusThread");
				}
				return apiLoader.construct("com.peltevik.api.WinStatusThread");
			}
			else
			{
				if (lowerName.Equals("textfile") || lowerName.Equals("textfileapi"))
				{
					// A new TextFile on each call, also uncached.
					return new TextFile();
				}
				object api = this.apiTable.get(lowerName);
				if (api != null)
				{
					ApiLog.log.println(new StringBuffer().append(new StringBuffer().append("api ").append(name).ToString()).append(" in cache").ToString());
					return api;
				}
				// Keys are tried in index order, most specific first: for "FileApi" with
				// interpreter X and OS class Y they are "api.fileapi.X", "api.fileapi.Y", then
				// "api.fileapi".
				string[] candidates = new string[]{"", "", ""};
				string baseKey = new StringBuffer().append("api.").append(lowerName).ToString();
				candidates[1] = new StringBuffer().append(baseKey).append(".").ToString();
				candidates[1] = new StringBuffer().append(candidates[1]).append(OsType.getOsClass()).ToString();
				candidates[0] = new StringBuffer().append(baseKey).append(".").ToString();
				candidates[0] = new StringBuffer().append(candidates[0]).append(OsType.getOsInterp()).ToString();
				candidates[2] = baseKey;
				string apiClassByName = this.getApiClassByName(candidates);
				if (apiClassByName != null)
				{
					// A null from construct is logged with the mapped class and returned but not
					// cached, so the next call for this name searches again.
					api = apiLoader.construct(apiClassByName);
					if (api != null)
					{
						this.apiTable.put(lowerName, api);
					}
					else
					{
						ApiLog.log.println(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("api ").append(name).ToString()).append(" mapped to ").ToString()).append(apiClassByName).ToString());
					}
					return api;
				}
				// No manifest lists any of the candidate keys.
				apiLoader.recordLoaderWarning(new StringBuffer().append("Cannot find api matching name ").append(lowerName).ToString());
				return null;
			}
		}

		/// <summary>
		/// Returns the class name for the first key found, searching the core manifest, then each
		/// DE plugin archive, then each vendor plugin archive; within one manifest the keys are
		/// tried in array order. Returns null for an empty key array or when nothing matches.
		/// </summary>
		private string getApiClassByName(string[] apiName)
		{
			ApiLoader apiLoader = this;
			if (apiName.Length < 1)
			{
				return null;
			}
			// The core manifest is loaded on first use from <root>/de/<DE type>/lib/peltevik.zip
			// and cached even when loading failed and left it empty, so a missing file is reported
			// only once.
			Properties properties = (Properties)this.pluginTable.get("peltevik");
			if (properties == null)
			{
				properties = new Properties();
				string text = new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(this.peltevikRoot).append(File.separator).ToString()).append("de").ToString()).append(File.separator).ToString()).append(com.peltevik.JSInterp.JS.getDEType()).ToString()).append(File.separator).ToString()).append("lib").ToString()).append(File.separator).ToString()).append("peltevik.zip").ToString();
				ApiLog.log.println(new StringBuffer().append("loading ").append(text).ToString());
				apiLoader.loadProperties(text, "peltevik", properties, true);
				this.pluginTable.put("peltevik", properties);
				ApiLog.log.println(new StringBuffer().append("Initialized peltevik APIs ").append(properties.size()).ToString());
			}
			string result = null;
			for (int i = 0; i < apiName.Length; i++)
			{
				result = (string)properties.get(apiName[i]);
				if (result != null)
				{
					return result;
				}
			}
			// Reached only when the core manifest has no match. Each .dll or .exe in the DE plugin
			// directory is loaded into the process; files that fail to load are logged and
			// skipped, and the flag is set regardless.
			if (!this.loaded)
			{
				string[] assemblies = apiLoader.listAssemblies(this.peltevikPluginDir);
				for (int i = 0; i < assemblies.Length; i++)
				{
					string assemblyPath = new StringBuffer().append(new StringBuffer().append(this.peltevikPluginDir).append(File.separator).ToString()).append(assemblies[i]).ToString();
					Assembly assembly = null;
					try
					{
						assembly = Assembly.LoadFrom(assemblyPath);
					}
					catch (System.Exception)
					{
						ApiLog.log.println(new StringBuffer().append(assemblyPath).append(" is not a valid .NET assembly").ToString());
					}
					if (assembly != null)
					{
						ApiLog.log.println(new StringBuffer().append("Successfully loaded ").append(assembly.ToString()).ToString());
					}
				}
				this.loaded = true;
			}
			// Archives are visited in the order File.list returns them, and the first archive
			// whose manifest holds any candidate key wins.
			string[] archives = apiLoader.listArchives(this.peltevikPluginDir);
			for (int j = 0; j < archives.Length; j++)
			{
				string archivePath = new StringBuffer().append(new StringBuffer().append(this.peltevikPluginDir).append(File.separator).ToString()).append(archives[j]).ToString();
				properties = (Properties)this.pluginTable.get(archivePath);
				// Each archive's manifest is parsed once and cached under its full path; a missing
				// archive is warned about and skipped.
				if (properties == null)
				{
					File file = new File(archivePath);
					if (!file.exists())
					{
						archivePath = new StringBuffer().append(new StringBuffer().append(this.peltevikPluginDir).append(File.separator).ToString()).append(archives[j]).ToString();
						file = new File(archivePath);
						if (!file.exists())
						{
							apiLoader.recordLoaderWarning(new StringBuffer().append("No archive ").append(archives[j]).ToString());
							continue;
						}
					}
					properties = new Properties();
					apiLoader.loadProperties(archivePath, archives[j], properties, true);
					this.pluginTable.put(archivePath, properties);
					ApiLog.log.println(new StringBuffer().append("Initialized plugin APIs ").append(properties.size()).ToString());
				}
				for (int i = 0; i < apiName.Length; i++)
				{
					result = (string)properties.get(apiName[i]);
					if (result != null)
					{
						break;
					}
				}
				// On a match the archive is opened and added to the class loader, and the class's
				// package joins the imports: for "a.b.FooApi" that package is "a.b", while a name
				// with no dot adds none.
				if (result != null)
				{
					try
					{
						ZipFile candidate = new ZipFile(archivePath);
						if (this.cl != null)
						{
							// The class loader must implement IMapArchiveLoader; otherwise the
							// cast throws InvalidCastException, which the IOException handler does
							// not catch.
							IMapArchiveLoader archiveLoader = (IMapArchiveLoader)this.cl;
							archiveLoader.addArchive(candidate);
							int dot = result.LastIndexOf('.');
							if (dot > 0)
							{
								string packageName = result.Substring(0, dot);
								ApiLog.log.println(new StringBuffer().append("Extending imports with ").append(packageName).ToString());
								archiveLoader.addPackage(packageName);
							}
						}
						else
						{
							apiLoader.recordLoaderError(new StringBuffer().append("no JS Classloader for ").append(archivePath).ToString());
						}
					}
					catch (IOException)
					{
						apiLoader.recordLoaderError(new StringBuffer().append(new StringBuffer().append("extend classpath with ").append(archives[j]).ToString()).append(" failed").ToString());
					}
					// The class name is returned even when registering the archive failed; that
					// failure shows up only as a recorded error.
					return result;
				}
			}
			// The vendor directory is searched only after no DE plugin archive matched, so DE
			// plugins take precedence; the steps are the same.
			archives = apiLoader.listArchives(this.vendorPluginDir);
			for (int j = 0; j < archives.Length; j++)
			{
				string archivePath = new StringBuffer().append(new StringBuffer().append(this.vendorPluginDir).append(File.separator).ToString()).append(archives[j]).ToString();
				properties = (Properties)this.pluginTable.get(archivePath);
				if (properties == null)
				{
					File archiveFile = new File(archivePath);
					if (!archiveFile.exists())
					{
						archivePath = new StringBuffer().append(new StringBuffer().append(this.vendorPluginDir).append(File.separator).ToString()).append(archives[j]).ToString();
						archiveFile = new File(archivePath);
						if (!archiveFile.exists())
						{
							apiLoader.recordLoaderWarning(new StringBuffer().append("No archive ").append(archives[j]).ToString());
							continue;
						}
					}
					properties = new Properties();
					apiLoader.loadProperties(archivePath, archives[j], properties, true);
					this.pluginTable.put(archivePath, properties);
				}
				for (int i = 0; i < apiName.Length; i++)
				{
					result = (string)properties.get(apiName[i]);
					if (result != null)
					{
						break;
					}
				}
				if (result != null)
				{
					try
					{
						ZipFile candidate = new ZipFile(archivePath);
						if (this.cl != null)
						{
							IMapArchiveLoader archiveLoader = (IMapArchiveLoader)this.cl;
							archiveLoader.addArchive(candidate);
							int dot = result.LastIndexOf('.');
							if (dot > 0)
							{
								string packageName = result.Substring(0, dot);
								ApiLog.log.println(new StringBuffer().append("Extending imports with ").append(packageName).ToString());
								archiveLoader.addPackage(packageName);
							}
						}
						else
						{
							apiLoader.recordLoaderError(new StringBuffer().append("no JS Classloader for ").append(archivePath).ToString());
						}
					}
					catch (IOException)
					{
						apiLoader.recordLoaderError(new StringBuffer().append(new StringBuffer().append("extend classpath with ").append(archives[j]).ToString()).append(" failed").ToString());
					}
					return result;
				}
			}
			return null;
		}

		/// <summary>
		/// Lists .zip and .jar names in the directory. A null directory, or a null from File.list
		/// when the directory is missing or unreadable, gives an empty array so callers can loop
		/// without checks.
		/// </summary>
		private string[] listArchives(string pluginDir)
		{
			if (pluginDir == null)
			{
				return new string[0];
			}
			ArchiveFilter filter = new ArchiveFilter();
			File file = new File(pluginDir);
			string[] result = file.list(filter);
			if (result != null)
			{
				return result;
			}
			return new string[0];
		}

		/// <summary>
		/// Same as listArchives, for .dll and .exe names.
		/// </summary>
		private string[] listAssemblies(string pluginDir)
		{
			if (pluginDir == null)
			{
				return new string[0];
			}
			AssemblyFilter filter = new AssemblyFilter();
			File file = new File(pluginDir);
			string[] result = file.list(filter);
			if (result != null)
			{
				return result;
			}
			return new string[0];
		}

		/// <summary>
		/// Reads the manifest "&lt;archive name up to its first dot&gt;.properties" from the zip at
		/// path into p; for "maps.v2.zip" that is "maps.properties". Failures are recorded rather
		/// than thrown. With isApi, a missing file is only warned about, and after loading, the
		/// manifest's "version" value is recorded with the MetaFrame under that short name.
		/// </summary>
		private void loadProperties(string path, string archive, Properties p, bool isApi)
		{
			ApiLoader apiLoader = this;
			try
			{
				string text = archive;
				int dot = text.IndexOf('.');
				if (dot > 0)
				{
					text = text.Substring(0, dot);
				}
				File file = new File(path);
				// Without isApi a missing file still reaches ZipFile, whose IOException is
				// recorded as an error.
				if (!file.exists() && isApi)
				{
					apiLoader.recordLoaderWarning(new StringBuffer().append("no plugin archive ").append(path).ToString());
				}
				else
				{
					ZipFile zipFile = new ZipFile(file);
					ZipEntry entry = zipFile.getEntry(new StringBuffer().append(text).append(".properties").ToString());
					if (entry == null)
					{
						apiLoader.recordLoaderWarning(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("no manifest ").append(text).ToString()).append(".properties in plugin ").ToString()).append(path).ToString());
						zipFile.close();
					}
					else
					{
						InputStream inputStream = zipFile.getInputStream(entry);
						if (inputStream == null)
						{
							apiLoader.recordLoaderWarning(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("no zip stream for ").append(text).ToString()).append(".properties in plugin ").ToString()).append(path).ToString());
							zipFile.close();
						}
						else
						{
							p.load(inputStream);
							if (isApi)
							{
								ApiLog.log.println(new StringBuffer().append("Loaded plugin ").append(text).ToString());
							}
							zipFile.close();
							if (isApi)
							{
								string plugin = (string)p.get("version");
								this.metaFrame.recordPlugin(text, plugin);
							}
						}
					}
				}
			}
			catch (IOException ex)
			{
				apiLoader.recordLoaderError(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("plugin archive error ").append(path).ToString()).append(" ").ToString()).append(ex).ToString());
			}
		}

		/// <summary>
		/// Returns the "version" from the manifest cached under archive, which is "peltevik" or a
		/// plugin archive's full path. Asking for "peltevik" before it is loaded runs a fileapi
		/// lookup just to load the core manifest; if the core manifest lacks fileapi, that lookup
		/// also loads plugin assemblies and scans archives. "0.0" means no manifest is cached,
		/// while a cached manifest without a version gives null.
		/// </summary>
		public string getVersion(string archive)
		{
			ApiLoader apiLoader = this;
			Properties properties = (Properties)this.pluginTable.get(archive);
			if (properties == null && archive != null && archive.Equals("peltevik"))
			{
				string[] array = new string[2];
				array[1] = "api.fileapi";
				array[0] = "api.fileapi.win32";
				apiLoader.getApiClassByName(array);
			}
			properties = (Properties)this.pluginTable.get(archive);
			if (properties != null)
			{
				return (string)properties.get("version");
			}
			return "0.0";
		}

        [JavaFlags(0)]
		public MessageCatalog loadCatalogs(string path, MessageCatalog parent)
		{
			ApiLoader apiLoader = this;
			MessageCatalog result = parent;
			File file = new File(path);
			if (!file.exists())
			{
				ApiLog.log.println(new StringBuffer().append("no catalog ").append(path).ToString());
				return result;
			}
			Properties properties = new Properties();
			// The name "catalogs" selects catalogs.properties, and isApi false keeps this load out
			// of the plugin records.
			apiLoader.loadProperties(path, "catalogs", properties, false);
			ZipClassLoader zipClassLoader = new ZipClassLoader();
			try
			{
				zipClassLoader.addArchive(new ZipFile(path));
				ApiLog.log.println(new StringBuffer().append("loading map catalog from ").append(path).ToString());
			}
			catch (IOException ex)
			{
				ApiLog.log.println(new StringBuffer().append("catalog archive error ").append(ex).ToString());
				return result;
			}
			Enumeration keys = properties.keys();
			while (keys.hasMoreElements())
			{
				string key = (string)keys.nextElement();
				string standardId = (string)properties.get(key);
				ApiLog.log.println(new StringBuffer().append("load catalog ").append(standardId).ToString());
				result = MessageCatalog.getCatalog(standardId, result, zipClassLoader);
			}
			return result;
		}

		/// <summary>
		/// Warnings and errors both go to the MetaFrame's plugin records and to the API log.
		/// </summary>
		private void recordLoaderWarning(string warning)
		{
			this.metaFrame.recordPluginWarning(warning);
			ApiLog.log.println(warning);
		}

		private void recordLoaderError(string error)
		{
			this.metaFrame.recordPluginError(error);
			ApiLog.log.println(error);
		}

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227076)]
		public new object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

        [JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
