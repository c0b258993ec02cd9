/*
 * Finds desktop windows whose text matches a regular expression and lists running processes
 * through USER32, KERNEL32 and PSAPI calls. The match methods reset shared match state, compile
 * the patterns, then pass callback objects to EnumWindows; the matched text and the owning process
 * ID they report are kept in fields and the static mainPid for the GetLast getters, and the
 * collected window list feeds GetAllWindowsInfo. MatchWindowText runs a second pass over parent
 * windows when the first pass finds nothing. Process lists come from a Tool Help snapshot on
 * non-NT kernels or from PSAPI on NT, cached for five seconds and shared by the name, PID and XML
 * helpers.
 */
using System.Runtime.InteropServices;
using java.util;
using gnu.regexp;
using com.peltevik.util;

namespace com.peltevik.api
{
public partial class WndContextApi : MapError
{
    RE reParentRegexp = null;
    RE reChildRegexp = null;
    /// <summary>
    /// Compiled from the caller's pattern on each MatchWindowText or MatchWindowTitleText call and
    /// handed to the enumeration callbacks; it holds the last compiled pattern between calls.
    /// </summary>
    RE reParentOrChildRegexp = null;
    string strParentMatch = null;
    string strChildMatch = null;
    /// <summary>
    /// Matched portion of window text from the last match call; nullMatchData sets it to null at
    /// the start of each call, and GetLastWindowMatch returns it.
    /// </summary>
    string strParentOrChildMatch = null;
    /// <summary>
    /// Static, so the process ID from the last match is shared by every instance; -1 is the
    /// starting value and the value each match call sets before it enumerates.
    /// </summary>
    static long mainPid = (long)-1;
	/// <summary>
	/// Filled only by MatchWindowTitleText, from the callback's full window list.
	/// </summary>
	Vector vWindowInfo = null;
	/// <summary>
	/// Entries gathered during a match call; GetAllWindowsInfo reads each one as a Hashtable with
	/// title, pid and processName keys. nullMatchData empties it, so it describes only the latest
	/// call.
	/// </summary>
	private Vector windowTitles = new Vector(10,10);

    [DllImport("USER32",CharSet=CharSet.Auto)]
    public static extern bool IsWindowVisible(int hwnd);

    [DllImport("USER32",CharSet=CharSet.Auto)]
    public static extern int GetParent(int hwnd);

    [DllImport("USER32",CharSet=CharSet.Auto)]
    public static extern int GetWindowThreadProcessId( int hwnd, [In, Out] int[] lpdwProcessId);

    [DllImport("KERNEL32",CharSet=CharSet.Auto)]
    public static extern int OpenProcess(int dwDesiredAccess,bool bInheritHandle,int lpdwProcessId);

    [DllImport("USER32",CharSet=CharSet.Auto)]
    public static extern int GetWindowTextLength(int hWin);

	[DllImport("KERNEL32",CharSet=CharSet.Auto)]
	public static extern bool CloseHandle(int handle);

   	[DllImport("PSAPI",CharSet=CharSet.Auto)]
	public static extern bool EnumProcesses([In, Out] int[] pidProcess, int cb, [In, Out] int[] cbNeeded);

    [DllImport("PSAPI",CharSet=CharSet.Auto)]
    public static extern bool EnumProcessModules(int hprocess,[In, Out] int[] pidModule,int cb,[In, Out] int[] cbNeeded);

    [DllImport("KERNEL32",CharSet=CharSet.Auto)]
    public static extern int CreateToolhelp32Snapshot(int dwFlags, int th32ProcessID);

    /// <summary>
    /// Rights requested by OpenProcess in GetProcessInfoNT so that the module handles and the
    /// module file name of each process can be read.
    /// </summary>
    public const int PROCESS_QUERY_INFORMATION = 0x0400;
	public const int PROCESS_VM_READ = 16;
    /// <summary>
    /// Requests the process list from CreateToolhelp32Snapshot; the process ID argument is ignored
    /// for this flag, so 0 is passed.
    /// </summary>
    public const int TH32CS_SNAPPROCESS = 2;

