using java.util;
using gnu.regexp;
using com.peltevik.util;

namespace com.peltevik.api
{
public partial class WndContextApi
{
	// Finds the iparent-th application window matching strParentRegexp, then the ichild-th control in it
	// whose text matches strChildRegexp; with tryAllParents, later matching application windows are tried
	// when that one has no such control. Returns the full text of the control, or null; the matching parts
	// of the window's title and of the control's text are kept for GetLastMainAppWindowMatch/GetLastAppWindowMatch.
	public virtual string MatchAppWindowText(
	         string strParentRegexp,
	         bool ignoreCaseParent,
	         int iparent,
	         string strChildRegexp,
	         bool ignoreCaseChild,
	         int ichild,
	         bool tryAllParents)
	{
		// Also empties windowTitles, which the ApplicationCallback below fills.
		nullMatchData();
		// mainPid stays -1 unless a control is found, so the PID getters never report an earlier
		// search.
		mainPid = -1;
		if (!isNativeAccessAllowed ()) {
			AuditLog.write(mc.bind("noNativeWindowAccess",
				"Native Access Denied:  Cannot retrieve window text."));
			return null;
		}
		if (strParentRegexp == null || strChildRegexp == null)
			return null;
		try
		{
			// With ignore case, pattern and window text are both lowercased rather than using a
			// case-insensitive flag.
			reParentRegexp = new RE(ignoreCaseParent ? strParentRegexp.ToLower() : strParentRegexp);
			reChildRegexp = new RE(ignoreCaseChild ? strChildRegexp.ToLower() : strChildRegexp);
		}
		catch(REException exception)
		{
			ApiLog.log.println("Exception caught:  "+exception);
			com.peltevik.util.Log.printStackTrace(exception);
			return null;
		}
		ApiLog.log.println("Looking for an application window matching \""+strParentRegexp+"\" from "+iparent+
			" with a control matching \""+strChildRegexp+"\" from "+ichild);

		ApplicationCallback applicationCallback = new ApplicationCallback(reParentRegexp,
			null, ignoreCaseParent, iparent, windowTitles);
		EnumWindows(applicationCallback, 0);
		Vector parents = applicationCallback.getMatchedWindows();
		// parents and windowTitles are read at the same index i, so both must list the matched
		// windows in the same order.
		for (int i = iparent; i < parents.size(); i++)
		{
			Hashtable info = (Hashtable)windowTitles.elementAt(i);
			WindowTextCallback childCallback = new WindowTextCallback(reChildRegexp, null, ichild, ignoreCaseChild);
			EnumChildWindows(((java.lang.Integer)parents.elementAt(i)).intValue(), childCallback, 0);
			if (childCallback.getFullWndMatch() != null)
			{
				string title = (string)info.get("title");
				// The title is matched again only to recover the matching part; positions come
				// from the lowercased text when case is ignored.
				REMatch m = reParentRegexp.getMatch(ignoreCaseParent ? title.ToLower() : title);
				strParentMatch = title.Substring(m.getStartIndex(), m.getEndIndex() - m.getStartIndex());
				strChildMatch = childCallback.getWndMatch();
				mainPid = java.lang.Long.parseLong((string)info.get("pid"));
				ApiLog.log.println("Matching application window = "+strParentMatch+"; matching text = "+strChildMatch+".");
				return childCallback.getFullWndMatch();
			}
			// Without tryAllParents only the iparent-th window is searched.
			if (!tryAllParents)
				break;
		}
		ApiLog.log.println("No matching application window text found.");
		return null;
	}
}
}
