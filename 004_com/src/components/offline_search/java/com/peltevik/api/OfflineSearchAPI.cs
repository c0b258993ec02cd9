using com.peltevik.util;

namespace com.peltevik.api {
/// An offline search api for map archives.
/// It sets up the search results page, the guide api and the search query parser.
	
public class OfflineSearchApi {
	
	static string mapPath = null;//convert map name into full path string to pass into mzp tools
	static string mapName = null;
	static string pageDir = null;
	static string guideContainerMapName = null;
	static string mapDir = null;
	static string mainGuideMapName = null;
	static MapArgs margs = null;
	static string installDir = null;
	static string vendorId = null;
	static bool DEBUG = false;
	static SearchQueryParser qp = null;
	static GuideApi guideApi = null;
	static IncidentDataApi incApi = null;
	static ApiContext ctx = null;

	// the password to use for the wordlist
	// only fix this to change what the password for the wordlist is
	private const string xor_magic = "<WORDLIST_PASSWORD>";
	private const int xor_val = 26;
	
	private const string CHAR_ENC = "UTF8";
		
	/// Gets the path to the currently selected map archive
	static string getMapPath(string _mapName) {
		
		int last =
			com.ms.vjsharp.lang.StringImpl.indexOf(com.ms.vjsharp.lang.StringImpl.toLowerCase(_mapName), ".mzp");
		string basename = 
			(last == -1) 
			? _mapName 
			: com.ms.vjsharp.lang.StringImpl.substring(_mapName, 0, last);

		// transform name into pathname
		basename = com.ms.vjsharp.lang.StringImpl.replace(basename, '.', '/');
		basename += ".mzp";

		if(com.ms.vjsharp.lang.StringImpl.charAt(basename, 1) == ':')
			return basename;
		
		// otherwise fully qualify this path
		return installDir + "/vendors/" + vendorId + "/maps/" + basename;
	}
	
	/********************* BEGIN API **********************/

	/// Creates a new offline search api for the given api context.
	
	public OfflineSearchApi(ApiContext ctx) {
		OfflineSearchApi.ctx = ctx;
		ApiLog.log.println("*** OfflineSearchApi ***");
		
		installDir = ctx.getInstallDir();
		vendorId = ctx.getVendor();
		margs = ctx.getMapArgs();
		mapName = ctx.getMapPath();
		guideContainerMapName = ctx.getMapPath();
		incApi = new IncidentDataApi(ctx);
		if(incApi != null)
			incApi.SetIncidentArg("SearchResultsPage", installDir +"/wwwroot/guides/offline_search_results.html", false);
		else
			ApiLog.log.println("Unable to retrieve incident args");
		
		guideApi = new GuideApi(ctx);
		qp = new SearchQueryParser();
		
		int map_len = -1;
		// Set the map archive path
		mapPath  = getMapPath(mapName);
		ApiLog.log.println("Map archive path is "+mapPath);		
		
	}

	public OfflineSearchApi() { }

	/// set object debug mode
	public virtual void SetDebug(bool debug) {
		DEBUG = debug;
	}
	
	private java.io.BufferedReader getUTF8BufferedReader(string fileName) {
		java.io.File file = new java.io.File(fileName);
		java.io.Reader isr;
		isr = new UTF8InputStreamReader(new java.io.FileInputStream(file));
		return new java.io.BufferedReader(isr);
	}
	
	
	/*********************** END API *************************/
}
}