    /// <summary>
    /// These raw entry points take a System.Delegate or a StringBuilder; the public wrappers at the
    /// end of the class convert callback objects and StringBuffers before calling them.
    /// </summary>
    [DllImport("USER32", EntryPoint="EnumChildWindows", CharSet=CharSet.Auto)]
    private static extern bool EnumChildWindowsNative(int hWnd,
                            System.Delegate lpEnumFunc,
                            int lParam);

    [DllImport("USER32", EntryPoint="EnumWindows", CharSet=CharSet.Auto)]
    private static extern bool EnumWindowsNative(System.Delegate wndenmprc, int lparam);

    [DllImport("USER32", EntryPoint="GetClassName", CharSet=CharSet.Auto)]
    private static extern int GetClassNameNative(int hWin,
                            System.Text.StringBuilder lpClassName,
                            int nMaxCount);

    [DllImport("PSAPI", EntryPoint="GetModuleFileNameEx", CharSet=CharSet.Auto)]
    private static extern int GetModuleFileNameExNative(int pidProcess,
                                        int pidModule,
                                        System.Text.StringBuilder path,
                                        int length);

    [DllImport("USER32", EntryPoint="GetWindowText", CharSet=CharSet.Auto)]
    private static extern int GetWindowTextNative(int hwnd,
                                System.Text.StringBuilder lpsz,
                                int nChars);

    [DllImport("KERNEL32", EntryPoint="Process32First", CharSet=CharSet.Auto)]
    private static extern bool Process32FirstNative(int hSnapshot, [In, Out] PROCESSENTRY32.PROCESSENTRY32Helper lppe);

    [DllImport("KERNEL32", EntryPoint="Process32Next", CharSet=CharSet.Auto)]
    private static extern bool Process32NextNative(int hSnapshot, [In, Out] PROCESSENTRY32.PROCESSENTRY32Helper lppe);

    public WndContextApi() : base()
    {
    }

	/// <summary>
	/// Checked before any window enumeration; it returns true, so the match and error-window
	/// methods go on to the native calls.
	/// </summary>
	private static bool isNativeAccessAllowed () {
		return true;
	}

