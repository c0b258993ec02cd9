using System;
using com.peltevik.util;

namespace com.peltevik.api {
	///<summary>
	///The guide api creates HTML guide pages out of templates kept in map archives.
	///Guide rows, sections, boxes, headings and column labels are written by swizzling
	///properties into the HTML guide template. The last guide row number is kept as a
	///map arg of the incident data api so that further rows continue the numbering.
	///</summary>
	
	public partial class GuideApi {

/*********************************** BEGIN FIELDS **********************************************/


		static string mapPath = null;//convert map name into full path string to pass into mzp tools
		/// <summary>
		/// All fields are static, so every GuideApi instance shares them, and constructing a new
		/// one overwrites the context values of the previous one.
		/// </summary>
		static string mapName = null;
		static string guideContainerMapName = null;
		static string mapDir = null;
		static string guideDir = null; // guide output dir
		static string templateDir = null; // guide templates dir
		static string mainGuideMapName = null; // map holding the main guide properties, if set

		static MapArgs margs = null;
		static string installDir = null;
		static string vendorId = null;
		static string webtarget = null;
		static java.util.Hashtable flattenedXMLHash = null;
		// NOTE the above values are transfered from ApiContext
		
		/// <summary>
		/// The guide api can keep track of the last row number. This is useful if the same api instantiation
		/// is called for multiple guide display templates - e.g. used to display both passed and failed matches.
		///</summary>
		static int rownum = 0;

		// The incident data API lets you save global map to map values across api's.
		static IncidentDataApi incApi = null;

		/// <summary>
		/// The html template of the main guide body table display
		///</summary>
		static string mainGuideTemplateFileName = null;
		// The properties files that set the flags for specific guide actions such as creating a
		// new guide row, or ending a guide and have effects on the HTML template written to the html page
		static string GUIDE_ROW_DETAILS_PROPERTIES_TEMPLATE = "guide_details_row_template.prp";
		static string GUIDE_ROW_PROPERTIES_TEMPLATE = "guide_row_template.prp";
		static string GLOBAL_GUIDE_PROPERTIES_TEMPLATE = "global_guide_template.prp";
		static string GUIDE_CONTAINER_PROPERTIES_TEMPLATE = "guide_container_template.prp";
		static string DEF_ENCODING = "UTF8";

		// The new name to use for the template once its swizzled with properties
		static string GUIDE_HTML_TEMPLATE = "guide_template.htm";

		static string GUIDE_DETAILS_TABLE_HTML_TEMPLATE = "guide_item_table_template.htm";
		static string GUIDE_DETAILS_HTML_TEMPLATE = "guide_item_details_template.htm";

		/// <summary>
		/// Tags read from and written to the guide properties files
		/// </summary>
		static string GUIDE_VERSION_TAG = "GuideRowVersion";
		static string MAIN_GUIDE_TEMPLATE_TAG = "MainGuideTemplateTag";
		static string GUIDE_DETAILS_TEMPLATE_TAG = "GuideDetailsTableTemplateTag";
		static string MAIN_GUIDE_TEMPLATE_PATH_TAG = "MainGuidePageName";
		static string MAIN_GUIDE_DETAILS_TEMPLATE_PATH_TAG = "MainGuideDetailsPageName";
		static string BEGIN_GUIDE_SECTION_TAG = "DrawGuideBox";
		static string GUIDE_SECTION_TITLE_TAG = "GuideBoxTitle";
		static string GUIDE_IMAGE_TAG = "GuideImage";
		static string GUIDE_SECTION_DESC_TAG = "GuideBoxDescription";
		static string GUIDE_COLUMN_LABELS_TAG = "GuideColumnLabels";
		static string GUIDE_COL1_LABEL_TAG = "GuideCol1Tag";
		static string GUIDE_COL2_LABEL_TAG = "GuideCol2Tag";
		static string GUIDE_COL3_LABEL_TAG = "GuideCol3Tag";
		static string GUIDE_HEADING_TITLE_TAG = "GuideHeadingTitle";
		static string END_GUIDE_SECTION_TAG = "EndGuideBox";
		static string MAX_GUIDE_DETAIL_COLS_TAG = "MaxGuideDetailCols";
		static string GUIDE_DETAILS_COL_SEP_TAG = "GuideRowColSeparator";
		static string GUIDE_DETAILS_COL_SEP = "&nbsp;";
		static string LAST_GUIDE_ROW_TAG = "LastGuideRow";
		static string GUIDE_ROW_NUM_TAG = "guideRowNum";
		static string GUIDE_ROW_STATUS_TAG = "stepType";
		static string GUIDE_ROW_DETAILS_FILE_TAG = "GuideRowDetailsFile";
		static string GUIDE_ROW_CAT_UUID_TAG = "GuideRowCatUUID";
		static string HIDE_GUIDE_ROW_DETAILS_TAG = "HideGuideRowDetails";
		static string START_GUIDE_BOX_TAG = "StartGuideBox";
		static string GUIDE_BOX_TITLE_TAG = "GuideBoxTitle";
		static string END_GUIDE_BOX_TAG = "EndGuideBox";
		static string GUIDE_BOX_IMAGE_TAG = "GuideBoxImage";

