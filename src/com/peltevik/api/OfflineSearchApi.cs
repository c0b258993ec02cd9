using com.peltevik.util;

namespace com.peltevik.api {
/// An offline search api for map archives.
/// It sets up the search results page, the guide api and the search query parser.
	
public class OfflineSearchApi {
	
	/// <summary>
	/// These fields are static, so every instance shares them and each constructor call replaces
	/// them.
	/// </summary>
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
	private const string RESULTS_PAGE = "offline_search_results.html";
		
	/// Gets the path to the currently selected map archive
	static string getMapPath(string _mapName) {
		
		// Cuts at the first ".mzp" in any case, then turns the remaining dots into directories.
		// For example, "atlas.europe.mzp" becomes "atlas/europe.mzp" under
		// installDir/vendors/<vendorId>/maps/.
		int last =
			com.ms.vjsharp.lang.StringImpl.indexOf(com.ms.vjsharp.lang.StringImpl.toLowerCase(_mapName), ".mzp");
		string basename = 
			(last == -1) 
			? _mapName 
			: com.ms.vjsharp.lang.StringImpl.substring(_mapName, 0, last);

		// transform name into pathname
		basename = com.ms.vjsharp.lang.StringImpl.replace(basename, '.', '/');
		basename += ".mzp";

		// A drive letter in the second position marks an absolute path. basename is at least four
		// characters long here, so charAt(1) is in range.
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
		// pageDir ends in '/' so file names can be appended directly.
		pageDir = installDir + "/wwwroot/guides/";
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
	
	
	/// Searches the pages of the offline guide (the .htm and .html files of the guide directory,
	/// the results page aside) for query (see SearchQueryParser.getMatch) and returns the names of
	/// the matching pages in name order. The search results page lists them as links.
	/// A malformed query fails with the query parser's exception.
	public virtual java.util.Vector Search(string query) {
		java.util.Vector pages = new java.util.Vector();
		// list() returns null when the directory is missing or unreadable. The search then finds
		// nothing but still writes an empty results page.
		string[] names = new java.io.File(pageDir).list();
		if(names == null) {
			ApiLog.log.println("No guide pages in "+pageDir);
			names = new string[0];
		}
		for(int i = 0; i < names.Length; i++) {
			string lower = com.ms.vjsharp.lang.StringImpl.toLowerCase(names[i]);
			// The results page is skipped so that an earlier search does not match its own
			// listing.
			if(!(com.ms.vjsharp.lang.StringImpl.endsWith(lower, ".htm") || com.ms.vjsharp.lang.StringImpl.endsWith(lower, ".html"))
			   || com.ms.vjsharp.lang.StringImpl.equals(lower, RESULTS_PAGE))
				continue;
			java.lang.StringBuffer text = new java.lang.StringBuffer();
			try {
				java.io.BufferedReader reader = getUTF8BufferedReader(pageDir + names[i]);
				string line;
				while((line = reader.readLine()) != null)
					text.append(line).append("\n");
				reader.close();
			}
			catch(java.io.IOException ioe) {
				// An unreadable page is left out of the results, and the remaining pages are still
				// searched.
				ApiLog.log.println("Cannot read guide page "+pageDir+names[i]+" : "+ioe);
				continue;
			}
			bool match = qp.getMatch(query, text.ToString());
			if(DEBUG)
				ApiLog.log.println("Search "+query+" in "+names[i]+" : "+match);
			if(!match)
				continue;
			// Insertion keeps pages in String.compareTo order, which is case-sensitive by UTF-16
			// code unit.
			int at = 0;
			while(at < pages.size() && com.ms.vjsharp.lang.StringImpl.compareTo(names[i], (string)pages.elementAt(at)) > 0)
				at++;
			pages.insertElementAt(names[i], at);
		}
		writeResultsPage(query, pages);
		return pages;
	}

	// the search results page: the query and a link to each matching page
	private void writeResultsPage(string query, java.util.Vector pages) {
		try {
			// Each search overwrites the results page. A write failure is only logged, and the
			// matches are still returned.
			java.io.PrintWriter w = new java.io.PrintWriter(new java.io.OutputStreamWriter(new java.io.FileOutputStream(pageDir + RESULTS_PAGE), CHAR_ENC));
			w.println("<html><head><title>Offline search results</title></head><body>");
			// The query is HTML-encoded, while page names are written exactly as listed in the
			// directory.
			w.println("<p>" + System.Net.WebUtility.HtmlEncode(query) + " : " + pages.size() + "</p>");
			for(int i = 0; i < pages.size(); i++)
				w.println("<a href=\"" + pages.elementAt(i) + "\">" + pages.elementAt(i) + "</a><br>");
			w.println("</body></html>");
			w.close();
		}
		catch(java.io.IOException ioe) {
			ApiLog.log.println("Cannot write "+pageDir+RESULTS_PAGE+" : "+ioe);
		}
	}
	
	/*********************** END API *************************/
}
}