    /// <summary>
    /// Clears the previous call's results, including the shared windowTitles list, so a call that
    /// returns early leaves them null or empty rather than holding old matches.
    /// </summary>
    private void nullMatchData()
    {
	this.strParentMatch =  null;
	this.strChildMatch =  null;
	this.strParentOrChildMatch =  null;
	windowTitles.removeAllElements();
    }

public virtual string GetLastMainAppWindowMatch()
{
	return this.strParentMatch;
}

public virtual Vector GetAllWindowMatches()
{
	return windowTitles;
}

/// <summary>
/// Lists every window the application pass records, using a pattern that matches any text.
/// </summary>
public virtual XMLEntity GetAllWindowsInfo()
{
	return GetAllWindowsInfo(".*",null);
}

public virtual XMLEntity GetAllWindowsInfo(string strParentOrChildRegexp, string strFilterRegexp)
{
	ApiLog.log.println("GetAllWindowsInfo re = "+strParentOrChildRegexp+"; filter re = "+strFilterRegexp);

	ApiLog.log.println("Calling MatchWindowText");
	// Called for its side effect: the application pass fills windowTitles. The returned text is
	// not used here.
	string str = MatchWindowText(strParentOrChildRegexp, strFilterRegexp);

	ApiLog.log.println("Number of matching application windows = "+windowTitles.size());
	// With no collected windows the result is null, not an empty element. When the application
	// pass finds no full match, MatchWindowText empties windowTitles before its fallback pass,
	// which does not receive the list, so this branch is taken in that case too.
	if (windowTitles.size() == 0)
		return null;

	XMLEntity xmlEntity = new XMLEntity("WindowInformation");

	xmlEntity.AddAttribute("Number of Windows", ""+windowTitles.size());
	Hashtable hashTable = new Hashtable();

	// Children are numbered from 0 ("Window 0", "Window 1"), unlike the process elements in
	// GetProcessInfo, which start at 1.
	for(int ii=0;ii<windowTitles.size();ii++)
	{
		XMLEntity xmlEntity2 = new XMLEntity("Window "+ii);
		hashTable = (Hashtable)windowTitles.elementAt(ii);
		xmlEntity2.AddAttribute("windowTitle",(object)hashTable.get("title"));
		xmlEntity2.AddAttribute("processID",(object)hashTable.get("pid"));
		xmlEntity2.AddAttribute("processName",(object)hashTable.get("processName"));
		xmlEntity.AddEntity(xmlEntity2);
	}

	return xmlEntity;
}

public virtual string GetLastAppWindowMatch()
{
	return this.strChildMatch;
}


public virtual string GetLastWindowMatch()
{
	return this.strParentOrChildMatch;
}

/// <summary>
/// Delegates with case-insensitive matching and a start value of 0 for both patterns.
/// </summary>
public virtual string MatchAppWindowText(
         string strParentRegexp,
         string strChildRegexp)
{
	return MatchAppWindowText(strParentRegexp, true, 0,
            strChildRegexp, true, 0, true);
}

/// <summary>
/// Both PID getters read the same static field, so they report the process of whichever match call
/// ran last on any instance; after a call that returns before enumerating, the result is "-1".
/// </summary>
public static string GetLastAppWindowMatchPID()
{
	string str = new java.lang.Long(WndContextApi.mainPid).ToString();
	return str;
}

public static string GetLastWindowMatchPID()
{
	string str = new java.lang.Long(WndContextApi.mainPid).ToString();
	return str;
}

public virtual string MatchWindowTitleText(
         string strParentOrChildRegexp,
         string strFilterRegexp)
{
    return MatchWindowTitleText(strParentOrChildRegexp, true, 0, strFilterRegexp);
}

public virtual string MatchWindowTitleText(
         string strParentOrChildRegexp)
{
	return MatchWindowTitleText(strParentOrChildRegexp, true, 0, null);
}

public virtual string MatchWindowTitleText(
         string strParentOrChildRegexp,
         bool ignoreCaseParentOrChild,
         int iparentOrChild)
{
	return MatchWindowTitleText(strParentOrChildRegexp,
         ignoreCaseParentOrChild, iparentOrChild, null);
}

/// <summary>
/// Single-pass variant: only the application callback runs, its full window list is kept in
/// vWindowInfo, and no fallback over parent windows is tried. It returns the full matching window
/// text, or null for a null pattern, a pattern that fails to compile, or no match.
/// </summary>
public virtual string MatchWindowTitleText(
         string strParentOrChildRegexp,
         bool ignoreCaseParentOrChild,
         int iparentOrChild,
         string strFilterRegexp)
{

    nullMatchData();

    RE reFilterRegexp = null;
    string strMatch = null;

        // Reset before any early return, so the PID getters do not report a previous match.
        mainPid = -1;
        if (!isNativeAccessAllowed ()) {
            ApiLog.log.println("Native Access Denied:  Cannot retrieve window text.");
            return null;
        }

        if (strParentOrChildRegexp == null)
            return null;

        ApiLog.log.println("Filter regular expression = "+strFilterRegexp);

        try
    	{
            // Case is ignored by lowercasing the pattern text before it is compiled; the same flag
            // is also passed to the callback below.
            if (ignoreCaseParentOrChild){
                reParentOrChildRegexp =
                new RE(strParentOrChildRegexp.ToLower());
                if (strFilterRegexp != null)
                   reFilterRegexp = new RE(strFilterRegexp.ToLower());
            }
            else
            {
                reParentOrChildRegexp =
                new RE(strParentOrChildRegexp);
                if (strFilterRegexp != null)
                   reFilterRegexp = new RE(strFilterRegexp);
            }
        }
        catch(REException exception)
    	{
        	ApiLog.log.println("Exception caught:  "+exception);
            com.peltevik.util.Log.printStackTrace(exception);
            return null;
     	}


        ApiLog.log.println("Looking for a window matching:  \""+
                strParentOrChildRegexp+"\" starting from "+iparentOrChild+
                ((ignoreCaseParentOrChild) ? " ignoring case " : ""));
	if (strFilterRegexp != null)
            ApiLog.log.println("Using regexp filter:  " +
                strFilterRegexp);


	// The callback gets windowTitles by reference, so anything it stores there is visible through
	// GetAllWindowMatches and GetAllWindowsInfo after the call.
	ApplicationCallback applicationCallback = new ApplicationCallback(reParentOrChildRegexp,
                 reFilterRegexp, ignoreCaseParentOrChild, iparentOrChild,windowTitles);

	EnumWindows(applicationCallback, 0);

	mainPid = applicationCallback.getMainPid();

	vWindowInfo = applicationCallback.getAllWindowTitles();

        // The matched portion is copied into strParentOrChildMatch only when a full match exists.
        if ((strMatch=applicationCallback.getFullWndMatch()) != null)
    	{
	    if (strMatch != null)
        	ApiLog.log.println(
                	"Full line of matching window text = " +
                        strMatch+".");
            strParentOrChildMatch = applicationCallback.getWndMatch();
            if (strParentOrChildMatch != null)
               ApiLog.log.println("Matching portion of window text = " +
                        strParentOrChildMatch+".");
     	}

    return strMatch;
}

public virtual string MatchWindowText(
         string strParentOrChildRegexp,
         string strFilterRegexp)
{
	return MatchWindowText(strParentOrChildRegexp, true,0,
            strFilterRegexp);
}

public virtual string MatchWindowText(
         string strParentOrChildRegexp)
{
	return MatchWindowText(strParentOrChildRegexp, true,0,
            null);
}

public virtual string MatchWindowText(
         string strParentOrChildRegexp,
         bool ignoreCaseParentOrChild,
         int iparentOrChild)
{
	return MatchWindowText(strParentOrChildRegexp,
         ignoreCaseParentOrChild, iparentOrChild, null);
}

/// <summary>
/// Two-pass search. First the application callback goes through the top-level windows; a full match
/// there returns at once, with its PID in mainPid. Otherwise windowTitles is emptied and a
/// WindowTextCallback, wrapped in EnumParentWindowsProc, goes through the windows again with the
/// same compiled patterns and start value. The result is the full matching text, or null when
/// neither pass matches.
/// </summary>
public virtual string MatchWindowText(
         string strParentOrChildRegexp,
         bool ignoreCaseParentOrChild,
         int iparentOrChild,
         string strFilterRegexp)
{
    ApiLog.log.println("MatchWindowText called");

    nullMatchData();

    RE reFilterRegexp = null;
    string strMatch = null;

    mainPid = -1;
	if (!isNativeAccessAllowed ()) {
            AuditLog.write(mc.bind("noNativeWindowAccess",
                "Native Access Denied:  Cannot retrieve window text."));
            return null;
        }

        if (strParentOrChildRegexp == null)
        {
            ApiLog.log.println("strParentOrChildRegexp is null");
            return null;
        }

     ApiLog.log.println("MatchWindowText : Match RE  = "+strParentOrChildRegexp);
     ApiLog.log.println("MatchWindowText : Filter RE = "+strFilterRegexp);

        try
    	{
            if (ignoreCaseParentOrChild){
                reParentOrChildRegexp =
                new RE(strParentOrChildRegexp.ToLower());
                if (strFilterRegexp != null)
                   reFilterRegexp = new RE(strFilterRegexp.ToLower());
            }
            else
            {
                reParentOrChildRegexp =
                new RE(strParentOrChildRegexp);
                if (strFilterRegexp != null)
                   reFilterRegexp = new RE(strFilterRegexp);
            }
        }
        catch(REException exception)
    	{
            ApiLog.log.println("Exception caught:  "+exception);
            com.peltevik.util.Log.printStackTrace(exception);
            return null;
     	}

        ApiLog.log.println("Looking for a window matching:  \""+
                strParentOrChildRegexp+"\" starting from "+iparentOrChild+
                ((ignoreCaseParentOrChild) ? " ignoring case " : ""));
	if (strFilterRegexp != null)
            ApiLog.log.println("Using regexp filter:  " +
                strFilterRegexp);

	ApplicationCallback applicationCallback = new ApplicationCallback(reParentOrChildRegexp,
                 reFilterRegexp, ignoreCaseParentOrChild,  iparentOrChild,windowTitles);
	ApiLog.log.println("enum'ing windows");
	EnumWindows(applicationCallback, 0);

  	// Set from the first pass only; the fallback pass below does not change it.
  	mainPid = applicationCallback.getMainPid();

        if ((strMatch=applicationCallback.getFullWndMatch()) != null)
    	{
	    if (strMatch != null)
        	ApiLog.log.println(
                	"Full line of matching window text = " +
                        strMatch+".");
            strParentOrChildMatch = applicationCallback.getWndMatch();
            if (strParentOrChildMatch != null)
               ApiLog.log.println("Matching portion of window text = " +
                        strParentOrChildMatch+".");

            return strMatch;
     	}

       // Emptied so that entries from the unsuccessful first pass do not stay behind; the fallback
       // callback is not given the list.
       windowTitles.removeAllElements();

       WindowTextCallback windowTitleCallback = new
                WindowTextCallback(
                   reParentOrChildRegexp, reFilterRegexp, iparentOrChild,ignoreCaseParentOrChild);

       EnumParentWindowsProc parentWindowTitleCallback =
         new EnumParentWindowsProc(
                windowTitleCallback);
       EnumWindows(parentWindowTitleCallback, 0);

  	   if ((strMatch=windowTitleCallback.getFullWndMatch()) != null)
                ApiLog.log.println("Full line of matching window text = " +
                        strMatch+".");
           else
           {
                ApiLog.log.println("No matching window text (full text match) found.");
           }

           // Read even when no full match was found, so GetLastWindowMatch reflects the fallback
           // pass.
           strParentOrChildMatch = windowTitleCallback.getWndMatch();
           if (strParentOrChildMatch != null)
               ApiLog.log.println("Matching portion of text = "+
                strParentOrChildMatch+".");

    return strMatch;
}

/// <summary>
/// Goes through the top-level windows with an ErrorWindowCallback and returns the text that
/// callback reports. It leaves the match fields and mainPid untouched.
/// </summary>
public virtual string GetSystemErrorWindowText()
{
	if (!isNativeAccessAllowed ()) {
            AuditLog.write(mc.bind("noNativeWindowAccess",
                "Native Access Denied:  Cannot retrieve window text."));
            return null;
        }

        ApiLog.log.println("Looking for an Operating System error " +
                   "window and retrieving the text");

        ErrorWindowCallback errorWindowCallback = new ErrorWindowCallback();

        EnumParentWindowsProc errorWindowEnumProc =
         new EnumParentWindowsProc(
                errorWindowCallback);
        EnumWindows(errorWindowEnumProc, 0);

        return errorWindowCallback.getErrorText();

}

/// <summary>
/// The buffer is sized to the reported title length plus 255 characters of headroom, and its
/// capacity bounds the native copy.
/// </summary>
public static string getWindowText(int hwnd) {
	java.lang.StringBuffer bufWind=new java.lang.StringBuffer(WndContextApi.GetWindowTextLength(hwnd)+255);
	WndContextApi.GetWindowText(hwnd,bufWind,bufWind.capacity()+1);
	return bufWind.ToString();
}

/// <summary>
/// Reduces the cached process list to names, in snapshot order; a name appears more than once when
/// several processes run the same executable.
/// </summary>
public virtual Vector GetProcessNames() {

	Vector pInfo=new Vector();

	pInfo=GetPlatformProcessInfo();
	if(pInfo==null)
		return null;
	Vector names=new Vector();
	ProcessInfo pi=new ProcessInfo();
	for(int i=0;i<pInfo.size();i++) {
		pi=(ProcessInfo) pInfo.elementAt(i);
		names.addElement(pi.ProcessName);
	}
	return names;
}

/// <summary>
/// Wraps the process list in a ProcessInformation element that carries a count attribute and one
/// child per process, numbered from 1.
/// </summary>
public virtual XMLEntity GetProcessInfo()
{
	Vector pInfo=new Vector();

	pInfo=GetPlatformProcessInfo();
	if(pInfo==null)
		return null;

	XMLEntity xmlEntity = new XMLEntity("ProcessInformation");
	xmlEntity.AddAttribute("No of Processes", ""+pInfo.size());
	ProcessInfo pi=new ProcessInfo();
	for(int i=0;i<pInfo.size();i++)
	{
		XMLEntity xmlEntity2 = new XMLEntity("Process "+(i+1));
		pi=(ProcessInfo) pInfo.elementAt(i);
		xmlEntity2.AddAttribute("processID",(object)pi.ProcessID);
		xmlEntity2.AddAttribute("processName",(object)pi.ProcessName);
		xmlEntity.AddEntity(xmlEntity2);
	}

	return xmlEntity;
}

/// <summary>
/// Builds the same ProcessInformation element as GetProcessInfo, from the process list rather than
/// from window data.
/// </summary>
public virtual XMLEntity GetWindowInfo()
{
	Vector pInfo=new Vector();

	pInfo=GetPlatformProcessInfo();
	if(pInfo==null)
		return null;

	XMLEntity xmlEntity = new XMLEntity("ProcessInformation");
	xmlEntity.AddAttribute("No of Processes", ""+pInfo.size());
	ProcessInfo pi=new ProcessInfo();
	for(int i=0;i<pInfo.size();i++)
	{
		XMLEntity xmlEntity2 = new XMLEntity("Process "+(i+1));
		pi=(ProcessInfo) pInfo.elementAt(i);
		xmlEntity2.AddAttribute("processID",(object)pi.ProcessID);
		xmlEntity2.AddAttribute("processName",(object)pi.ProcessName);
		xmlEntity.AddEntity(xmlEntity2);
	}

	return xmlEntity;
}

/// <summary>
/// PIDs are compared as exact strings, so "0042" does not match a process stored as "42"; the first
/// match in snapshot order is returned.
/// </summary>
public static string GetProcessNameFromPID(string processID) {
	Vector pInfo=new Vector();
	pInfo=GetPlatformProcessInfo();
	if(pInfo==null)
		return null;
	ProcessInfo pi=new ProcessInfo();
	for(int i=0;i<pInfo.size();i++) {
		pi=(ProcessInfo) pInfo.elementAt(i);
		if(pi.ProcessID.Equals(processID))
			return pi.ProcessName;
	}
	return null;
}

/// <summary>
/// Names are compared ordinally without regard to case, so "NOTEPAD.EXE" finds "notepad.exe"; when
/// several processes share a name, the PID of the first in snapshot order is returned.
/// </summary>
public static string GetPIDFromProcessName(string processName) {
	Vector pInfo=GetPlatformProcessInfo();
	if(pInfo==null)
		return null;

	ProcessInfo pi=new ProcessInfo();
	for(int i=0;i<pInfo.size();i++) {
		pi=(ProcessInfo) pInfo.elementAt(i);
		if((pi!=null)&&(pi.ProcessName!=null)&&(string.Equals(pi.ProcessName, processName, System.StringComparison.OrdinalIgnoreCase)))
			return pi.ProcessID;
	}

	return null;
}

static Date processSnapshotTime = null;   // Time of last process snapshot
static Vector processSnapshot = null;     // Last process listing

/// <summary>
/// Every caller gets the same cached Vector object, not a copy, so any change a caller makes to it
/// shows up in later calls until the next refresh.
/// </summary>
public static Vector GetPlatformProcessInfo() {
    // It's fairly expensive to perform a process snapshot so we perform
    // one at most once every not-so-many seconds.
    if (processSnapshotTime == null)
	processSnapshotTime = new Date();
    else {
	Date now = new Date();
	long millis = now.getTime();
	long before = processSnapshotTime.getTime();
	// Example: after a snapshot at 10000 ms, a call at 13000 ms is below 15000 and returns the
	// cache, while a call at 15000 ms or later takes a new one. On the first call the time is only
	// set, and the snapshot is taken below.
	if (millis < before + 5 * 1000) {
	    if (processSnapshot != null)
		return processSnapshot;
	}
    }

    // Non-NT kernels list processes through a Tool Help snapshot; NT kernels use PSAPI.
    if (!OsType.hasNTkernel())
        processSnapshot = WndContextApi.GetProcessInfo9x();
    else
        processSnapshot = WndContextApi.GetProcessInfoNT();

    // The time is set again after the listing finishes, so the five-second window counts from
    // then.
    processSnapshotTime = new Date();
    ApiLog.log.println("Process Snapshot at : " + processSnapshotTime);

    // Each entry is also printed to standard output.
    for (int ii = 0; ii < processSnapshot.size(); ii++) {
	ProcessInfo foo = (ProcessInfo) processSnapshot.elementAt(ii);
	java.lang.System.@out.println(foo);
    }

    return processSnapshot;
}

/// <summary>
/// Walks a Tool Help process snapshot with Process32First and Process32Next, reusing one entry
/// struct whose fields the wrappers update at each step. Each process becomes a ProcessInfo holding
/// a decimal PID string and the executable name without its directory.
/// </summary>
public static Vector GetProcessInfo9x () {
	Vector pInfo=new Vector();
	int hSnapshot=WndContextApi.CreateToolhelp32Snapshot(TH32CS_SNAPPROCESS,0);
	// -1 is the invalid-handle value returned when no snapshot can be taken; the result is then an
	// empty list.
	if(hSnapshot!=-1) {
		PROCESSENTRY32 pe=new PROCESSENTRY32();
		// The size field has to be set before Process32First is called.
		pe.dwSize=340;
		bool res=WndContextApi.Process32First(hSnapshot,pe);
        while(res) {

			java.lang.Long Base = new java.lang.Long("4294967296");
			java.lang.Integer Integ = new java.lang.Integer(pe.th32ProcessID);
			java.lang.Long Const = new java.lang.Long((long) Integ.intValue());
			java.lang.Long Num = new java.lang.Long("-1");
			//far processes other than explorer can have negative PIDs
			//so PIDs are read into an Integer first in order to prevent an overflow
			//exception and negative PIDs are then converted to an "Unsigned" Long Value
			long PID = (Const.longValue() < 0) ? Base.longValue() - Num.longValue() * Const.longValue() : Const.longValue();
			ProcessInfo pi=new ProcessInfo();
			pi.ProcessID=PID.ToString();
			// Keeps only the text after the last backslash, so "C:\dir\app.exe" becomes "app.exe";
			// a bare name is used as it is.
			if (((pe.szExeFile.IndexOf('\\')) != -1))
	                    pi.ProcessName = pe.szExeFile.Substring(pe.szExeFile.LastIndexOf('\\')+1);
			else
				pi.ProcessName = pe.szExeFile;
			pInfo.addElement(pi);
			res=WndContextApi.Process32Next(hSnapshot,pe);
		}
	}
	bool chRes=WndContextApi.CloseHandle(hSnapshot);
    return pInfo;
}

/// <summary>
/// Lists processes through PSAPI: it gathers every PID, then opens each process, takes its first
/// module handle and reads that module's file name, keeping the part after the last backslash. A
/// process that cannot be opened is left out of the list.
/// </summary>
public static Vector GetProcessInfoNT () {
	Vector pInfo=new Vector();
	int[] pidProcess=new int[100];
	int[] cbNeeded=new int[10];
	int[] cbNeededModules=new int[10];
	int[] pidModule=new int[500];
	int module;
    int nActualLengthPath = 0;
	bool pidRes,moduleRes;

	//enum processes
	pidRes=WndContextApi.EnumProcesses(pidProcess,pidProcess.Length*4,cbNeeded);
	// Sizes are in bytes, 4 per PID. A full buffer may mean the list was cut short, so the array
	// is doubled and the call repeated: 100 slots give 400 bytes, and a reply of 400 grows the
	// array to 200 slots (800 bytes), until cbNeeded falls below the buffer size.
	while(pidRes && cbNeeded[0]>=pidProcess.Length*4) {
		pidProcess=new int[pidProcess.Length*2];
		pidRes=WndContextApi.EnumProcesses(pidProcess,pidProcess.Length*4,cbNeeded);
	}

	//enum modules of processes
	for(int i=1;i<(cbNeeded[0]/4);i++) {
		module=WndContextApi.OpenProcess(PROCESS_QUERY_INFORMATION | PROCESS_VM_READ,false,pidProcess[i]);
		if(module!=0) {
		 	// 2000 bytes covers the whole 500-entry module array at 4 bytes per handle.
		 	moduleRes=WndContextApi.EnumProcessModules(module,pidModule,2000,cbNeededModules);
			if(pidModule[0]!=0){
				java.lang.StringBuffer buf=new java.lang.StringBuffer(300);
				// Reads up to 200 characters of the first module's path into a buffer of capacity
				// 300.
				nActualLengthPath=WndContextApi.GetModuleFileNameEx(module,pidModule[0],buf,200);
				string path=buf.ToString();
				ProcessInfo pi=new ProcessInfo();
				pi.ProcessID=pidProcess[i].ToString();
				if (((path.IndexOf('\\')) != -1))
	                    pi.ProcessName = path.Substring(path.LastIndexOf('\\')+1);
			        else
				    pi.ProcessName = path;
				pInfo.addElement(pi);
			}
			// Each opened process handle is closed before the next PID is tried.
			WndContextApi.CloseHandle(module);
		}
	}
    return pInfo;
}

