/*
 * Writes a tab-indented XML document rooted at SUBFRAME one line at a time through a TextFile, and
 * can read such a file back into an XMLEntity tree. Each Start call writes an opening tag, pushes
 * its name on startendtags and raises TabCount. Each End call lowers TabCount, pops a name and
 * writes its closing tag, so starts and ends must nest. Begin must run before any write because it
 * creates the writer. End hands the plugin entity and any recorded errors or warnings to
 * XMLEntity.log with this frame, closes every tag still open, and closes the file.
 */
using System;
using java.io;
using java.util;

namespace com.peltevik.api
{
	public class MetaFrame
	{
		public TextFile mf;
		public FileOutputStream fileRef;
		public bool bSubSectionStarted = false;

		public string MetaFrameId = "TestMetaFrameId";
		public string SubFrameId = "0";
		public string encoding;

		/// <summary>
		/// Current nesting depth; AddTabs writes this many tabs before each line.
		/// </summary>
		public int TabCount = 0;
		public Stack startendtags;
		public XMLEntity pluginData;

		/// <summary>
		/// Error and warning entities gathered by the recordPlugin calls, written out only by End
		/// or printPluginErrors.
		/// </summary>
		public java.util.Vector javascriptErrors;

		/// <summary>
		/// Does not open a file, so Begin must be called before any write.
		/// </summary>
		public MetaFrame(string mfId, string sfId)
		{
			MetaFrameId = mfId;
			SubFrameId = sfId;
			bSubSectionStarted = false;
			startendtags = new Stack();
			pluginData = new XMLEntity("Plugins");

			javascriptErrors = new java.util.Vector();
		}

		public MetaFrame(string mfFilePath)
		{
			startendtags = new Stack();
			pluginData = new XMLEntity("Plugins");
			javascriptErrors = new java.util.Vector();
			Begin(mfFilePath);
		}

		public virtual string getFrameId() {
			return MetaFrameId;
		}

		/// <summary>
		/// Returns 1 after writing the prolog and opening the SUBFRAME root. Returns 0 if the file
		/// cannot be opened for writing, and then nothing is written.
		/// </summary>
		public virtual int Begin(string mfFilePath)
		{
			mf = new TextFile();

			if( !mf.OpenWrite(mfFilePath, false, "UTF8") ) {
				java.lang.System.@out.println("Error: Opening MetaFrame for writing: " + mfFilePath);
				return 0;
			}
		   	encoding = mf.getEncoding();
			encoding = (encoding != null ? encoding : java.lang.System.getProperty("file.encoding"));
			// The encoding attribute is written only when writeEncodingTag is set. It uses the
			// writer's encoding, or else the file.encoding property, and "utf8" in any case
			// becomes "UTF-8".
			if (encoding == null || !writeEncodingTag) {
				mf.Writeln("<?xml version=\"1.0\"?>");
			} else {
				if (encoding.Equals("utf8", StringComparison.OrdinalIgnoreCase))
					encoding = "UTF-8";

				mf.Writeln("<?xml version=\"1.0\" encoding=\"" + encoding + "\"?>");
			} // else

			mf.Writeln("<SUBFRAME>");

		    startendtags.push("SUBFRAME");
		    TabCount++;

			return 1;
		}

		public virtual void AddTabs()
		{
			for(int i=0; i<TabCount; i++)
			    mf.Write("\t");
		}

	    /// <summary>
	    /// Shared by every instance and false by default, so the prolog carries no encoding
	    /// attribute.
	    /// </summary>
	    public static bool writeEncodingTag=false;

		/**************************************************
		    Chew Characters that represent control characters:

			'<', any unicode whitespace, '&', ']:

			Replace with a singleton whitespace character.
			The last character replaced to prevent  ]]</...> or ]:
			TextParse parse error in the xml document.
		*/

