/*
 * Collects the visible top-level windows whose title matches a pattern, working as an enumeration
 * callback. Each call checks one window and records its title, process id and, where found,
 * process name in the caller's vector, and it also remembers the window's handle. The match
 * numbered startIndex supplies the main process id, the full title and the matched part, which the
 * getters read once the enumeration ends. Every call returns true, so the enumeration is never
 * stopped early.
 */
using java.util;
using gnu.regexp;

namespace com.peltevik.api
{
	// Visits the visible top-level (application) windows: every title matching match, and not filter, is
	// added to windowTitles as { title, pid, processName }; the startIndex-th match (from 0) is the chosen one.
	public class ApplicationCallback : EnumWindowsProc
	{
		RE match;
		RE filter;
		bool ignoreCase;
		int startIndex;
		Vector windowTitles;
		Vector matchedWindows = new Vector();
		int count = 0;
		long mainPid = -1;
		string fullWndMatch = null;
		string wndMatch = null;

		public ApplicationCallback(RE match, RE filter, bool ignoreCase, int startIndex, Vector windowTitles)
		{
			this.match = match;
			this.filter = filter;
			this.ignoreCase = ignoreCase;
			this.startIndex = startIndex;
			this.windowTitles = windowTitles;
		}

		public override bool callback(int hwnd, int lparam)
		{
			if (!WndContextApi.IsWindowVisible(hwnd) || WndContextApi.GetParent(hwnd) != 0)
				return true;
			string title = WndContextApi.getWindowText(hwnd);
			if (title == null || title.Length == 0)
				return true;
			// Matching and filtering run on the lowercased title, while the stored title keeps its
			// original case.
			string text = ignoreCase ? title.ToLower() : title;
			if (filter != null && filter.getMatch(text) != null)
				return true;
			REMatch m = match.getMatch(text);
			if (m == null)
				return true;
			int[] pid = new int[1];
			WndContextApi.GetWindowThreadProcessId(hwnd, pid);
			Hashtable info = new Hashtable();
			info.put("title", title);
			info.put("pid", java.lang.Integer.toString(pid[0]));
			string processName = WndContextApi.GetProcessNameFromPID(java.lang.Integer.toString(pid[0]));
			if (processName != null)
				info.put("processName", processName);
			windowTitles.addElement(info);
			matchedWindows.addElement(new java.lang.Integer(hwnd));
			// count++ compares before incrementing, so startIndex 0 picks the first match, and a
			// startIndex past the last match leaves mainPid at -1 and both titles null.
			if (count++ == startIndex)
			{
				mainPid = pid[0];
				fullWndMatch = title;
				wndMatch = title.Substring(m.getStartIndex(), m.getEndIndex() - m.getStartIndex());
			}
			return true;
		}

		public virtual long getMainPid()
		{
			return mainPid;
		}

		public virtual Vector getAllWindowTitles()
		{
			return windowTitles;
		}

		// hwnds (Integer) of the matching windows, in the order found
		public virtual Vector getMatchedWindows()
		{
			return matchedWindows;
		}

		public virtual string getFullWndMatch()
		{
			return fullWndMatch;
		}

		public virtual string getWndMatch()
		{
			return wndMatch;
		}
	}
}