		const string GUIDE_DIR = "[motiveroot]/wwwroot/guides/";
		const string TEMPLATE_DIR = "[motiveroot]/vendors/[vendorId]/content/template/";
		const string MAP_DIR = "[motiveroot]/vendors/[vendorId]/maps/wt/[webtarget]/maps/";

		// Conditional swizzling support in HTML templates
		static int MAX_CONDITIONAL_LEVELS = 500;
		static java.util.Vector vGuideTemplate = null; // Contains the template lines to parse.
		static java.util.Vector vDetailsTemplate = null; // Contains the template lines to parse.

		/// <summary>
		/// Constructor which takes the api context
		///</summary>
		
		public GuideApi(ApiContext ctx) {
			GuideLog.log.println("*** GuideApi ***");
			
			installDir = ctx.getInstallDir();
			vendorId = ctx.getVendor();
			webtarget = ctx.getWebtarget();
			margs = ctx.getMapArgs();
			mapName = ctx.getMapPath();
			
			guideContainerMapName = ctx.getMapPath();
			incApi = new IncidentDataApi(ctx);
			incApi.allowGlobalUpdate = false;//so guideApi don't start stepping on IncidentDataApi's globals!
			vGuideTemplate = new java.util.Vector();
			vDetailsTemplate = new java.util.Vector();
			java.util.Properties p = new java.util.Properties();

			p.put("[motiveroot]",installDir);
			p.put("[vendorId]",vendorId);
			p.put("[webtarget]",webtarget);

			// Placeholders are filled from the context. Example: install dir "/opt/m", vendor "v1"
			// and webtarget "w" give a map dir of "/opt/m/vendors/v1/maps/wt/w/maps/".
			guideDir = com.peltevik.util.StringUtils.replace(GUIDE_DIR,p);
			templateDir = com.peltevik.util.StringUtils.replace(TEMPLATE_DIR,p);
			mapDir = com.peltevik.util.StringUtils.replace(MAP_DIR,p);

			// Create the guide dir if it does not already exist
			java.io.File guidesdir = new java.io.File(guideDir);
			// File.mkdir creates only the last directory level, so the parent wwwroot directory
			// has to exist already.
			if(!guidesdir.exists())
				guidesdir.mkdir();
			
			// Must run after mapDir is built, since getMapPath prefixes relative names with it.
			mapPath = getMapPath(mapName);
			GuideLog.log.println("Map archive path is "+mapPath);
		}

		/*********************************** BEGIN API **********************************************/

		/// <summary>
		/// set object debug mode
		///</summary>
		public virtual void SetDebug(bool state) {
		}

		/// <summary>
		/// Returns the name of the map containing the guide container templates, if any
		///</summary>

		public virtual String GetGuideContainerName() {
			return guideContainerMapName;
		}

		/// <summary>
		/// Returns the last rownumber used
		///</summary>
		
		public virtual int GetLastGuideRowNum() {
			return rownum;
		}

		/// <summary>
		/// Gets the path to the currently selected map archive
		///</summary>