		public static readonly char[] invalidChars =
			// unicode whitespace
			{ '\r', '\n', '\t', '\f', '\b', '\0', '\u0085', '\u00a0', '\u1680',
		// unicode another block of whitespace 0x2000 - 0x200a
		'\u2000','\u2001','\u2002','\u2003','\u2004','\u2005','\u2006','\u2007','\u2008','\u2009','\u200a',
		// unicode white space and memes of formatting unicode
		'\u2028', '\u2029', '\u202f', '\u205f', '\u3000',
		// unicode formatting characteres
	    '\u001d', '\u200b', '\u200c', '\u200d', '\ufeff',

	    // unicode qualified xml characters: <![CDATA[ ]] > </ data ]]>"
	    '<', '>', '/', '!', '&', '[', '"', '\'', ']' };

		public virtual void AddItem(string tag, string data)
		{
		   bool bneedscdata = false;
			string tagstring = XMLEntity.changeInvalidChars(tag);

			// Null data writes nothing, not even the indent.
			if(data == null)
				return;

		   	char[] ch = data.ToCharArray();

			// Every character listed in invalidChars becomes a space, so "a\nb&c" is written as "a
			// b c".
			for(int z = 0; z < ch.Length; z++) {
				for(int i = 0; i < invalidChars.Length; i++) {
					if(ch[z] == invalidChars[i]) {
						ch[z] = ' ';
					} // if
				} // for

				if( ch[z] == '<' || ch[z] == '>' || ch[z] == '&')
					bneedscdata = true;
	        } // for

	        data = new string(ch);
	        AddTabs();

	    	if( data.Length > 0 && data[data.Length - 1] == ']')
	      	  data = data + " ";

		    if(bneedscdata)
			    mf.Writeln("<" + tagstring + '>' + "<![CDATA[" + data + "]]></" + tagstring + '>');
		    else
	            mf.Writeln("<" + tagstring + '>' + data +'<' + '/' + tagstring + '>');
	    }

		/// <summary>
		/// Leading and trailing whitespace is trimmed before the text is written.
		/// </summary>
		public virtual void AddCharArrayItem(string tag, char[] data) {
			string str = new string(data);
			AddItem(tag, str.Trim());
		}

		/// <summary>
		/// Numbers are written in base 10 through the Java toString calls.
		/// </summary>
		public virtual void AddIntItem(string tag, int data) {
			AddItem(tag, java.lang.Integer.toString(data, 10));
		}

		public virtual void AddLongItem(string tag, long data) {
			AddItem(tag, java.lang.Long.toString(data, 10));
		}

		public virtual void AddDoubleItem(string tag, double data) {
			AddItem(tag, java.lang.Double.toString(data));
		}

		public virtual void AddFloatItem(string tag, float data) {
			AddItem(tag, java.lang.Float.toString(data));
		}

		/// <summary>
		/// Uses the platform default encoding from getSystemEncoding as the encoding attribute.
		/// </summary>
		public virtual void AddXref(string name, string type, string file, string fullPath, bool found) {
			AddXref(name, type, getSystemEncoding(), file, fullPath, found);
		}

		public virtual void AddXref(string name, string type, string encoding, string file, string fullPath, bool found) {
			// A null or empty type falls back to the tag txt.
			if (type == null || type.Equals("", StringComparison.OrdinalIgnoreCase))
				type="txt";

		    // A missing file is recorded as an interesting FILE_NOT_FOUND entity with no path
		    // item. The description and metaframe items are written in both cases, and then the
		    // entity is closed.
		    if (!found)
		        StartInterestingEntity(name, "FILE_NOT_FOUND");
			else {
			    if (encoding != null)
			        StartAttributeEntity(name, "isExternalReference", "YES", "encoding", encoding);
			    else
				    StartAttributeEntity(name, "isExternalReference", "YES");
				// Joins MetaFrameId, SubFrameId and file, adding one '/' wherever the next part
				// lacks a leading slash. With ids "m" and "0", both "a.txt" and "/a.txt" give
				// "m/0/a.txt".
				java.lang.StringBuffer sb=new java.lang.StringBuffer();
				sb.append(MetaFrameId);
				if (!SubFrameId.StartsWith("/", StringComparison.Ordinal))
					sb.append("/");
				sb.append(SubFrameId);
				if (!file.StartsWith("/", StringComparison.Ordinal))
					sb.append("/");
				sb.append(file);
			    AddItem(type, sb.ToString());
			} // else

			AddItem("description", fullPath);
			AddItem("metaframe", MetaFrameId);
			EndEntity();
		}