    /// <summary>
    /// Turns the callback object into the delegate the native call expects; a null callback is
    /// passed on as null. Every match and error-window search reaches the native enumeration
    /// through here.
    /// </summary>
    public static bool EnumWindows(EnumWindowsProc wndenmprc, int lparam) {
        System.Delegate callback = wndenmprc != null ? wndenmprc.getUrtCallback() : null;
        return EnumWindowsNative(callback, lparam);
    }

    /// <summary>
    /// The marshal helper hands the StringBuffer to the native call as a StringBuilder; the native
    /// character count is returned.
    /// </summary>
    public static int GetWindowText(int hwnd, java.lang.StringBuffer lpsz, int nChars) {
        return GetWindowTextNative(hwnd,
                com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(lpsz),
                nChars);
    }

    public static int GetClassName(int hWin, java.lang.StringBuffer lpClassName, int nMaxCount) {
        return GetClassNameNative(hWin,
                com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(lpClassName),
                nMaxCount);
    }

    /// <summary>
    /// Does the same delegate conversion as EnumWindows, for the child windows of one window.
    /// </summary>
    public static bool EnumChildWindows(int hWnd, EnumWindowsProc lpEnumFunc, int lParam) {
        System.Delegate callback = lpEnumFunc != null ? lpEnumFunc.getUrtCallback() : null;
        return EnumChildWindowsNative(hWnd, callback, lParam);
    }