		static string getMapPath(string _mapName) {
			
			string mapToLoad = _mapName;
			// if user didn't set a map, use current map we are running in
			if(mapToLoad == null)
				mapToLoad = mapName;
			
			// if user specified .mzp extension, strip it off
			int last =
				com.ms.vjsharp.lang.StringImpl.indexOf(com.ms.vjsharp.lang.StringImpl.toLowerCase(mapToLoad), ".mzp");
			string basename = 
				(last == -1) 
				? mapToLoad 
				: com.ms.vjsharp.lang.StringImpl.substring(mapToLoad, 0, last);

			// transform name into pathname
			basename = com.ms.vjsharp.lang.StringImpl.replace(basename, '.', '/');
			basename += ".mzp";

			// A second character of ':' is taken as a drive-letter path and returned without
			// mapDir. basename always ends in ".mzp", so index 1 always exists.
			if(com.ms.vjsharp.lang.StringImpl.charAt(basename, 1) == ':')
				return basename;
			
			// otherwise fully qualify this path
			return "" + mapDir + basename;
		}

		/*********************************** END BEGIN **************************************************/

		/// <summary>
		/// Creates a guide row in the HTML guide page.
		/// Uses guide_row_template.prp to decide what to write into the HTML guide template
		/// and the details properties file for the details of the row.
		/// Each call increments the guide row number.
		/// </summary>
		
		public virtual bool CreateGuideRow() {
			return setGuideArgs(null, "", "", false, true, true, null, null);
		}

		/// <summary>
		/// same as above.
		///</summary>
		///

		public virtual bool CreateGuideRow(XMLEntity ent) {
			
			return setGuideArgs(ent, "", "", false, true, true, null, null);
		}

		/// <summary>
		/// same as above
		///</summary>

		public virtual bool CreateGuideRow(XMLEntity ent, string status) {
			
			return setGuideArgs(ent, status, "", false, true, true, null, null);
		}

		/// <summary>
		/// same as above
		///</summary>

		public virtual bool CreateGuideRow(XMLEntity ent, string status, string mapName) {

			return setGuideArgs(ent, status, mapName, false, true, true, null, null);
		}

		/// <summary>
		/// same as above
		///</summary>
		
		public virtual bool CreateGuideRow(string status, string mapName) {
			
			GuideLog.log.println("Creating a guide row without xml entity");
			return setGuideArgs(null, status, mapName, false, true, true, null, null);
		}

		/// <summary>
		/// same as above
		///</summary>
		
		public virtual bool CreateGuideRow(XMLEntity ent, string status, string mapName, string detailsPropertiesFileName) {
			
			return setGuideArgs(ent, status, mapName, false, true, true, null, detailsPropertiesFileName);
		}

		/// <summary>
		/// same as above
		///</summary>
		
		public virtual bool CreateGuideRow(XMLEntity ent, string status, string mapName, bool showUnswizzledTags, string detailsPropertiesFileName) {

			return setGuideArgs(ent, status, mapName, showUnswizzledTags, true, true, null, detailsPropertiesFileName);
		}

		/*************************** NEW GUIDE CONTAINERS AND PAGES **********************/

		
		/// <summary>
		/// Starts a new guide section with a title and a description
		///</summary>

		public virtual bool StartGuideSection(string title, string description) {
			return StartGuideSection(title, description, "");
		}

		/// <summary>
		/// sane as above with an image option
		///</summary>
		
		public virtual bool StartGuideSection(string title, string description, string image) {
			string main_tpl = null;

			// Only the main template name is taken from this file. p is then replaced with a fresh
			// set that holds just the section markers.
			java.util.Properties p = ExtractPropertiesFileFromArchive(GUIDE_ROW_PROPERTIES_TEMPLATE, mainGuideMapName);

			if((main_tpl = (string)p.get(MAIN_GUIDE_TEMPLATE_TAG)) == null)
				main_tpl = GUIDE_HTML_TEMPLATE;
			
			p = new java.util.Properties();
			
			//new start marker
			p.put(BEGIN_GUIDE_SECTION_TAG, "true");
			if(title != null)
				p.put(GUIDE_SECTION_TITLE_TAG, title);
			// With string operands C# compares values, so an empty image is left out the same as a
			// null one.
			if(image != null && image != "")
			p.put(GUIDE_IMAGE_TAG, image);
			if(description != null)
				p.put(GUIDE_SECTION_DESC_TAG, description);
			SwizzleGuidePropsIntoHTMLGuideTemplate(p, "", -1, main_tpl, true, false);
			return true;
		}

