using System;
using com.peltevik.util;

namespace com.peltevik.api {
	///<summary>
	/// Templates of the guide api. A template is a list of lines; swizzling replaces each tag [name] by the
	/// value of name in the data (tags without data stay when showUnswizzledTags, else they go), and keeps or
	/// drops the lines between "[if name]", "[else]" and "[endif]" lines (nested up to MAX_CONDITIONAL_LEVELS)
	/// as name has a value other than "" and "false". Property templates (.prp) are name=value lines.
	/// The HTML guide page (guideDir + template name) is built of one swizzled copy of the HTML template per
	/// guide element (row, section, box, heading, column labels); the row details go, one swizzled table
	/// template per row, into guideDir + guide_item_details_template.htm.
	///</summary>
	public partial class GuideApi {

		// tag of the details rows (HTML) in the details table template
		static string GUIDE_ROW_DETAILS_TAG = "GuideRowDetails";
		// number of lines of the last element written into the guide page
		static int lastGuideBlockSize = 0;

		/// the lines of a text entry of a map archive (null: the current map); empty if there is none
		public static java.util.Vector ExtractTextFileFromArchive(string file, string mapName) {
			java.util.Vector lines = new java.util.Vector();
			java.io.InputStream @in = extractFromArchive(file, mapName);
			// A missing entry yields an empty list, not null.
			if (@in == null)
				return lines;
			readLines(@in, lines);
			return lines;
		}

		/// the properties (name=value lines) of an entry of a map archive; empty if there is none
		public static java.util.Properties ExtractPropertiesFileFromArchive(string file, string mapName) {
			return convertVectorToProperties(ExtractTextFileFromArchive(file, mapName));
		}

		public static java.util.Vector SwizzleHashDataIntoTemplate(java.util.Hashtable data, java.util.Vector template, bool showUnswizzledTags) {
			if (template == null)
				return null;
			java.util.Vector result = new java.util.Vector();
			// Index 0 is the top level, which is always kept. Levels 1..MAX_CONDITIONAL_LEVELS
			// hold the open [if] blocks.
			bool[] keep = new bool[MAX_CONDITIONAL_LEVELS + 1];
			bool[] cond = new bool[MAX_CONDITIONAL_LEVELS + 1];
			int level = 0;
			keep[0] = true;
			for (int i = 0; i < template.size(); i++) {
				string line = (string)template.elementAt(i);
				string t = com.ms.vjsharp.lang.StringImpl.trim(line);
				// A directive counts only when the trimmed line starts with "[if " and ends with
				// "]". Tags are replaced in the untrimmed line, so indentation is kept.
				if (t.StartsWith("[if ", StringComparison.Ordinal) && t.EndsWith("]", StringComparison.Ordinal)) {
					// An [if] beyond MAX_CONDITIONAL_LEVELS opens no level, so its [else] and
					// [endif] act on the enclosing level.
					if (level < MAX_CONDITIONAL_LEVELS) {
						level++;
						// Cuts off "[if " and the closing "]". For "[if Foo]" (length 8),
						// Substring(4, 3) gives "Foo".
						cond[level] = isSet(data, com.ms.vjsharp.lang.StringImpl.trim(t.Substring(4, t.Length - 5)));
						// A level is kept only if its parent is kept, so a true condition inside a
						// dropped block stays dropped.
						keep[level] = keep[level - 1] && cond[level];
					}
					continue;
				}
				if (t.Equals("[else]")) {
					if (level > 0)
						keep[level] = keep[level - 1] && !cond[level];
					continue;
				}
				if (t.Equals("[endif]")) {
					// An [endif] without a matching [if] is ignored.
					if (level > 0)
						level--;
					continue;
				}
				if (keep[level])
					result.addElement(replaceTags(line, data, showUnswizzledTags));
			}
			return result;
		}

		/// swizzles the data into a property template; MaxGuideDetailCols becomes an Integer
		private static java.util.Properties swizzleHashDataIntoTemplateAndConvertToProperties(java.util.Hashtable data, java.util.Vector template, bool showUnswizzledTags) {
			java.util.Properties p = convertVectorToProperties(SwizzleHashDataIntoTemplate(data, template, showUnswizzledTags));
			// A null template gives null here, which becomes empty properties.
			if (p == null)
				return new java.util.Properties();
			string cols = (string)p.get(MAX_GUIDE_DETAIL_COLS_TAG);
			if (cols != null) {
				// The text value is removed before parsing, so a value that does not parse leaves
				// the property out entirely.
				p.remove(MAX_GUIDE_DETAIL_COLS_TAG);
				try {
					p.put(MAX_GUIDE_DETAIL_COLS_TAG, new java.lang.Integer(java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(cols))));
				}
				catch (java.lang.NumberFormatException) {
					GuideLog.log.println("bad "+MAX_GUIDE_DETAIL_COLS_TAG+" "+cols);
				}
			}
			return p;
		}