		/// <summary>
		/// Maps '&lt;', '&amp;' and '&gt;' to '-' and '!' to '_', and appends a space after a
		/// trailing ']', so "a&lt;b!]" becomes "a-b_] ".
		/// </summary>
		public virtual string changeInvalidChars(string data)
		{
			if (data==null)
				return null;

		   	char[] ch = data.ToCharArray();

			for (int i=0;i<ch.Length;i++)
				if (ch[i]=='<')
				    ch[i]='-';
				else if (ch[i]=='&')
				    ch[i]='-';
				else if (ch[i]=='>')
				    ch[i]='-';
				else if (ch[i]=='!')
				    ch[i]='_';

	        string ret=new string(ch);

	    	if( ret.Length > 0 && ret[ret.Length - 1] == ']')
	      	  ret = ret + " ";

			return ret;
		}

		/// <summary>
		/// Closes the innermost open tag and then every tag left on the stack, lowering TabCount
		/// once per tag. This leaves the document balanced however many Start calls were left open.
		/// </summary>
		public virtual void FinalEndSection() {
			TabCount--;
			AddTabs();

			string tag="";

			if (!startendtags.isEmpty()) {
			    ApiLog.log.println("startendtags is NOT empty...");
			    tag = (string)startendtags.pop();
			    mf.Writeln("</" + tag + ">");
			}

			while (!startendtags.empty()) {
	            ApiLog.log.println("FinalEndSection() is closing " + TabCount + " extra sections");
				TabCount--;
				AddTabs();
				tag = (string)startendtags.pop();
				mf.Writeln("</" + tag + ">");
			}
		}

		/// <summary>
		/// Each call must match an earlier Start. On an empty stack the pop throws
		/// EmptyStackException after TabCount has already been lowered.
		/// </summary>
		public virtual void EndSection() {
			TabCount--;
			AddTabs();
			string tag = (string)startendtags.pop();
			mf.Writeln("</" + tag + ">");
		}

		public virtual void StartDisplayGroup(string title) {
			AddTabs();
			// The title goes into the attribute unchanged, while the element name is always
			// displayGroup.
			mf.Writeln("<displayGroup TITLE=\"" + title + "\">");
			startendtags.push("displayGroup");
			TabCount++;
		}

		public virtual void EndDisplayGroup() {
			EndSection();
		}

		public virtual void StartEntity(string name)
		{
			AddTabs();

			// The converted name is what gets pushed, so the closing tag matches the opening one.
			string tag = XMLEntity.changeInvalidChars(name);

			mf.Writeln("<" + tag + ">");
			startendtags.push(tag);
		    TabCount++;
		}

		public virtual void StartAttributeEntity(string name, string attribute, string value)
		{
			AddTabs();

			string t = XMLEntity.changeInvalidChars(name);

			// Attribute names and values are written as given; only the element name is converted.
			mf.Writeln("<" + t + ' ' + attribute + "=\"" + value + "\" >");
			startendtags.push(t);
		    TabCount++;
		}

		public virtual void StartAttributeEntity(string name, string attr1, string val1,
		                                      string attr2, string val2)
		{
			AddTabs();

			string t = XMLEntity.changeInvalidChars(name);

			mf.Writeln("<" + t + ' ' + attr1 + "=\"" + val1 + "\" " + attr2 + "=\"" + val2 + "\" >");
			startendtags.push(t);
		    TabCount++;
		}

		public virtual void StartInterestingEntity(string name, string annotation)
		{
			AddTabs();

			string t = XMLEntity.changeInvalidChars(name);

			mf.Writeln("<"+t+" ISINTERESTING=\"YES\" ANNOTATION=\"" + annotation + "\">");
			startendtags.push(t);
		    TabCount++;
		}

		public virtual void EndEntity() {
		    EndSection();
		}