		///<summary>
		/// Guide box wrapper utility method to create a new panel for content
		///</summary>
		
		private bool GuideBoxWrapper(string type, string title, string image) {
			if(type == null)
				return false;
			
			string main_tpl = null;
			java.util.Properties p = ExtractPropertiesFileFromArchive(GUIDE_CONTAINER_PROPERTIES_TEMPLATE, mainGuideMapName);
			
			if((main_tpl = (string)p.get(MAIN_GUIDE_TEMPLATE_TAG)) == null)
				main_tpl = GUIDE_HTML_TEMPLATE;
			
			p = new java.util.Properties();
			
			// A type other than "start" or "end" still swizzles an empty property set and returns
			// true.
			if(com.ms.vjsharp.lang.StringImpl.equals(type, "start")) {
				p.put(START_GUIDE_BOX_TAG, "true");
				if(title != null)
					p.put(GUIDE_BOX_TITLE_TAG, title);
				if(image != null && image != "")
					p.put(GUIDE_BOX_IMAGE_TAG, image);
			}
			else if(com.ms.vjsharp.lang.StringImpl.equals(type, "end")) {
				p.put(END_GUIDE_BOX_TAG, "true");
			}
			
			SwizzleGuidePropsIntoHTMLGuideTemplate(p, "", -1, main_tpl, true, false);
		
			return true;
		}
		
		/// <summary>
		/// Creates a new guide box section without region labels but does allow the WT model creator
		/// to add an image and title to the new guide box
		///</summary>
		///
		public virtual bool StartGuideBox(string title, string image) {
			return GuideBoxWrapper("start", title, image);
		}
		
		/// <summary>
		/// same as above
		///</summary>
		
		public virtual bool StartGuideBox(string title) {
			return GuideBoxWrapper("start", title, null);
		}

		/// <summary>
		/// Ends a model creator defined guide box
		///</summary>
		
		public virtual bool EndGuideBox() {
			return GuideBoxWrapper("end", null, null);
		}
		
		/// <summary>
		/// Creates a guide heading for classifying guide boxes
		///</summary>

		public virtual bool CreateGuideHeading(string title) {
			return CreateGuideHeading(title, null);
		}
		
		/// <summary>
		/// sane as above with an image option
		///</summary>
		
		public virtual bool CreateGuideHeading(string title, string image) {

			if(title == null)
				return false;

			string main_tpl = null;
			java.util.Properties p = ExtractPropertiesFileFromArchive(GUIDE_ROW_PROPERTIES_TEMPLATE, mainGuideMapName);

			if((main_tpl = (string)p.get(MAIN_GUIDE_TEMPLATE_TAG)) == null)
				main_tpl = GUIDE_HTML_TEMPLATE;

			p = new java.util.Properties();
			p.put(GUIDE_HEADING_TITLE_TAG,title);
			if(image != null)
				p.put(GUIDE_IMAGE_TAG,image);
			SwizzleGuidePropsIntoHTMLGuideTemplate(p, "", -1, main_tpl, true, false);
			return true;
		}

		///<summary>
		/// Creates column labels using the default column labels of the guide template
		///</summary>
		
		public virtual bool CreateGuideColumnLabels() {
			return CreateGuideColumnLabels(null, null, null);
		}
		
		/// <summary>
		/// swizzles in the labels you provide instead of using the default at optional column values
		///</summary>
		