    public static int GetModuleFileNameEx(int pidProcess, int pidModule, java.lang.StringBuffer path, int length) {
        return GetModuleFileNameExNative(pidProcess, pidModule,
                com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(path),
                length);
    }

    /// <summary>
    /// Marshals the entry into its helper struct, calls the native function, then copies the helper
    /// back so that the caller's struct holds the new process fields; Process32Next works the same
    /// way.
    /// </summary>
    public static bool Process32First(int hSnapshot, PROCESSENTRY32 lppe) {
        PROCESSENTRY32.PROCESSENTRY32Helper helper = lppe != null ? (PROCESSENTRY32.PROCESSENTRY32Helper) lppe.getUrtStruct() : null;
        bool ret = Process32FirstNative(hSnapshot, helper);
        if (lppe != null) lppe.copyToJavaStruct(helper);
        return ret;
    }

    public static bool Process32Next(int hSnapshot, PROCESSENTRY32 lppe) {
        PROCESSENTRY32.PROCESSENTRY32Helper helper = lppe != null ? (PROCESSENTRY32.PROCESSENTRY32Helper) lppe.getUrtStruct() : null;
        bool ret = Process32NextNative(hSnapshot, helper);
        if (lppe != null) lppe.copyToJavaStruct(helper);
        return ret;
    }

}
}