		/// <summary>
		/// Logs the Plugins entity first. A Javascript Errors entity, marked interesting, follows
		/// only when errors or warnings were recorded. Then every open tag and the file are closed,
		/// so nothing may be written afterward.
		/// </summary>
		public virtual void End() {

			pluginData.log(this);

			if (javascriptErrors.size() > 0) {
				XMLEntity jee=new XMLEntity("Javascript Errors");
				jee.SetInteresting("Map Has Javascript Errors");

				for (int i=0;i<javascriptErrors.size();i++)
					jee.AddEntity((XMLEntity)javascriptErrors.elementAt(i));

		        jee.log(this);
			}

		    FinalEndSection();
		    mf.Close();
		}

		/// <summary>
		/// Writes an opening and a closing tag with no content and always returns 1.
		/// </summary>
		public virtual int AddInterestingEntity(string name, string annotation) {
		    StartInterestingEntity(name, annotation);
		    EndEntity();
		    return (1);
		}

		public virtual void AddEntity(XMLEntity e) {
		    e.log(this);
		}

		public virtual void AddEntity(java.util.Enumeration e) {
		    while (e.hasMoreElements()) {
		        XMLEntity child = (XMLEntity)e.nextElement();
		        child.log(this);
			}
		}


		/// <summary>
		/// Each overload writes an interesting entity annotated failed, then the given name and
		/// value items in order, then the exception text as error_Message.
		/// </summary>
		public virtual void reportException(string apiName, java.lang.Exception ex) {

		    StartInterestingEntity(apiName, "failed");
		    AddItem("error_Message", ex.ToString());
		    EndEntity();
		}

			public virtual void reportException(string apiName, java.lang.Exception ex,
			                              string name, string value) {

		    StartInterestingEntity(apiName, "failed");
		    AddItem(name, value);
		    AddItem("error_Message", ex.ToString());
		    EndEntity();
		}

			public virtual void reportException(string apiName, java.lang.Exception ex,
			                              string name, string value,
			                              string name2, string value2) {

		    StartInterestingEntity(apiName, "failed");
		    AddItem(name, value);
		    AddItem(name2, value2);
		    AddItem("error_Message", ex.ToString());
		    EndEntity();
		}

			public virtual void reportException(string apiName, java.lang.Exception ex,
			                              string name, string value,
			                              string name2, string value2,
			                              string name3, string value3) {

		    StartInterestingEntity(apiName, "failed");
		    AddItem(name, value);
		    AddItem(name2, value2);
		    AddItem(name3, value3);
		    AddItem("error_Message", ex.ToString());
		    EndEntity();
		}


		/// <summary>
		/// Returns the text between the first character and the first '&gt;':
		/// "&lt;size&gt;12&lt;/size&gt;" gives "size", and "&lt;/size&gt;" gives "/size".
		/// </summary>
		public static string parseName(string ln) {
		    int i = ln.IndexOf('>');
		    if (i == -1)
		        return null;
		    return ln.Substring(1, i - 1);
		}

		/// <summary>
		/// Returns the text between the first '&gt;' and the last '&lt;', so
		/// "&lt;size&gt;12&lt;/size&gt;" gives "12".
		/// </summary>
		public static string parseValue(string ln) {
		    int i = ln.IndexOf('>');
		    if (i == -1)
		        return null;
			int j = ln.LastIndexOf('<');
			if (j == -1)
				return null;

		    return ln.Substring(i + 1, j - i - 1);
		}

		/// <summary>
		/// True for an opening line, where the name has no leading '/' and the line holds no
		/// matching closing tag. So "&lt;Plugins&gt;" is true and "&lt;size&gt;12&lt;/size&gt;" is
		/// false.
		/// </summary>
		public static bool isEntity(string name, string ln) {
		    if (name[0] == '/')
		        return false;

		    return (ln.IndexOf("</" + name + ">", StringComparison.Ordinal) == -1);
		}