		public virtual bool CreateGuideColumnLabels(string col1, string col2, string col3) {
			string main_tpl = null;
			
			java.util.Properties p = ExtractPropertiesFileFromArchive(GUIDE_ROW_PROPERTIES_TEMPLATE, mainGuideMapName);

			if((main_tpl = (string)p.get(MAIN_GUIDE_TEMPLATE_TAG)) == null)
				main_tpl = GUIDE_HTML_TEMPLATE;
			
			p = new java.util.Properties();
			
			p.put(GUIDE_COLUMN_LABELS_TAG,"true");
			if(col1 != null && col1 != "" )
				p.put(GUIDE_COL1_LABEL_TAG, col1);
			if(col2 != null && col2 != "")
				p.put(GUIDE_COL2_LABEL_TAG,col2);
			if(col3 != null && col3 != "")
				p.put(GUIDE_COL3_LABEL_TAG,col3);
			
			SwizzleGuidePropsIntoHTMLGuideTemplate(p, "", -1, main_tpl, true, false);
			return true;
		}
		
		/// <summary>
		/// Ends the current guide section
		///</summary>
		
		public virtual bool EndGuideSection() {
			string main_tpl = null;
			java.util.Properties p = ExtractPropertiesFileFromArchive(GUIDE_ROW_PROPERTIES_TEMPLATE, mainGuideMapName);

			if((main_tpl = (string)p.get(MAIN_GUIDE_TEMPLATE_TAG)) == null)
				main_tpl = GUIDE_HTML_TEMPLATE;
			
			p = new java.util.Properties();
			p.put(END_GUIDE_SECTION_TAG, "true");//new end marker
			SwizzleGuidePropsIntoHTMLGuideTemplate(p, "", -1, main_tpl, true, false);
			return true;
		}
		