		/// appends the details of a row (each line a table row of up to cols cells separated by '|',
		/// empty cells filled with sep) swizzled into the table template tpl to the details page
		private static void swizzleDetailsVectorIntoHTMLTemplate(java.util.Vector details, string tpl, int cols, string status, string sep, int rownum) {
			if (details == null || details.size() == 0)
				return;
			java.lang.StringBuffer rows = new java.lang.StringBuffer();
			for (int i = 0; i < details.size(); i++) {
				// Runs of '|' count as one separator, so an empty middle cell shifts the later
				// cells left.
				java.util.StringTokenizer cells = new java.util.StringTokenizer((string)details.elementAt(i), "|");
				rows.append("<tr>");
				for (int c = 0; c < cols; c++) {
					string cell = null;
					if (cells.hasMoreTokens())
						cell = (c == cols - 1) ? cells.nextToken("") : cells.nextToken();
					if (cell != null && cell.StartsWith("|", StringComparison.Ordinal))
						cell = cell.Substring(1);
					rows.append("<td>").append((cell == null || cell.Length == 0) ? sep : cell).append("</td>");
				}
				rows.append("</tr>");
			}
			java.util.Hashtable data = new java.util.Hashtable();
			data.put(GUIDE_ROW_DETAILS_TAG, rows.ToString());
			data.put(GUIDE_ROW_NUM_TAG, java.lang.Integer.toString(rownum));
			data.put(GUIDE_ROW_STATUS_TAG, status == null ? "" : status);
			java.util.Vector block = SwizzleHashDataIntoTemplate(data, loadTemplate(tpl), false);
			for (int i = 0; i < block.size(); i++)
				vDetailsTemplate.addElement(block.elementAt(i));
			writeLines(guideDir + GUIDE_DETAILS_HTML_TEMPLATE, vDetailsTemplate);
		}

		/// adds one guide element to the guide page: the HTML template tpl swizzled with the properties
		/// (plus stepType = status and, with indexTags, guideRowNum = rownum); without incrementRow the
		/// element replaces the last one written
		private static void SwizzleGuidePropsIntoHTMLGuideTemplate(java.util.Properties p, string status, int rownum, string tpl, bool incrementRow, bool indexTags) {
			java.util.Hashtable data = new java.util.Hashtable();
			java.util.Enumeration names = p.keys();
			while (names.hasMoreElements()) {
				object name = names.nextElement();
				data.put(name, p.get(name).ToString());
			}
			if (status != null && status.Length > 0)
				data.put(GUIDE_ROW_STATUS_TAG, status);
			if (indexTags && rownum >= 0)
				data.put(GUIDE_ROW_NUM_TAG, java.lang.Integer.toString(rownum));
			java.util.Vector block = SwizzleHashDataIntoTemplate(data, loadTemplate(tpl), false);
			// Removes the previous element before appending, so lastGuideBlockSize must always be
			// the size of the last block appended.
			if (!incrementRow)
				for (int i = 0; i < lastGuideBlockSize && vGuideTemplate.size() > 0; i++)
					vGuideTemplate.removeElementAt(vGuideTemplate.size() - 1);
			for (int i = 0; i < block.size(); i++)
				vGuideTemplate.addElement(block.elementAt(i));
			lastGuideBlockSize = block.size();
			// The whole page is rewritten on every call.
			writeLines(guideDir + tpl, vGuideTemplate);
		}

		/// an HTML template: from the vendor template dir, else from the main guide map archive
		private static java.util.Vector loadTemplate(string tpl) {
			java.util.Vector lines = new java.util.Vector();
			java.io.File f = new java.io.File(templateDir + tpl);
			if (!f.exists())
				return ExtractTextFileFromArchive(tpl, mainGuideMapName);
			try {
				readLines(new java.io.FileInputStream(f), lines);
			}
			catch (java.io.IOException ioe) {
				com.peltevik.util.Log.printStackTrace(ioe);
			}
			return lines;
		}

		private static void readLines(java.io.InputStream @in, java.util.Vector lines) {
			try {
				java.io.BufferedReader reader = new java.io.BufferedReader(new java.io.InputStreamReader(@in, DEF_ENCODING));
				string line;
				while ((line = reader.readLine()) != null)
					lines.addElement(line);
				reader.close();
			}
			catch (java.io.IOException ioe) {
				com.peltevik.util.Log.printStackTrace(ioe);
			}
		}

		private static void writeLines(string path, java.util.Vector lines) {
			TextFile file = new TextFile();
			if (!file.OpenWrite(path, false, DEF_ENCODING)) {
				GuideLog.log.println("cannot write "+path);
				return;
			}
			for (int i = 0; i < lines.size(); i++)
				file.Writeln((string)lines.elementAt(i));
			file.Close();
		}

		private static bool isSet(java.util.Hashtable data, string name) {
			object v = (data == null) ? null : data.get(name);
			// A value of "false" in any case counts as unset, the same as "".
			return v != null && v.ToString().Length > 0 && !v.ToString().Equals("false", StringComparison.OrdinalIgnoreCase);
		}

		private static string replaceTags(string line, java.util.Hashtable data, bool showUnswizzledTags) {
			java.lang.StringBuffer result = new java.lang.StringBuffer();
			int pos = 0;
			while (pos < line.Length) {
				int open = line.IndexOf('[', pos);
				int close = (open < 0) ? -1 : line.IndexOf(']', open + 1);
				// A '[' with no ']' after it copies the rest of the line unchanged.
				if (close < 0) {
					result.append(line.Substring(pos));
					break;
				}
				string name = line.Substring(open + 1, close - open - 1);
				result.append(line.Substring(pos, open - pos));
				// Names that are empty or contain a space are never looked up and always stay in
				// the line as written. Other tags without data are dropped unless
				// showUnswizzledTags is set.
				object value = (data == null || name.Length == 0 || name.IndexOf(' ') >= 0) ? null : data.get(name);
				if (value != null)
					result.append(value.ToString());
				else if (showUnswizzledTags || name.Length == 0 || name.IndexOf(' ') >= 0)
					result.append(line.Substring(open, close - open + 1));
				pos = close + 1;
			}
			return result.ToString();
		}
	}
}
