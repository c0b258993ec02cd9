/*
 * Picks one control by its text while child windows are enumerated. Empty texts and texts that
 * match filter are skipped, and texts that match are counted. The text whose count equals start is
 * kept with its matched part, and the walk stops.
 */
using gnu.regexp;

namespace com.peltevik.api
{
	// Visits child windows (controls): the start-th text (from 0) matching match, and not filter, is the match.
	public class WindowTextCallback : EnumWindowsProc
	{
		RE match;
		RE filter;
		int start;
		bool ignoreCase;
		int count = 0;
		string fullWndMatch = null;
		string wndMatch = null;

		public WindowTextCallback(RE match, RE filter, int start, bool ignoreCase)
		{
			this.match = match;
			this.filter = filter;
			this.start = start;
			this.ignoreCase = ignoreCase;
		}

		public override bool callback(int hwnd, int lparam)
		{
			string title = WndContextApi.getWindowText(hwnd);
			if (title == null || title.Length == 0)
				return true;
			string text = ignoreCase ? title.ToLower() : title;
			if (filter != null && filter.getMatch(text) != null)
				return true;
			REMatch m = match.getMatch(text);
			// count rises only for matching texts, because of the short-circuit. With start 1, the
			// first match leaves count at 1 and is passed over, and the second is taken.
			if (m == null || count++ != start)
				return true;
			fullWndMatch = title;
			wndMatch = title.Substring(m.getStartIndex(), m.getEndIndex() - m.getStartIndex());
			return false;
		}

		public override bool isDone()
		{
			return fullWndMatch != null;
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