		private static bool setGuideArgs(XMLEntity ent, string status, 
		                                 string mapName, bool showUnswizzledTags,
		                                 bool incrementRow, 
		                                 bool indexTags, 
		                                 string propertiesFileName, 
		                                 string detailsPropertiesFileName) {

			java.util.Properties p = new java.util.Properties();

			GuideLog.log.println("setGuideArgs");
			// guideApi caller needs to pass in at least the row type
			if((status == null) || (mapName == null))
				return false;

			if(incApi != null) {
				incApi.SetMapArg(GUIDE_VERSION_TAG, "true");
				incApi.SetIncidentArg(GUIDE_VERSION_TAG, "true", false);
			}
			
			if(propertiesFileName == null)
				propertiesFileName = GUIDE_ROW_PROPERTIES_TEMPLATE;

			GuideLog.log.println("setGuideArgs: Extracting "+propertiesFileName);
			java.util.Vector templateVector =
				ExtractTextFileFromArchive(propertiesFileName, mapName);

			GuideLog.log.println("setGuideArgs: Guide container map name = "+guideContainerMapName);
			java.util.Vector vGlobals = new java.util.Vector();
			if(guideContainerMapName != null) {
				vGlobals =  
					ExtractTextFileFromArchive(GLOBAL_GUIDE_PROPERTIES_TEMPLATE, guideContainerMapName);
				
				// Global lines are appended after the row template lines, so they come later in
				// the template that is converted to properties.
				if (templateVector == null)
					templateVector = new java.util.Vector();
				
				for(int i=0;i < vGlobals.size(); i++) {
					GuideLog.log.println("Adding global data: "+vGlobals.elementAt(i));
					templateVector.addElement(vGlobals.elementAt(i));
				}
			}

			if(detailsPropertiesFileName == null)
				detailsPropertiesFileName = GUIDE_ROW_DETAILS_PROPERTIES_TEMPLATE;


			GuideLog.log.println("setGuideArgs: Extracting details file "+detailsPropertiesFileName);
			java.util.Vector detailsTemplateVector =
				ExtractTextFileFromArchive(detailsPropertiesFileName, mapName);

			if (detailsTemplateVector == null || detailsTemplateVector.size() == 0)
				p.put(HIDE_GUIDE_ROW_DETAILS_TAG,"true");

			// default to 3, but can be overriden in the template file
			int COLS = 3;
			java.util.Hashtable h = new java.util.Hashtable();
			// The flattened hash is static and ConvertXMLEntitiesToHash only adds to it, so it is
			// reset for each row to keep attributes of earlier rows out of this one.
			flattenedXMLHash = new java.util.Hashtable();
			if (ent != null)
				h = ConvertXMLEntitiesToHash(ent);
			else {
				GuideLog.log.println("setGuideArgs: No xml data");
				h = new java.util.Hashtable();
			}
			
			//swizzle globals into XMLEntityHash
			if(guideContainerMapName != null && vGlobals.size() > 0){
				 java.util.Properties globalhash = new java.util.Properties();
				 globalhash = swizzleHashDataIntoTemplateAndConvertToProperties(h, vGlobals, true);
					
				java.util.Enumeration names = globalhash.propertyNames();
				string aname = "";
				string val = "";
				while(names.hasMoreElements()) {
					aname = (string)names.nextElement();
					if(aname != null){
						val = (string)globalhash.get(aname);
						if(val != null)
							h.put(aname,val);
					}
				}	
				
			}
			// If this is a row of contents being created, store the row status
			if (com.ms.vjsharp.lang.StringImpl.equals(propertiesFileName, GUIDE_ROW_PROPERTIES_TEMPLATE))
				h.put(GUIDE_ROW_STATUS_TAG, status);
			
			// For debugging, print out the template file
			GuideLog.log.println("Template for HTML page properties");
			for(int i=0;i<templateVector.size();i++)
				GuideLog.log.println(templateVector.elementAt(i));

			p = swizzleHashDataIntoTemplateAndConvertToProperties(h, 
			                                                      templateVector,
			                                                      true
			                                                      );
				
			// Convert the internal text tags into an Integer number of columns
			java.lang.Integer col_num = null;
			// COLS stays at 3 unless the swizzled properties carry the max-columns tag.
			if((col_num = (java.lang.Integer)p.get(MAX_GUIDE_DETAIL_COLS_TAG)) != null)
				COLS = col_num.intValue();

			// swizzle the details template now
			detailsTemplateVector = SwizzleHashDataIntoTemplate(h, detailsTemplateVector, showUnswizzledTags);

			if(detailsTemplateVector == null || detailsTemplateVector.size() == 0)
				p.put(HIDE_GUIDE_ROW_DETAILS_TAG, "true");

			string lastrow = "";
			// The last row number is read back from the map arg rather than trusted from the
			// static field, so separate GuideApi instances keep one numbering. Example: a stored
			// "7" gives rownum 7, the increment makes it 8, and "8" is written back when indexTags
			// is set.
			lastrow = incApi.GetMapArg(LAST_GUIDE_ROW_TAG);
			GuideLog.log.println("setGuideArgs: Last guide row was "+lastrow);
			
			if(lastrow != null && !com.ms.vjsharp.lang.StringImpl.equals(lastrow, ""))
				rownum = (new java.lang.Integer(lastrow)).intValue();

			// Section, box, heading and label calls never reach this method, so they do not use up
			// a row number.
			if(incrementRow)
				rownum++;

			if(indexTags)
				incApi.SetMapArg(LAST_GUIDE_ROW_TAG, rownum+"");
			string details_tpl = null;
			string details_col_sep = null;

			// Each template name falls back to its built-in default when p is null or the tag is
			// missing.
			if(p == null || (details_tpl = (string)p.get(GUIDE_DETAILS_TEMPLATE_TAG)) == null)
				details_tpl = GUIDE_DETAILS_TABLE_HTML_TEMPLATE;

			if(p == null || (details_col_sep = (string)p.get(GUIDE_DETAILS_COL_SEP_TAG)) == null)
				details_col_sep = GUIDE_DETAILS_COL_SEP;
						
			// Global detail template for row_properties_templates (deals with minimizable guide details rows)
			swizzleDetailsVectorIntoHTMLTemplate(detailsTemplateVector, details_tpl, COLS, status, details_col_sep, rownum);
									
			string main_tpl = null;

			if(p == null || (main_tpl = (string)p.get(MAIN_GUIDE_TEMPLATE_TAG)) == null)
				main_tpl = GUIDE_HTML_TEMPLATE;
	
			GuideLog.log.println ("Setting "+MAIN_GUIDE_TEMPLATE_PATH_TAG+" to "+guideDir+main_tpl);
			
			if(incApi != null) {
				incApi.SetIncidentArg(MAIN_GUIDE_TEMPLATE_PATH_TAG, guideDir+main_tpl, false);
				incApi.SetIncidentArg(MAIN_GUIDE_DETAILS_TEMPLATE_PATH_TAG, guideDir+GUIDE_DETAILS_HTML_TEMPLATE, false);
			}

			// Finally, merge the swizzled parts of the main template file and the html template file
			//--modifies template for next iteration of this function
			SwizzleGuidePropsIntoHTMLGuideTemplate(p, status, rownum, main_tpl, incrementRow, indexTags);

			return true;

		}
		