		/// <summary>
		/// Rebuilds an XMLEntity tree from a file in the one-tag-per-line format written here. The
		/// first line is skipped, and the second must be exactly &lt;SUBFRAME&gt;, otherwise the
		/// result is null.
		/// </summary>
		public static XMLEntity load(string mfPath) {

			XMLEntity xe;
		    string ln;
			string name;
			string value;
		    Stack entityStack=new Stack();
		    XMLEntity parent=null;
		    int start;

			TextFile reader=new TextFile();
			reader.OpenRead(mfPath, "UTF8");
			ln = reader.Readln();
		    ln = reader.Readln();

		    if (ln == null || !ln.Equals("<SUBFRAME>"))
		        return null;

			xe = new XMLEntity("SUBFRAME");

		    while ((ln = reader.Readln()) != null) {

		        // Text before the first '<', such as indent tabs, is dropped. A line with no '<'
		        // makes the whole load return null.
		        start = ln.IndexOf('<');
		        if (start == -1)
		            return null;
		        ln = ln.Substring(start);
		        name =parseName(ln);

		        // An opening line saves the current entity and starts a child, and a closing line
		        // attaches that child to the saved parent and resumes the parent. Any other line
		        // becomes an attribute of the current entity. In a balanced file the root's own
		        // closing tag finds the stack empty and is ignored.
		        if (isEntity(name, ln)) {

		            entityStack.push(xe);
		            xe = new XMLEntity(name);

		        } else if (ln.StartsWith("</", StringComparison.Ordinal)) {
		            if (!entityStack.isEmpty())
		            {
		                // Peek and remove
		                parent = (XMLEntity)entityStack.pop();
		                // Add
		                parent.AddEntity(xe);
		                // Now we have the child
		                xe = parent;
		            }
				} else if (!ln.StartsWith("</", StringComparison.Ordinal)){
		            value = parseValue(ln);
		            xe.AddAttribute(name, value);
		        }
		    }
		    reader.Close();
		    return xe;
		}

		public virtual void recordPlugin(string name, string version) {
			// A null version is recorded as "no version".
			pluginData.	AddAttribute(name, version!=null ? version: "no version");
		}

		/// <summary>
		/// Errors and warnings share one list in call order, and the single-argument forms store
		/// the message as given.
		/// </summary>
		public virtual void recordPluginError(string error) {
			XMLEntity error_xe=new XMLEntity("Error");
			error_xe.AddAttribute("Error",error);

			javascriptErrors.addElement(error_xe);
		}

		public virtual void recordPluginWarning(string warning) {
			XMLEntity warning_xe=new XMLEntity("Warning");
			warning_xe.AddAttribute("Warning",warning);

			javascriptErrors.addElement(warning_xe);
		}

		/// <summary>
		/// A null map name or message is replaced by a placeholder string, so the entity always has
		/// all three attributes.
		/// </summary>
		public virtual void recordPluginWarning(string map, int lineNum, string warning) {
			string s_map=(map==null?"<null map name>":map);
			string s_warning=(warning==null?"<null warning>":warning);

			XMLEntity warning_xe=new XMLEntity("Warning");
			warning_xe.AddAttribute("Map",s_map);
			warning_xe.AddAttribute("Line Number",lineNum);
			warning_xe.AddAttribute("Warning",s_warning);

			javascriptErrors.addElement(warning_xe);
		}

		public virtual void recordPluginError(string map, int lineNum, string error) {
			string s_map=(map==null?"<null map name>":map);
			string s_error=(error==null?"<null error>":error);

			XMLEntity error_xe=new XMLEntity("Error");
			error_xe.AddAttribute("Map",s_map);
			error_xe.AddAttribute("Line Number",lineNum);
			error_xe.AddAttribute("Error",s_error);

			javascriptErrors.addElement(error_xe);
		}

		/// <summary>
		/// Prints the same plugin data and error entity that End logs, but to the given writer, and
		/// leaves the recorded lists unchanged.
		/// </summary>
		public virtual void printPluginErrors(PrintWriter @out) {
			pluginData.Print(@out);

			if (javascriptErrors.size() > 0) {
				XMLEntity jee=new XMLEntity("Javascript Errors");
				jee.SetInteresting("Map Has Javascript Errors");

				for (int i=0;i<javascriptErrors.size();i++)
					jee.AddEntity((XMLEntity)javascriptErrors.elementAt(i));
				jee.Print(@out);

			}
		}

		public virtual string getEncoding() {
			return encoding;
		}

		/// <summary>
		/// Reads the encoding of a reader over standard input, which is the platform default
		/// charset.
		/// </summary>
		public virtual string getSystemEncoding() {
		    InputStreamReader isr=new InputStreamReader(java.lang.System.@in);
		    return isr.getEncoding();
		}
	}
}