		// prints the properties to the guide log
		private static void debugPrintProperties(java.util.Properties props) {
			
			java.util.Enumeration names = props.propertyNames();
			string name = null;
			
			while(names.hasMoreElements()) {
				name = (string)names.nextElement();
				GuideLog.log.println(name+" = "+(string)props.get(name));
							 
			}
		}
		
		private static string convertSlashes(string @in) {
			if (@in == null)
				return null;

			// Every backslash is doubled, because the tokenizer returns the delimiters as tokens.
			// Example: "a\b" becomes "a\\b".
			if(com.ms.vjsharp.lang.StringImpl.indexOf(@in, '\\') > 0) {
				java.lang.StringBuffer buf = new java.lang.StringBuffer();
				java.util.StringTokenizer tok = new java.util.StringTokenizer(@in, "\\", true);
				string temp = null;
				
				while(tok.hasMoreElements()) {
					temp = tok.nextToken();
					if(com.ms.vjsharp.lang.StringImpl.equals(temp, "\\"))
						buf.append("\\\\");
					else
						buf.append(temp);
				}
				return buf.ToString();
			}
			else
				return @in;
		}
		
		/// flattens the attributes of an entity and of its child entities into a hashtable
		public static java.util.Hashtable ConvertXMLEntitiesToHash(XMLEntity ent) {
			if(flattenedXMLHash == null)
				flattenedXMLHash = new java.util.Hashtable();
			
			if(ent != null) {
				
				java.util.Enumeration attrs = ent.GetAttributes();
				while (attrs.hasMoreElements()) {
					
					XMLAttribute xmlattr = ((XMLAttribute)(attrs.nextElement()));
					// Hashtable rejects null keys and values, so attributes missing either one are
					// skipped.
					if(!(xmlattr.name == null) && !(xmlattr.value == null)) {
						flattenedXMLHash.put(xmlattr.name, xmlattr.value);
					}
				}
				
				// Children are flattened after the parent's own attributes, so a child attribute
				// with the same name replaces the parent's value.
				java.util.Enumeration ents = ent.GetEntities();
				
				while(ents.hasMoreElements())
					ConvertXMLEntitiesToHash((XMLEntity)(ents.nextElement()));
				
			}
			
			return flattenedXMLHash;
		}
		
		public static string ReplaceSpecialChars(string str, string newchar) {

			// Delimiters are dropped. Example: "disk/full now" with newchar " " gives "disk full
			// now".
			java.util.StringTokenizer st = 
				new java.util.StringTokenizer(str, ",.()&!<>~/:'\\$#{}\"%*`? ", false);

			// If the string holds only delimiters, there are no tokens and it is returned
			// unchanged.
			if(st.hasMoreElements())
				str = (string)st.nextElement();
			
			// first token is str
			string token = "";

			while(st.hasMoreElements()) {
				token = (string)st.nextElement();

				// this gets around tokenizing a '/' into a '' as first token
				if(com.ms.vjsharp.lang.StringImpl.length(str) > 1 && com.ms.vjsharp.lang.StringImpl.length(token) > 1)
					str += (newchar+token);
				// this allows us to pass 1 character fragments into the GT rule columns
				else 
					str += (token);
			}
			return str;
		}
		
		/// specialized method to return a specified number of words in a phrase joined by op
		/// number of words (-1 = first two words); clean replaces special characters
		public virtual string SplitWithBoolean(string sname, int numWords, 
		                                       string op, bool clean) {
			string result = "";
			string token = "";

			if(sname == null || op == null)
				return null;

			op = com.ms.vjsharp.lang.StringImpl.toUpperCase(op);
			
			// only one word?
			if(com.ms.vjsharp.lang.StringImpl.indexOf(sname, " ") != -1) {
			
				java.util.StringTokenizer st = new java.util.StringTokenizer(sname," ");
			
				// obtain first word in sname string
				if(st.hasMoreElements())
					result =  (string)st.nextElement();
				
				// user specified -1 to join the next word in phrase w/ op
				if(numWords == -1) {
					if(st.hasMoreElements()) {
						token = (string)st.nextElement();
						if(token != null && 
						   !com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(token, "AND") && 
						   !com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(token, "OR"))
							result +=  " " + op + " " + token;
					}
				}
				else {
					// handle a specific range of words in a phrase
					for(int i=1;i<numWords;i++)
						if(st.hasMoreElements()) {
							token = (string)st.nextElement();
							if(token != null && 
							   !com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(token, "AND") && 
							   !com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(token, "OR"))
								result +=  " " + op + " " + token;						
						}
				}
			}
			else
				result = sname;
		
			if(clean)
				return ReplaceSpecialChars(result, " ");
			else
				return result;
		}


		/// converts lines of name=value pairs into properties, or null if no lines were given
		private static java.util.Properties convertVectorToProperties(java.util.Vector v) {
			// A null vector gives null rather than empty properties, so callers have to check for
			// null.
			if(v == null)
				return null;

			java.util.Properties p = new java.util.Properties();

			string line, prop, val;
			int split=-1;
			for(int i=0;i<v.size();i++) {
				
				line = (string)v.elementAt(i);
				
				// Lines are split at the first '=', and lines without one are skipped. The name is
				// trimmed but the value is not. Example: "a = b=c" gives "a" → " b=c". A repeated
				// name keeps the last value.
				if((split=com.ms.vjsharp.lang.StringImpl.indexOf(line, "=")) != -1) {
					
					prop = com.ms.vjsharp.lang.StringImpl.substring(line,0,split);
					prop = com.ms.vjsharp.lang.StringImpl.trim(prop);
					val =  com.ms.vjsharp.lang.StringImpl.substring(line, (split+1), com.ms.vjsharp.lang.StringImpl.length(line));	
					p.put(prop, val);
				}
			}
			return p;
		
		}

/*************************************START UTILITY METHODS HERE****************************************/

		/// swizzles the hashtable data into the template lines, showing tags that were not swizzled
		public static java.util.Vector SwizzleHashDataIntoTemplate(java.util.Hashtable data, java.util.Vector template) {
			return SwizzleHashDataIntoTemplate(data, template, true);
		}

		public static java.io.InputStream extractFromArchive(string entry, 
		                                                     string mapName){
			// Null is returned for a null entry, a missing archive, a missing entry or an IO
			// error, and callers cannot tell these cases apart.
			if(entry == null)
				return null;

			string _mapPath = getMapPath(mapName);
			GuideLog.log.println("extractFromArchive("+entry+", "+_mapPath+")");

			java.io.File mapFile = new java.io.File(_mapPath);
			if (!mapFile.exists()) {
				GuideLog.log.println("no such map archive : "+_mapPath);
				return null;
			}
			try {
				java.util.zip.ZipFile file = new java.util.zip.ZipFile(_mapPath);
	
				if(file == null)
					return null;
			
				java.util.zip.ZipEntry zent = file.getEntry(entry);
			
				if(zent == null )
					return null;
				
				java.io.InputStream @in = file.getInputStream(zent);			
			
				// The buffer is sized from the entry's recorded size, and the loop reads until it
				// is full or read returns no more bytes.
				sbyte[] data = new sbyte[(int)zent.getSize()];
				int total = 0, incr = 0;
	
				while((incr = @in.read(data, total, data.Length - total)) > 0) 
					total += incr;
				// The entry is copied into memory first, so the returned stream stays readable
				// after the zip file is closed here.
				file.close();
				return new java.io.ByteArrayInputStream(data);
			}
			catch(java.io.IOException ioe) {
				com.peltevik.util.Log.printStackTrace(ioe);
				return null;
			}
		}
		
		/// no mapPath argument supplied - default to map the Application was started in
		public static java.util.Properties ExtractPropertiesFileFromArchive (string filename) {
			return ExtractPropertiesFileFromArchive(filename, null);
		}
		
  }

}
