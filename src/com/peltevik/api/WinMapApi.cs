using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace com.peltevik.api
{
/**
 * WinMapApi defines a class that encapsulates the Win32 API that Peltevik uses
 * to perform core operations.
 */

public class WinMapApi : MapApi
{
	/// <summary>
	/// Install path found under the map runner's registry key. It is cached only after a successful
	/// lookup, so a failed lookup is retried on the next call.
	/// </summary>
	private static string maprunnerInstallPath = null;

    /**
     * Call native code (motivede.dll) to enable status messages.
     */
    [DllImport("MOTIVEDE", EntryPoint = "mdl_enableMessages", CharSet = CharSet.Ansi)]
    public static extern void mdl_enableMessages( bool state );

    /**
     * Call native code (motivede.dll) to cancel the current request and signal that
	 * results should be returned.
     */
    [DllImport("MOTIVEDE", EntryPoint = "mdl_CancelRequest", CharSet = CharSet.Ansi)]
    public static extern void mdl_CancelRequest();
	
    /**
     * Native entry point in <code>kernel32.dll</code>.
     */
    [DllImport("KERNEL32", EntryPoint = "GetCurrentDirectory", CharSet = CharSet.Ansi)]
    private static extern int NativeGetCurrentDirectory(int bufLen, StringBuilder buf);

    /**
     * Native entry point in <code>kernel32.dll</code>.
     */
    [DllImport("KERNEL32", EntryPoint = "GetShortPathName", CharSet = CharSet.Ansi)]
    private static extern int NativeGetShortPathName(string longPath, StringBuilder shortPath, int bufSize);

    /**
     * Native entry point in <code>kernel32.dll</code>.
     */
    [DllImport("KERNEL32", EntryPoint = "SetCurrentDirectory", CharSet = CharSet.Ansi)]
    private static extern bool NativeSetCurrentDirectory(string path);

    /**
     * Native entry point in <code>motivede.dll</code>.
     */
    [DllImport("MOTIVEDE", EntryPoint = "mdl_FileAttribCmp", CharSet = CharSet.Ansi)]
    private static extern int NativeFileAttribCmp(string attribs1, string attribs2);

    /**
     * Native entry point in <code>motivede.dll</code>.
     */
    [DllImport("MOTIVEDE", EntryPoint = "mdl_StartEngine", CharSet = CharSet.Ansi)]
    private static extern int NativeStartEngine(string localHost, string mfid, int subid,
            bool _showProgress, string path, int pathlen, string regpath, int regpathlen, bool mrun );
    /// <summary>
    /// Passes each string through the marshal helper before the native call. The callers supply
    /// each path length separately, and StartEngine computes it from the same string.
    /// </summary>
    public static int mdl_StartEngine(string localHost, string mfid, int subid,
            bool _showProgress, string path, int pathlen, string regpath, int regpathlen, bool mrun ) {
            return NativeStartEngine(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(localHost),
                com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(mfid), subid,
                _showProgress, com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(path), pathlen,
                com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(regpath), regpathlen, mrun);
        }
	
    /**
     * Native entry point in <code>motivede.dll</code>.
     */
    [DllImport("MOTIVEDE", EntryPoint = "mdl_StopEngine", CharSet = CharSet.Ansi)]
    private static extern void NativeStopEngine(string outFileName);
    public static void mdl_StopEngine(string outFileName) {
            NativeStopEngine(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(outFileName));
        }

    /**
     * Native entry point in <code>motivede.dll</code>.
     */
    [DllImport("MOTIVEDE", EntryPoint = "mdl_sendUpdate", CharSet = CharSet.Ansi)]
    private static extern void NativeSendUpdate(string status);
    public static void mdl_sendUpdate(string status) {
            NativeSendUpdate(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(status));
        }

    /**
     * Calls <code>SetCurrentDirectory</code> in <code>kernel32.dll</code>.
     */
    public static bool SetCurrentDirectory(string path) {
            return NativeSetCurrentDirectory(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(path));
        }

    /**
     * Calls <code>GetCurrentDirectory</code> in <code>kernel32.dll</code>.
     */
    public static int GetCurrentDirectory(int bufLen, java.lang.StringBuffer buf) {
			// The caller's StringBuffer is marshalled to a StringBuilder for the native call.
			StringBuilder sb = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(buf);
            int retVal = NativeGetCurrentDirectory(bufLen, sb);
			return retVal;
        }

    /**
     * Calls <code>GetShortPathName</code> in <code>kernel32.dll</code>.
     */
    public static int GetShortPathName(string longPath, java.lang.StringBuffer shortPath, int bufSize) {
			StringBuilder sb = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(shortPath);
            int retVal = NativeGetShortPathName(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(longPath), sb, bufSize);
			return retVal;
        }

    /**
     * Native entry point in <code>motivede.dll</code>.
     */
    [DllImport("MOTIVEDE", EntryPoint = "mul_ShowPeltevikURL", CharSet = CharSet.Ansi)]
    private static extern int NativeShowPeltevikURL(string PagePath);
    public static int mul_ShowPeltevikURL(string PagePath) {
            return NativeShowPeltevikURL(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(PagePath));
        }

    /**
     * Calls <code>mdl_FileAttribCmp</code> in <code>motivede.dll</code>.
     */
    public static int mdl_FileAttribCmp(string attribs1, string attribs2) {
            return NativeFileAttribCmp(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(attribs1),
            	com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(attribs2));
        }

    /**
	 * Constructor for WinMapApi.
	 */
	public WinMapApi() {
	}

	/*	*************************
		Core Map API Functions
	*/

    /**
     * Enable or disable status messages.
     */
	public virtual void enableMessages( bool state ) {
		// The native side is switched first and the statusEnabled field afterwards.
		mdl_enableMessages( state );
        statusEnabled = state;
	}
	
	/**
	 * Gets the path to the Peltevik installation directory.
	 * @return a <code>String</code> value
	 */
	public static new string GetPeltevikInstallPath() {
		// The registry is searched only in map runner mode. Otherwise the MapApi lookup is always
		// used.
		if( mrunmode == true ) {
			if( maprunnerInstallPath != null )
				return maprunnerInstallPath;

			RegApi regApi = new RegApi();
			string peltevikRoot = null;
			string asmName = GetMotpref( "GlobalSettings", "APPKEY" );
			// When APPKEY is set, only that application's key is read. Otherwise the first ten
			// subkeys, indexes 0 to 9, are tried in order, and the first one with a MOTIVEROOT
			// value wins.
			if( asmName != null && asmName.Length > 0 ) {
				peltevikRoot = regApi.ReadValue( "HKLM\\SOFTWARE\\Peltevik\\Asst\\" + asmName, "MOTIVEROOT" );
			}
			else {
				for( int i = 0;i < 10;i++ ) {
					asmName = regApi.ReadSubkey( "HKLM\\SOFTWARE\\Peltevik\\Asst\\", i );
					peltevikRoot = regApi.ReadValue( "HKLM\\SOFTWARE\\Peltevik\\Asst\\" + asmName, "MOTIVEROOT" );
					if( peltevikRoot != null )
						break;
				}
			}
			if( peltevikRoot != null ) {
				ApiLog.log.println( "PeltevikRoot = " + peltevikRoot );
				maprunnerInstallPath = peltevikRoot;
				return peltevikRoot;
			}
			// The fallback is not cached, so the next call searches the registry again.
			return MapApi.GetPeltevikInstallPath();
		}

		return MapApi.GetPeltevikInstallPath();
	}
	
	public static void setMapRunnerMode( bool val ) {
		mrunmode = val;
	}

    /**
     * Call native code (kernel32.dll) to get/save the Peltevik Engine's current directory.
     */
    public override string GetCurrentDir() {
        // 260 matches GetMaxPath, the path limit this class assumes.
        java.lang.StringBuffer buf = new java.lang.StringBuffer(260);
        GetCurrentDirectory(260,buf);
		// The value is kept in currentDir so that StopEngine can restore it later.
		currentDir = buf.ToString();
        return currentDir;
    }

    /**
     * Call native code (kernel32.dll) to set/restore the Peltevik Engine's current directory.
     */
    public override void SetCurrentDir(string dir) {
        ApiLog.log.println("Setting cur dir to "+dir);
		SetCurrentDirectory( dir );
    }

    /**
     * Call native code (motivede.dll) to stop the Peltevik Engine.
     */
    [MethodImpl(MethodImplOptions.Synchronized)]
    public override void StopEngine() {
		// The saved directory is restored before the engine stops, whether or not the engine ever
		// started. This depends on an earlier GetCurrentDir call having set currentDir.
		SetCurrentDirectory( currentDir );
		if( EngineStarted ) {
			// The engine writes its output to the file named by the MFFILE_ARG_TAG argument.
			mdl_StopEngine( (string)mapArgs.get( MFFILE_ARG_TAG ) );
		}
		// The flag is cleared on every call, so a second stop does not call the native stop again.
		EngineStarted = false;
    }

    /**
     * Call native code (motivede.dll) to start the Peltevik Engine for this subframe, with the
     * work directory and the map runner's registry key; a test run shows no progress.
     * @return non-zero when the engine started.
     */
	public override int StartEngine( bool test ) {
		int subId = 0;
		try {
			// A subframe id that is not numeric falls back to 0.
			subId = java.lang.Integer.parseInt( GetSubFrameId() );
		}
		catch( java.lang.NumberFormatException ) {
		}
		// A test run never shows progress, whatever showProgress says.
		bool progress = showProgress && !test;
		// A null tmpDir or APPKEY is sent as an empty string with length 0 instead of as null.
		string path = ( tmpDir != null ) ? tmpDir : "";
		string asmName = GetMotpref( "GlobalSettings", "APPKEY" );
		string regpath = ( asmName != null && asmName.Length > 0 ) ? "HKLM\\SOFTWARE\\Peltevik\\Asst\\" + asmName : "";
		int rc = mdl_StartEngine( GetHostId(), GetMetaFrameId(), subId, progress, path, path.Length, regpath, regpath.Length, mrunmode );
		// Any non-zero return code counts as started. Messages are enabled only in that case, and
		// they follow the progress setting.
		EngineStarted = ( rc != 0 );
		if( EngineStarted )
			enableMessages( progress );
		return rc;
	}

	/*	*************************
		Map Host System Functions
	*/

    /**
     * Log general information about the machine the Peltevik Engine is running on
     * as a <code>host</code> entity.
     */
	public override void GetHostInfo() {
		// Logs the general system info under the entity name "host".
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((SystemApi)localApi.apiCache("systemapi")).GetGeneralInfo();
		ent.SetName("host");
		ent.log(mf);
	}

	/**
	 * Makes sure the API instance is loaded.
	 */
	public virtual object GetApiEx(string name) {
		return base.GetApi(name);
	}

    /**
     * Load the named api if it was not previously loaded.
	 * @param name API name
	 * @return an <code>Object</code> value
     */
	private object apiCache(string name) {
		// Every lookup goes through GetApi with the given name. The callers below cast the result
		// to the type they expect, so a name registered with another type throws
		// InvalidCastException at the call site.
		return GetApi(name);
	}

    /**
     * Compare the current registry value with the expected value and
     * add the results to the Peltevik Format object.
     * @param pathToKey Path to the registry key, for example &quot;HKLM\Software\&quot;.
     * @param ValueName Name of the value for which the data is being compared.
     * @param ExpectedValue Expected value data.
     * @return  MapRunner status value (<0 Analysis Error, 0 No Difference, 1 Difference(s) Found)
     */
	public virtual int CheckRegistryValue(string pathToKey, string ValueName, string ExpectedValue) {
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((RegApi)localApi.apiCache("regapi")).GetValue(pathToKey, ValueName);
		// A failed read gives -1, unless the reason is REG_VALUE_NOT_FOUND. A missing value falls
		// through and is reported below as a difference, with return value 1.
		if( ent.isInteresting && !ent.reason.Equals("REG_VALUE_NOT_FOUND", StringComparison.OrdinalIgnoreCase) ) {
			ent.SetName("CheckRegistryValue");
			mf.AddEntity(ent);
			return -1;
		}
		string value = ent.GetAttribute("value");
		bool flag = false;
		// Values are compared ordinally and ignoring case, so "ABC" matches "abc".
		if( value == null ) {
			mf.StartInterestingEntity("checkRegistryValue", "REG_VALUE_NOT_FOUND");
			flag = true;
		}
		else if( !value.Equals(ExpectedValue, StringComparison.OrdinalIgnoreCase) ) {
			mf.StartInterestingEntity("checkRegistryValue", "REG_VALUE_DIFFERENCES_FOUND");
			flag = true;
		}
		else mf.StartEntity("checkRegistryValue");

		mf.AddItem("keyPath", pathToKey);
		// Only a null name is written as "(Default)". CheckDefaultRegistryValue passes an empty
		// name, which is written as it is.
		if( ValueName != null ) mf.AddItem("valueName", ValueName);
		else mf.AddItem("valueName", "(Default)");
		// A match records the expected value alone. A difference records both values, and a
		// missing actual value is written as an empty string.
		if( !flag )
			mf.AddItem("value", ExpectedValue);
		else {
			mf.AddItem("expectedValue", ExpectedValue);
			if( value != null )
				mf.AddItem("actualValue", value);
			else mf.AddItem("actualValue", "");
		}
		mf.EndEntity();
		if( flag ) return 1;
		return 0;
	}

    /**
     * Compare the current default registry value with the expected value and
     * add the results to the Peltevik Format object.
     * Equivalent to CheckRegistryValue( pathToValue, "", ExpectedValue ).
     */
	public virtual int CheckDefaultRegistryValue(string pathToValue, string ExpectedValue) {
		// Passes an empty value name, not null.
		return CheckRegistryValue(pathToValue, "", ExpectedValue);
	}

    /**
     * Compare the current INI file entry with the expected value and
     * add the results to the Peltevik Format object.
     * @param section Section in which the expected value would reside.
     * @param valueName Name of the value for which the data is being compared.
     * @param expectedValue Expected value data.
     * @param iniFile Filename of the INI file.
     * @return  MapRunner status value (<0 Analysis Error, 0 No Difference, 1 Difference(s) Found)
     */
	public virtual int CheckIniFileEntry(string section, string valueName, string expectedValue, string iniFile) {
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((IniFileApi)localApi.apiCache("inifileapi")).GetEntry(section, valueName, iniFile);
		string value = null;
		int rtnVal = 0;
		// When the entry cannot be read, the result is -1 with the INI API's own reason. A null
		// value is also -1, but with UNABLE_TO_READ_ENTRY, so only a real mismatch returns 1.
		if( ent.isInteresting ) {
			mf.StartInterestingEntity("CheckIniFileEntry", ent.reason );
			rtnVal = -1;
		}
		else {
			value = ent.GetAttribute( "value" );
			if( value == null ) {
				mf.StartInterestingEntity("CheckIniFileEntry", "UNABLE_TO_READ_ENTRY");
				rtnVal = -1;
			}
			else if( !value.Equals(expectedValue, StringComparison.OrdinalIgnoreCase) ) {
				mf.StartInterestingEntity("CheckIniFileEntry", "DIFFERENCES_FOUND");
				rtnVal = 1;
			}
			else mf.StartEntity("CheckIniFileEntry");
		}
		mf.AddItem("iniFile",iniFile);
		mf.AddItem("section",section);
		mf.AddItem("valueName", valueName );
		mf.AddItem("expectedValue", expectedValue );
		// actualValue appears only for a mismatch. A match and either error case carry the
		// expected value alone.
		if( value != null && rtnVal == 1 )
			mf.AddItem("actualValue", value);
		mf.EndEntity();
		return rtnVal;
	}

    /**
     * Compare the current file properties with the expected values.
     * If the file does not exist, return a NOT_FOUND condition.
     * If the file is marked as exluded in the manifest, return an EXCLUDED condition.
     * Add the results to the Peltevik Format object.
     * @param FilePath Path to the file whose properties are being compared.
     * @param FileDate File modification date and time.
     * @param FileSize File length in bytes.
     * @param FileAttributes File attributes.
     * @param DIRID Root directory id.
     * @return  MapRunner status value (<0 Analysis Error, 0 No Difference, 1 Difference(s) Found)
     */
	public virtual int CheckFileProperties(string FilePath, string FileDate, string FileSize, string FileAttributes, int DIRID) {
		WinMapApi localApi = (WinMapApi)this;
		int rtnVal1 = 0;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).GetProperties( FilePath, DIRID );
		// The checks run in a fixed order: lookup failure (-1), then any missing property (-1),
		// then comparison (1 or 0). Each error entity carries all the expected values so the
		// report is complete without the file.
		if (ent.isInteresting)
		{	mf.StartInterestingEntity( "CheckFileProperties", ent.reason );
			mf.AddItem( "filePath", FilePath );
			mf.AddIntItem( "dirid", DIRID );
			mf.AddItem( "expectedDate", FileDate );
			mf.AddItem( "expectedSize", FileSize );
			mf.AddItem( "expectedAttributes", FileAttributes );
			mf.EndEntity();
			return -1;
		}
		string date = ent.GetAttribute( "date" );
		string size = ent.GetAttribute( "size" );
		string attributes = ent.GetAttribute( "attributes" );
		if (date == null || size == null || attributes == null)
		{	mf.StartInterestingEntity("CheckFileProperties", "GET_FILE_PROPERTIES FAILED");
			mf.AddItem( "filePath", FilePath );
			mf.AddIntItem( "dirid", DIRID );
			mf.AddItem( "expectedDate", FileDate );
			mf.AddItem( "expectedSize", FileSize );
			mf.AddItem( "expectedAttributes", FileAttributes );
			mf.EndEntity();
			return -1;
		}
		// Date and size are compared as text, ignoring case. Attributes are compared by the native
		// mdl_FileAttribCmp, where any non-zero result counts as different.
		if ( !date.Equals(FileDate, StringComparison.OrdinalIgnoreCase) || !size.Equals(FileSize, StringComparison.OrdinalIgnoreCase) ||
				mdl_FileAttribCmp( attributes, FileAttributes ) != 0 )
		{	mf.StartInterestingEntity("CheckFileProperties", "FILE_DIFFERENCES_FOUND");
			// Only the properties that differ are written, each as an expected and actual pair.
			mf.AddItem( "filePath", FilePath );
			mf.AddIntItem( "dirid", DIRID );
			if( !date.Equals(FileDate, StringComparison.OrdinalIgnoreCase) )
			{	mf.AddItem( "expectedDate", FileDate );
				mf.AddItem( "actualDate", date );
			}
			if( !size.Equals(FileSize, StringComparison.OrdinalIgnoreCase) )
			{	mf.AddItem( "expectedSize", FileSize );
				mf.AddItem( "actualSize", size );
			}
			if( mdl_FileAttribCmp( attributes, FileAttributes ) != 0 )
			{	mf.AddItem( "expectedAttributes", FileAttributes );
				mf.AddItem( "actualAttributes", attributes );
			}
			rtnVal1 = 1;
		}
		else
		{	mf.StartEntity("CheckFileProperties");
			mf.AddItem( "filePath", FilePath );
			mf.AddIntItem( "dirid", DIRID );
			mf.AddItem( "expectedDate", FileDate );
			mf.AddItem( "expectedSize", FileSize );
			mf.AddItem( "expectedAttributes", FileAttributes );
		}
		mf.EndEntity();

		return rtnVal1;
    }

    /**
     * Compare the current file properties and file version info with the expected values.
     * If the file does not exist, return a NOT_FOUND condition.
     * If the file is marked as exluded in the manifest, return an EXCLUDED condition.
     * Add the results to the Peltevik Format object.
     * @param FilePath Path to the file whose properties are being compared.
     * @param FileDate File modification date and time.
     * @param FileSize File length in bytes.
     * @param FileAttributes File attributes.
     * @param ProductVersion File Product Version.
     * @param FileVersion File Version.
     * @param DIRID Root directory id.
     * @return  MapRunner status value (<0 Analysis Error, 0 No Difference, 1 Difference(s) Found)
     */
	public virtual int CheckFilePropertiesAndVersions(string FilePath, string FileDate, string FileSize,
				string FileAttributes, string ProductVersion, string FileVersion, int DIRID) {
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).GetPropertiesAndVersions( FilePath, DIRID );
		if (ent.isInteresting)
		{	mf.StartInterestingEntity( "CheckFilePropertiesAndVersions", ent.reason );
			mf.AddItem( "filePath", FilePath );
			mf.AddIntItem( "dirid", DIRID );
			mf.AddItem( "expectedDate", FileDate );
			mf.AddItem( "expectedSize", FileSize );
			mf.AddItem( "expectedAttributes", FileAttributes );
			mf.AddItem( "expectedProductVersion", ProductVersion );
			mf.AddItem( "expectedFileVersion", FileVersion );
			mf.EndEntity();
			return -1;
		}
		string date = ent.GetAttribute( "date" );
		string size = ent.GetAttribute( "size" );
		string attributes = ent.GetAttribute( "attributes" );
		string productVersion = ent.GetAttribute( "productVersion" );
		string fileVersion = ent.GetAttribute( "fileVersion" );
		// Missing properties are checked before missing versions, so a file lacking both is
		// reported as GET_FILE_PROPERTIES FAILED.
		if (date == null || size == null || attributes == null)
		{	mf.StartInterestingEntity("CheckFilePropertiesAndVersions", "GET_FILE_PROPERTIES FAILED");
			mf.AddItem( "filePath", FilePath );
			mf.AddIntItem( "dirid", DIRID );
			mf.AddItem( "expectedDate", FileDate );
			mf.AddItem( "expectedSize", FileSize );
			mf.AddItem( "expectedAttributes", FileAttributes );
			mf.AddItem( "expectedProductVersion", ProductVersion );
			mf.AddItem( "expectedFileVersion", FileVersion );
			mf.EndEntity();
			return -1;
		}
		else if (productVersion == null || fileVersion == null)
		{	mf.StartInterestingEntity("CheckFilePropertiesAndVersions", "VERSION_INFO_NOT_FOUND");
			mf.AddItem( "filePath", FilePath );
			mf.AddIntItem( "dirid", DIRID );
			mf.AddItem( "expectedDate", FileDate );
			mf.AddItem( "expectedSize", FileSize );
			mf.AddItem( "expectedAttributes", FileAttributes );
			mf.AddItem( "expectedProductVersion", ProductVersion );
			mf.AddItem( "expectedFileVersion", FileVersion );
			mf.EndEntity();
			return -1;
		}
		// A difference in any one of the five values gives 1. Only the differing ones are listed.
		if ( !date.Equals(FileDate, StringComparison.OrdinalIgnoreCase) || !size.Equals(FileSize, StringComparison.OrdinalIgnoreCase) ||
				mdl_FileAttribCmp( attributes, FileAttributes ) != 0 || !productVersion.Equals(ProductVersion, StringComparison.OrdinalIgnoreCase) ||
				!fileVersion.Equals(FileVersion, StringComparison.OrdinalIgnoreCase) )
		{	mf.StartInterestingEntity("CheckFilePropertiesAndVersions", "FILE_DIFFERENCES_FOUND");
			mf.AddItem( "filePath", FilePath );
			mf.AddIntItem( "dirid", DIRID );
			if( !date.Equals(FileDate, StringComparison.OrdinalIgnoreCase) )
			{	mf.AddItem( "expectedDate", FileDate );
				mf.AddItem( "actualDate", date );
			}
			if( !size.Equals(FileSize, StringComparison.OrdinalIgnoreCase) )
			{	mf.AddItem( "expectedSize", FileSize );
				mf.AddItem( "actualSize", size );
			}
			if( mdl_FileAttribCmp( attributes, FileAttributes ) != 0 )
			{	mf.AddItem( "expectedAttributes", FileAttributes );
				mf.AddItem( "actualAttributes", attributes );
			}
			if( !productVersion.Equals(ProductVersion, StringComparison.OrdinalIgnoreCase) )
			{	mf.AddItem( "expectedProductVersion", ProductVersion );
				mf.AddItem( "actualProductVersion", productVersion );
			}
			if( !fileVersion.Equals(FileVersion, StringComparison.OrdinalIgnoreCase) )
			{	mf.AddItem( "expectedFileVersion", FileVersion );
				mf.AddItem( "actualFileVersion", fileVersion );
			}
			mf.EndEntity();
			return 1;
		}
		else
		{	mf.StartEntity("CheckFilePropertiesAndVersions");
			mf.AddItem( "filePath", FilePath );
			mf.AddIntItem( "dirid", DIRID );
			mf.AddItem( "expectedDate", FileDate );
			mf.AddItem( "expectedSize", FileSize );
			mf.AddItem( "expectedAttributes", FileAttributes );
			mf.AddItem( "expectedProductVersion", ProductVersion );
			mf.AddItem( "expectedFileVersion", FileVersion );
		}
		mf.EndEntity();
		return 0;
    }

    /**
     * Compare the current file version information with the expected values.
     * If the file does not exist, return a NOT_FOUND condition.
     * If the file is marked as exluded in the manifest, return an EXCLUDED condition.
     * Add the results to the Peltevik Format object.
     * @param FilePath Path to the file whose properties are being compared.
     * @param ProductVersion File Product Version.
     * @param FileVersion File Version.
     * @param DIRID Root directory id.
     * @return  MapRunner status value (<0 Analysis Error, 0 No Difference, 1 Difference(s) Found)
     */
	public virtual int CheckFileVersions(string FilePath, string ProductVersion, string FileVersion, int DIRID) {
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).GetPropertiesAndVersions( FilePath, DIRID );
		if (ent.isInteresting)
		{	mf.StartInterestingEntity( "CheckFileVersions", ent.reason );
			mf.AddItem( "filePath", FilePath );
			mf.AddIntItem( "dirid", DIRID );
			mf.AddItem( "expectedProductVersion", ProductVersion );
			mf.AddItem( "expectedFileVersion", FileVersion );
			mf.EndEntity();
			return -1;
		}
		// Date, size and attributes are ignored here. Only the two version strings are compared,
		// ignoring case.
		string productVersion = ent.GetAttribute( "productVersion" );
		string fileVersion = ent.GetAttribute( "fileVersion" );
		if (productVersion == null || fileVersion == null)
		{	mf.StartInterestingEntity("CheckFileVersions", "VERSION_INFO_NOT_FOUND");
			mf.AddItem( "filePath", FilePath );
			mf.AddIntItem( "dirid", DIRID );
			mf.AddItem( "expectedProductVersion", ProductVersion );
			mf.AddItem( "expectedFileVersion", FileVersion );
			mf.EndEntity();
			return -1;
		}
		if ( !productVersion.Equals(ProductVersion, StringComparison.OrdinalIgnoreCase) || !fileVersion.Equals(FileVersion, StringComparison.OrdinalIgnoreCase) )
		{	mf.StartInterestingEntity("CheckFileVersions", "FILE_DIFFERENCES_FOUND");
			mf.AddItem( "filePath", FilePath );
			mf.AddIntItem( "dirid", DIRID );
			if( !productVersion.Equals(ProductVersion, StringComparison.OrdinalIgnoreCase) )
			{	mf.AddItem( "expectedProductVersion", ProductVersion );
				mf.AddItem( "actualProductVersion", productVersion );
			}
			if( !fileVersion.Equals(FileVersion, StringComparison.OrdinalIgnoreCase) )
			{	mf.AddItem( "expectedFileVersion", FileVersion );
				mf.AddItem( "actualFileVersion", fileVersion );
			}
			mf.EndEntity();
			return 1;
		}
		else
		{	mf.StartEntity("CheckFileVersions");
			mf.AddItem( "filePath", FilePath );
			mf.AddIntItem( "dirid", DIRID );
			mf.AddItem( "expectedProductVersion", ProductVersion );
			mf.AddItem( "expectedFileVersion", FileVersion );
		}
		mf.EndEntity();
		return 0;
    }

    /**
     * Compare the current file version and file size information with the expected values.
     * If the file does not exist, return a NOT_FOUND condition.
     * If the file is marked as exluded in the manifest, return an EXCLUDED condition.
     * Add the results to the Peltevik Format object.
     * @param FilePath Path to the file whose properties are being compared.
     * @param ProductVersion File Product Version.
     * @param FileVersion File Version.
     * @param FileSize File size.
     * @param DIRID Root directory id.
     * @return  MapRunner status value (<0 Analysis Error, 0 No Difference, 1 Difference(s) Found)
     */
	public virtual int CheckFileVersionsAndSize(string FilePath, string ProductVersion, 
						string FileVersion, string FileSize, int DIRID) {
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).GetPropertiesAndVersions( FilePath, DIRID );
		// The entities use the name "CheckFileVersions", the same as CheckFileVersions itself.
		// Only the extra file size items tell the two apart in the output.
		if (ent.isInteresting)
		{	mf.StartInterestingEntity( "CheckFileVersions", ent.reason );
			mf.AddItem( "filePath", FilePath );
			mf.AddIntItem( "dirid", DIRID );
			mf.AddItem( "expectedProductVersion", ProductVersion );
			mf.AddItem( "expectedFileVersion", FileVersion );
			mf.AddItem( "expectedFileSize", FileSize );
			mf.EndEntity();
			return -1;
		}
		string productVersion = ent.GetAttribute( "productVersion" );
		string fileVersion = ent.GetAttribute( "fileVersion" );
		// The size is compared as text, ignoring case, but only after the two versions have been
		// found. Missing version info gives -1 before the size is looked at.
		string fileSize = ent.GetAttribute( "size" );
		if (productVersion == null || fileVersion == null)
		{	mf.StartInterestingEntity("CheckFileVersions", "VERSION_INFO_NOT_FOUND");
			mf.AddItem( "filePath", FilePath );
			mf.AddIntItem( "dirid", DIRID );
			mf.AddItem( "expectedProductVersion", ProductVersion );
			mf.AddItem( "expectedFileVersion", FileVersion );
			mf.AddItem( "expectedFileSize", FileSize );
			mf.EndEntity();
			return -1;
		}
		if ( !productVersion.Equals(ProductVersion, StringComparison.OrdinalIgnoreCase) || !fileVersion.Equals(FileVersion, StringComparison.OrdinalIgnoreCase) || !fileSize.Equals(FileSize, StringComparison.OrdinalIgnoreCase) )
		{	mf.StartInterestingEntity("CheckFileVersions", "FILE_DIFFERENCES_FOUND");
			mf.AddItem( "filePath", FilePath );
			mf.AddIntItem( "dirid", DIRID );
			if( !productVersion.Equals(ProductVersion, StringComparison.OrdinalIgnoreCase) )
			{	mf.AddItem( "expectedProductVersion", ProductVersion );
				mf.AddItem( "actualProductVersion", productVersion );
			}
			if( !fileVersion.Equals(FileVersion, StringComparison.OrdinalIgnoreCase) )
			{	mf.AddItem( "expectedFileVersion", FileVersion );
				mf.AddItem( "actualFileVersion", fileVersion );
			}
			if( !fileSize.Equals(FileSize, StringComparison.OrdinalIgnoreCase) )
			{	mf.AddItem("expectedFileSize", FileSize);
				mf.AddItem("actualFileSize", fileSize);
			}
			mf.EndEntity();
			return 1;
		}
		else
		{	mf.StartEntity("CheckFileVersions");
			mf.AddItem( "filePath", FilePath );
			mf.AddIntItem( "dirid", DIRID );
			mf.AddItem( "expectedProductVersion", ProductVersion );
			mf.AddItem( "expectedFileVersion", FileVersion );
			mf.AddItem( "expectedFileSize", FileSize );
		}
		mf.EndEntity();
		return 0;
    }

    /**
     * Check for the presence of a file. If it does not exist, return a NOT_FOUND condition.
     * If the file is marked as exluded in the manifest, return an EXCLUDED condition.
     * The results are added to the Peltevik Format object.
     * @param FilePath Path of the file whose existence will be checked.
     * @param DIRID Root directory id.
     * @return  MapRunner status value (<0 Analysis Error, 0 No Difference, 1 Difference(s) Found)
     */
	public virtual int CheckFileExists(string FilePath, int DIRID) {
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).FileExists( FilePath, DIRID );
		// The entity is logged before it is classified. A file that is not found gives 1 and is
		// checked first; an excluded file gives -1.
		ent.SetName("CheckFileExists");
		ent.log(mf);
		if( ((FileApi)localApi.apiCache("fileapi")).FileNotFound( ent ) ) return 1;
		if( ((FileApi)localApi.apiCache("fileapi")).FileExcluded( ent ) ) return -1;
		return 0;
	}

    /**
     * Compare the current directory attributes with the expected attributes. 
     * If the directory does not exist, return a NOT_FOUND condition.
     * If the directory is marked as exluded in the manifest, return an EXCLUDED condition.
     * Add the results to the Peltevik Format object.
     * @param DirPath Path to the directory whose attributes are being compared.
     * @param DirAttributes Directory attributes.
     * @param DIRID Root directory id.
     * @return  MapRunner status value (<0 Analysis Error, 0 No Difference, 1 Difference(s) Found)
     */
	public virtual int CheckDirectoryAttributes(string DirPath, string DirAttributes, int DIRID) {
		WinMapApi localApi = (WinMapApi)this;
		int rtnVal = 0;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).GetDirAttrs( DirPath, DIRID );
		// A failed lookup gives -1. Otherwise only the native attribute comparison decides between
		// 1 and 0.
		if ( ent.isInteresting )
		{	mf.StartInterestingEntity( "CheckDirectoryAttributes", ent.reason );
			mf.AddItem( "dirPath", DirPath );
			mf.AddIntItem( "dirid", DIRID );
			mf.AddItem( "expectedAttributes", DirAttributes );
			mf.EndEntity();
			return -1;
		}
		string attributes = ent.GetAttribute( "attributes" );
		if( mdl_FileAttribCmp( attributes, DirAttributes ) != 0 )
		{	mf.StartInterestingEntity("CheckDirectoryAttributes", "DIR_DIFFERENCES_FOUND");
			mf.AddItem( "dirPath", DirPath );
			mf.AddIntItem( "dirid", DIRID );
			mf.AddItem("expectedAttributes", DirAttributes);
			mf.AddItem( "actualAttributes", attributes );
			rtnVal = 1;
		}
		else
		{	mf.StartEntity("CheckDirectoryAttributes");
			mf.AddItem( "dirPath", DirPath );
			mf.AddIntItem( "dirid", DIRID );
			mf.AddItem("expectedAttributes", DirAttributes);
		}
		mf.EndEntity();
		return rtnVal;
    }

    /**
     * Check for the existence of any links in the user's Start menu that
     * might point to a missing executable.
     * @return true if there are no interesting results.
     */
	public virtual bool CheckStartMenuLinks() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).CheckStartMenuLinks();
		ent.SetName("CheckStartMenuLinks");
		ent.log(mf);
		// bFalse is always true, so the XOR negates isInteresting. An interesting entity gives
		// true ^ true = false. The many methods below return the same way.
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Check if there are any desktop shortcuts pointing to a missing executable.
     * @return true if there are no interesting results.
     */
	public virtual bool CheckDesktopShortcuts() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).CheckDesktopShortcuts();
		ent.SetName("CheckDesktopShortcuts");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Find the named file somewhere within the specified directory root.
     * @param rootPath A full, mapfile path or relative path.
     * @param file A file name or mask
     * @param DIRID Root directory id.
     * @return true if there are no interesting results.
     */
	public virtual bool FindFile(string rootPath, string file, int DIRID) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).FindFile( rootPath, DIRID, file );
		ent.SetName("FindFile");
		ent.AddAttribute("description","FindFile");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Set the expected directory attributes. If the directory does not exist, return a
     * NOT_FOUND condition. If the directory is marked as exluded in the manifest, return
     * an EXCLUDED condition. Add the results to the Peltevik Format object.
     * @param DirPath Directory path.
     * @param DirAttributes Directory attributes.
     * @param DIRID Root directory id.
     * @return true if there are no interesting results.
     */
	public virtual bool SetDirectoryAttributes(string DirPath, string DirAttributes, int DIRID) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).SetDirAttrs( DirPath, DIRID, DirAttributes );
		ent.SetName("SetDirectoryAttributes");
		ent.AddAttribute("description","Set Directory Attributes");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Set the expected file attributes. If the file does not exist, return a
     * NOT_FOUND condition. If the file is marked as exluded in the manifest, return
     * an EXCLUDED condition. Add the results to the Peltevik Format object.
     * @param FilePath File path.
     * @param FileAttributes File attributes.
     * @param DIRID Root directory id.
     * @return true if there are no interesting results.
     */
	public virtual bool SetFileAttributes(string FilePath, string FileAttributes, int DIRID) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).SetFileAttrs( FilePath, DIRID, FileAttributes );
		ent.AddAttribute("description","Set File Attributes");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get a listing of the contents in the indicated directory.
     * @param FilePath Path to the directory file path.
     * @param FileMask The file search mask.
     * @param bRecurse Boolean specifying if subdirectories should also
	 * be included in the returned list.
     * @param DIRID Root directory id.
     * @return true if there are no interesting results.
     */
	public virtual bool GetDirectoryListing(string FilePath, string FileMask, bool bRecurse, int DIRID) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).GetDirListing( FilePath, DIRID, FileMask, bRecurse );
		XMLEntity parent = new XMLEntity("Directory Listing");
		XMLEntity @params = new XMLEntity("Parameters");
		string strPath = null;
		// The full path is resolved only for the description and the Parameters entity. A failure
		// here does not change the return value, which depends only on the listing.
		XMLEntity tempEnt = ((FileApi)localApi.apiCache("fileapi")).GetFullPath( DIRID, FilePath, 'r', "DirListing" );
		strPath = tempEnt.GetAttribute("path");
		if( strPath != null )
			@params.AddAttribute("path",strPath);
		@params.AddAttribute("file_mask",FileMask);
		if( bRecurse )
			@params.AddAttribute("Note","Subdirectories searched");
		else @params.AddAttribute("Note","Subdirectories not searched");
		// The path and mask are joined with one backslash. "C:\Temp\" and "*.dll" give
		// "C:\Temp\*.dll", and so does "C:\Temp". This assumes strPath is non-empty whenever it is
		// non-null.
		if (strPath != null && strPath[strPath.Length-1] == '\\')
			parent.AddAttribute("description","Directory Listing - " + strPath + FileMask);
		else if( strPath != null )
			parent.AddAttribute("description","Directory Listing - " + strPath + "\\" + FileMask);
		else
			parent.AddAttribute("description","Directory Listing - error getting path");
		parent.AddEntity(@params);
		parent.AddEntity(ent);
		parent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get the attributes of the directory.
     * @param DirPath Directory path.
     * @param DIRID Root directory id.
     * @return true if there are no interesting results.
     */
	public virtual bool GetDirectoryAttributes(string DirPath, int DIRID) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).GetDirAttrs( DirPath, DIRID );
		ent.AddAttribute("description","Directory Attributes");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get the properties of the file.
     * @param FilePath File path.
     * @param DIRID Root directory id.
     * @return true if there are no interesting results.
     */
	public virtual bool GetFileProperties(string FilePath, int DIRID) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).GetProperties( FilePath, DIRID );
		ent.AddAttribute("description","File Properties");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get the properties and versions of the file.
     * @param FilePath File path.
     * @param DIRID Root directory id.
     * @return true if there are no interesting results.
     */
	public virtual bool GetFilePropertiesAndVersions(string FilePath, int DIRID) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).GetPropertiesAndVersions( FilePath, DIRID );
		ent.AddAttribute("description","File Properties and Versions");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get the versions of the file.
     * @param FilePath File path.
     * @param DIRID Root directory id.
     * @return true if there are no interesting results.
     * @see #GetFilePropertiesAndVersions
     */
	public virtual bool GetFileVersions(string FilePath, int DIRID) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).GetVersions( FilePath, DIRID );
		ent.AddAttribute("description","File Versions");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Copy the file to the temporary directory so that it is included in
     * the collection file.
     * @param type Collection type of the file.
     * @param FilePath File to be copied.
     * @param DIRID Root directory id.
     * @return true if there are no interesting results.
     */
	public virtual bool GetFile(string type, string FilePath, int DIRID) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		// The file is copied into tmpDir. The entity is not logged, so the result is seen only
		// through the return value.
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).GetFile( type, FilePath, DIRID,tmpDir );
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Gather general system information and
     * add it to the Peltevik Format object.
     * @return true if there are no interesting results.
     */
	public virtual bool GetGeneralSystemInfo() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((SystemApi)localApi.apiCache("systemapi")).GetGeneralInfo();
		ent.AddAttribute("description","General System Info");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get data about applications installed in the past numDays.
     * @param numDays Number of days in which the applications were installed.
     * @return true if there are no interesting results.
     */
	public virtual bool GetApplicationInstallHistory(int numDays) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((SystemApi)localApi.apiCache("systemapi")).GetApplicationInstallHistory( numDays );
		ent.SetName("GetApplicationInstallHistory");
		ent.AddAttribute("description","Application Install History");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get data about DLLs installed or changed in the system folders
     * in the past numDays.
     * @param numDays Number of days in which DLLs were installed or changed.
     * @return true if there are no interesting results.
     */
	public virtual bool GetSystemDllChangeHistory(int numDays) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).GetSystemDllChangeHistory( numDays );
		ent.AddAttribute("description","System DLL Change History");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get data about the environment variables
     * @return true if there are no interesting results.
     */
	public virtual bool GetEnvironmentVariableInfo() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((SystemApi)localApi.apiCache("systemapi")).GetEnvironmentVariables();
		ent.AddAttribute("description","Environment Variable Info");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get data about all of the processes running on the system.
     * @return true if there are no interesting results.
     */
	public virtual bool GetProcessList() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((SystemApi)localApi.apiCache("systemapi")).GetProcessList();
		ent.AddAttribute("description","Process List");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get data about all of the tasks running on the system.
     * @return true if there are no interesting results.
     */
	public virtual bool GetTaskList() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((SystemApi)localApi.apiCache("systemapi")).GetTaskList();
		ent.AddAttribute("description","Task List");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get data about all of the loaded modules on the system.
     * @return true if there are no interesting results.
     */
	public virtual bool GetLoadedModuleInfo() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).GetLoadedModules();
		ent.AddAttribute("description","Loaded Module Info");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get data about all of the loaded modules for each process.
     * @return true if there are no interesting results.
     */
	public virtual bool GetLoadedModuleInfoForAllProcesses() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).GetLoadedModulesByProcess();
		ent.AddAttribute("description","Loaded Module Info for All Processes");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get data about all of the loaded modules for the specified process.
     * @return true if there are no interesting results.
     */
	public virtual bool GetLoadedModuleInfoForProcess(string processName) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).GetLoadedModulesForProcess( processName );
		ent.AddAttribute("description","Loaded Module Info for Process");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get data about the installed DLLs in the system directory and their versions.
     * @return true if there are no interesting results.
     */
	public virtual bool GetSystemDllInfo() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).GetSystemDllInfo();
		ent.AddAttribute("description","System DLL Info");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get data about the motherboard
     * and add the information to the Peltevik Format object.
     * @return true if there are no interesting results.
     */
	public virtual bool GetMotherboardInfo() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((SystemApi)localApi.apiCache("systemapi")).GetMotherboardInfo();
		ent.AddAttribute("description","Motherboard Info");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get hardware device info and
     * add to the Peltevik Format object. Win9x only.
     * @return true if there are no interesting results.
     */
	public virtual bool GetHardwareDeviceInfo() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		// IsWindows is true only without an NT kernel, so this method runs only on Windows
		// 95/98/ME.
		if( !IsWindows() ) {
			mf.AddInterestingEntity("apiError", "GetHardwareDeviceInfo Win95 Operation Only");
			return false;
		}
		XMLEntity ent = ((Win9xApi)localApi.apiCache("win9xApi")).GetDeviceInfo();
		ent.AddAttribute("description","Hardware Device Info");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get information about the resource usage on the system
     * and add to the Peltevik Format object. Win9x only.
     * @return true if there are no interesting results.
     */
	public virtual bool GetResourceUsageSummary() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		if( !IsWindows() ) {
			mf.AddInterestingEntity("apiError", "GetResourceUsageSummary Win9x Operation Only");
			return false;
		}
		XMLEntity ent = ((Win9xApi)localApi.apiCache("win9xapi")).GetResourceInfo();
		ent.AddAttribute("description","Resource Usage Summary");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get data about the Win32 services
     * and add to the Peltevik Format object. WinNT family only.
     * @return true if there are no interesting results.
     */
	public virtual bool GetWin32ServicesInfo() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		// The reverse guard: these methods run only on an NT kernel.
		if( IsWindows() ) {
			mf.AddInterestingEntity("apiError", "GetWin32ServicesInfo WinNT Operation Only");
			return false;
		}
		XMLEntity ent = ((WinNTApi)localApi.apiCache("winntapi")).GetServicesInfo();
		ent.AddAttribute("description","Win32 Services Info");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get data about installed drivers and files
     * and add to the Peltevik Format object.
     * @return true if there are no interesting results.
     */
	public virtual bool GetInstalledDrivers() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		if( IsWindows() ) {
			mf.AddInterestingEntity("apiError", "GetInstalledDrivers WinNT Operation Only");
			return false;
		}
		XMLEntity ent = ((WinNTApi)localApi.apiCache("winntapi")).GetInstalledDrivers();
		ent.AddAttribute("description","Installed Drivers");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get data about system driver services and
     * add to the Peltevik Format object.
     * @return true if there are no interesting results.
     */
	public virtual bool GetDriverServicesInfo() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		if( IsWindows() ) {
			mf.AddInterestingEntity("apiError", "GetDriverServicesInfo WinNT Operation Only");
			return false;
		}
		XMLEntity ent = ((WinNTApi)localApi.apiCache("winntapi")).GetDriverServicesInfo();
		ent.AddAttribute("description","Driver Services Info");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get data about the installed applications.
     * @return true if there are no interesting results.
     */
	public virtual bool GetInstalledAppsList() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((SystemApi)localApi.apiCache("systemapi")).GetInstalledApps();
		ent.AddAttribute("description","Installed Applications");
		// The entity is added directly to mf rather than logged through ent.log.
		mf.AddEntity(ent);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Take a snapshot of the screen. The result is logged only if it is interesting.
     * @return true if there are no interesting results.
     */
	public virtual bool GetScreenSnapshot() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((SystemApi)localApi.apiCache("systemapi")).GetScreenSnapshot(AppName,tmpDir,mf);
		// A successful snapshot adds nothing to mf.
		if( ent.isInteresting ) {
			ent.AddAttribute("description","Screen Snapshot");
			ent.log(mf);
		}
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get a diagnostics report and add it to the Peltevik Format object.
     * WinNT family only.
     * @return the result of the diagnostics report.
     */
	public virtual bool GetDiagnosticsReport() {
		WinMapApi localApi = (WinMapApi)this;
		if( IsWindows() ) {
			mf.AddInterestingEntity("apiError", "GetDiagnosticsReport WinNT/2000 Operation Only");
			return false;
		}
		return ((WinNTApi)localApi.apiCache("winntapi")).GetDiagnosticsReport( mf, tmpDir );
    }

    /**
     * Get Windows NT Event Log Entries.
     * @param source The source of the event log entry.
     * @param count Maximum number of event log entries to return. 0 returns all.
     * @return true if there are no interesting results.
     */
	public virtual bool GetEventLogEntries(string source, int count) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		if( IsWindows() ) {
			mf.AddInterestingEntity("apiError", "GetEventLogEntries WinNT Operation Only");
			return false;
		}
		// A negative count is clamped to 0, which asks for all entries.
		if( count < 0 )
			count = 0;
		XMLEntity ent = ((WinNTApi)localApi.apiCache("winntapi")).GetEventLogEntries(source, count);
		ent.AddAttribute("description","Event Log Entries : " + source);
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get Video Adapter info and add it to the Peltevik Format object
     * inside a display group.
     * @return true if there are no interesting results.
     */
	public virtual bool GetVideoAdapterInfo() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		if( IsWindows() ) {
			mf.AddInterestingEntity("apiError", "GetVideoAdapterInfo WinNT Operation Only");
			return false;
		}
		XMLEntity ent = ((WinNTApi)localApi.apiCache("winntapi")).GetVideoAdapterInfo();
		// The entity is logged inside the display group, so the start and end calls must stay
		// paired around it.
		mf.StartDisplayGroup("Video Adapter Info");
		ent.AddAttribute("description","Video Adapter Info");
		ent.log(mf);
		mf.EndDisplayGroup();
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get data about the installed network adapter and protocols.
     * @return true if there are no interesting results.
     */
	public virtual bool GetNetworkAdapterInfo() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		if( IsWindows() ) {
			mf.AddInterestingEntity("apiError", "GetNetworkAdapterInfo WinNT Operation Only");
			return false;
		}
		XMLEntity ent = ((WinNTApi)localApi.apiCache("winntapi")).GetNetworkAdapterInfo();
		ent.AddAttribute("description","Network Adapter Info");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get the network configuration and add it to the Peltevik Format object.
     * @return always false.
     */
	public virtual bool GetNetworkConfigurationInfo() {
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((SystemApi)localApi.apiCache("systemapi")).GetNetConfig();
		mf.AddEntity(ent);
		// Returns false even when the network data was collected.
		return false;
	}

    /**
     * Get data about the installed SCSI adapters and drivers
     * and add to the Peltevik Format object.
     * @return true if there are no interesting results.
     */
	public virtual bool GetScsiAdapterInfo() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		if( IsWindows() ) {
			mf.AddInterestingEntity("apiError", "GetScsiAdapterInfo WinNT Operation Only");
			return false;
		}
		XMLEntity ent = ((WinNTApi)localApi.apiCache("winntapi")).GetScsiAdapterInfo();
		ent.AddAttribute("description","Scsi Adapter Info");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Gather data about the mouse settings and device and add to the Peltevik
     * Format object.
     * @return true if there are no interesting results.
     */
	public virtual bool GetMouseInfo() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent;
		// The object cached as "systemapi" must be a Win9xApi on the non-NT family and a WinNTApi
		// on NT; the wrong type throws InvalidCastException. The same applies to GetKeyboardInfo.
		if( IsWindows() )
			ent = ((Win9xApi)localApi.apiCache("systemapi")).GetMouseInfo();
		else ent = ((WinNTApi)localApi.apiCache("systemapi")).GetMouseInfo();
		ent.AddAttribute("description","Mouse Info");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Gather data about the keyboard settings and drivers and add to the Peltevik
     * Format object.
     * @return true if there are no interesting results.
     */
	public virtual bool GetKeyboardInfo() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent;
		if( IsWindows() )
			ent = ((Win9xApi)localApi.apiCache("systemapi")).GetKeyboardInfo();
		else ent = ((WinNTApi)localApi.apiCache("systemapi")).GetKeyboardInfo();
		ent.AddAttribute("description","Keyboard Info");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Gather data about the installed modems and drivers and add to the Peltevik
     * Format object.
     * @return true if there are no interesting results.
     */
	public virtual bool GetModemInfo() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent;
		if( IsWindows() )
			ent = ((Win9xApi)localApi.apiCache("win9xapi")).GetModemInfo();
		else ent = ((WinNTApi)localApi.apiCache("winntapi")).GetModemInfo();
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Read one value for a section in an INI file and add to the Peltevik
     * Format object.
     * @param section INI file section name.
     * @param valueName Specific entry variable name.
     * @param iniFile Name of the INI file.
     * @return true if there are no interesting results.
     */
	public virtual bool GetIniFileEntry(string section, string valueName, string iniFile) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((IniFileApi)localApi.apiCache("inifileapi")).GetEntry(section, valueName, iniFile);
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get the contents of a section in an INI file and add to the Peltevik
     * Format object.
     * @param section INI file section name.
     * @param iniFile Name of the INI file.
     * @return true if there are no interesting results.
     */
	public virtual bool GetIniFileSection(string section, string iniFile) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((IniFileApi)localApi.apiCache("inifileapi")).GetSection(section,iniFile);
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get the value of a registry entry and add to the Peltevik
     * Format object.
     * @param pathToKey The path to the registry key, for example &quot;HKLM\Software\&quot;.
     * @param ValueName Name of the value to be returned.
     * @return true if there are no interesting results.
     */
	public virtual bool GetRegistryValue(string pathToKey, string ValueName) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((RegApi)localApi.apiCache("regapi")).GetValue( pathToKey, ValueName );
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get the default value of a registry entry and add to the Peltevik
     * Format object.
     * @param pathToKey The path to the registry key, for example &quot;HKLM\Software\&quot;.
     * @return true if there are no interesting results.
     * Equivalent to GetRegistryValue(pathToKey, null).
     */
	public virtual bool GetDefaultRegistryValue(string pathToKey) {
		// Passes an empty value name, not null.
		return GetRegistryValue(pathToKey, "");
	}

    /**
     * Read the Windows registry subkeys of a given parent key and
     * add to the Peltevik Format object.
     * @param pathToParentKey Key from which subkeys are to be read.
     * @return true if there are no interesting results.
     */
	public virtual bool GetRegistrySubkeys(string pathToParentKey) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((RegApi)localApi.apiCache("regapi")).GetSubkeys( pathToParentKey );
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Get a registry subtree and add to the Peltevik Format object.
     * @param pathToParentKey Parent key containing subkeys and subtrees to be read.
     * @return true if there are no interesting results.
     */
	public virtual bool GetRegistrySubtree(string pathToParentKey) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((RegApi)localApi.apiCache("regapi")).GetSubtree( pathToParentKey );
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Gets all data and subkeys values and data from the indicated key and
     * addes the data to the Peltevik Format object.
     * @param pathToKey Path to the registry key. For example &quot;HKLM\Software\&quot;.
     * @return true if there are no interesting results.
     */
	public virtual bool GetAllRegistryKeyValues(string pathToKey) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((RegApi)localApi.apiCache("regapi")).GetAllKeyValues( pathToKey );
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Delete the indicated registry key and all of its values.
     * @param pathToKey The path to the registry key, for example &quot;HKLM\Software\&quot;.
     * @return true if there are no interesting results.
     */
	public virtual bool DeleteRegistryKey(string pathToKey) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((RegApi)localApi.apiCache("regapi")).DeleteKey( pathToKey );
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Delete the indicated registry key value.
     * @param pathToKey Key where the value is.
     * @param valueName Name of the value to be deleted.
     * @return true if there are no interesting results.
     */
	public virtual bool DeleteRegistryValue(string pathToKey, string valueName) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((RegApi)localApi.apiCache("regapi")).DeleteValue( pathToKey, valueName );
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Add the indicated key to the registry.
     * @param pathToKey Path from which a key will be added.
     * @return true if there are no interesting results.
     */
	public virtual bool AddRegistryKey(string pathToKey) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((RegApi)localApi.apiCache("regapi")).AddKey( pathToKey );
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Add a registry entry to the specified key.
     * @param pathToKey Path to the key where the Value will be added or changed.
     * @param ValueName Name of the value to add.
     * @param Value Data that will be added.
     * @return true if there are no interesting results.
     */
	public virtual bool AddRegistryValue(string pathToKey, string ValueName, string Value) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		// The 1 is passed unchanged to RegApi.AddValue as the value type.
		XMLEntity ent = ((RegApi)localApi.apiCache("regapi")).AddValue( pathToKey, ValueName, 1, Value );
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Delete the value from a section in an INI file.
     * @param section INI file section name.
     * @param valueName Specific entry variable name.
     * @param iniFile Name of the INI file.
     * @return true if there are no interesting results.
     */
	public virtual bool DeleteIniFileEntry(string section, string valueName, string iniFile) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((IniFileApi)localApi.apiCache("inifileapi")).DeleteEntry(section, valueName, iniFile);
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Add a value to a section in an INI file.
     * @param section INI file section name.
     * @param valueName Specific entry variable name.
     * @param value Data that will be written.
     * @param iniFile Name of the INI file.
     * @return true if there are no interesting results.
     */
	public virtual bool AddIniFileEntry(string section, string valueName, string value, string iniFile) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((IniFileApi)localApi.apiCache("inifileapi")).AddEntry(section, valueName, value, iniFile);
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Run a <code>.exe</code> or a <code>.bat</code> and wait for it to complete or the timeout to expire.
     * @param cmd The program command line to run.
     * @param hideWindow Boolean to specify hidden window or display.
     * @param secondsToWait Time to wait before aborting the program.
     * @return the program's return code, or -99 if there are any interesting results.
     */
	public virtual int RunProgramSync(string cmd, bool hideWindow, int secondsToWait) {
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((SystemApi)localApi.apiCache("systemapi")).RunProgram(cmd,hideWindow,true,tmpDir,secondsToWait,mf);
		ent.SetName("RunProgramSync");
		ent.AddAttribute("description","Run Program Synchronously");
		ent.log(mf);
		// The program's return code is returned only when the run is not interesting. Otherwise
		// the result is -99, which cannot be told apart from a program that itself exits with -99.
		if( !ent.IsInteresting() )
			return ent.AttributeToInt("returnCode").intValue();
		return -99;
    }

    /**
     * Run a <code>.exe</code> or a <code>.bat</code> and do not wait for it to complete.
     * @param cmd The program command line to run.
     * @param hideWindow Boolean to specify hidden window or display.
     * @return true if there are no interesting results.
     */
	public virtual bool RunProgramAsync(string cmd, bool hideWindow) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		// Called with the wait flag false and a timeout of 0, so this returns without waiting for
		// the program.
		XMLEntity ent = ((SystemApi)localApi.apiCache("systemapi")).RunProgram(cmd,hideWindow,false,tmpDir,0,mf);
		ent.SetName("RunProgramAsync");
		ent.AddAttribute("description","Run Program Asynchronously");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Copy a file from the source to destination path on the end user's machine.
     * @param src Path of the source file.
     * @param dest Destination path.
     * @param srcDIRID Source root directory id.
     * @param destDIRID Destination root directory id.
     * @return true if there are no interesting results.
     */
	public virtual bool CopyFile(string src, string dest, int srcDIRID, int destDIRID) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).CopyFile( src, srcDIRID, dest, destDIRID );
		ent.SetName("CopyFile");
		ent.AddAttribute("description","Copy File");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Copy a file from a URL to a destination path on the end user's machine.
     * @param strURL Source URL to the file to be copied.
     * @param dest Destination path for the file to be copied.
     * @param destDIRID Destination root directory id.
     * @return true if there are no interesting results.
     */
	public virtual bool CopyFileFromUrl(string strURL, string dest, int destDIRID) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		// The object cached as "fileapi" is cast to MapFileApi here and to FileApi elsewhere, so
		// it must be of both types.
		XMLEntity ent = ((MapFileApi)localApi.apiCache("fileapi")).CopyFileFromUrl( strURL, dest );
		ent.SetName("CopyFileFromUrl");
		ent.AddAttribute("description","Copy File from URL");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Move the specified file.
     * @param src Path of source file.
     * @param dest Path of destination file.
     * @param srcDIRID Source root directory id.
     * @param destDIRID Destination root directory id.
     * @return true if there are no interesting results.
     */
	public virtual bool MoveFile(string src, string dest, int srcDIRID, int destDIRID) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).MoveFile( src, srcDIRID, dest, destDIRID );
		ent.SetName("MoveFile");
		ent.AddAttribute("description","Move File");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Delete the specified file.
     * @param src Path of the file.
     * @param srcDIRID Root directory id.
     * @return true if there are no interesting results.
     */
	public virtual bool DeleteFile(string src, int srcDIRID) {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).DeleteFile( src, srcDIRID );
		ent.SetName("DeleteFile");
		ent.AddAttribute("description","Delete File");
		ent.log(mf);
		return bFalse ^ ent.isInteresting;
    }

    /**
     * Attempt to kill the named process.
     * @param processName Name of the process to kill.
     * @param timeout Time to wait before aborting.
     * @return the result of the kill request.
     */
	public virtual bool KillProcessByName(string processName, int timeout) {
		WinMapApi localApi = (WinMapApi)this;
		// A PID of 0 means kill by name. KillProcessByPid passes a null name instead.
		return ((SystemApi)localApi.apiCache("systemapi")).KillProcess(processName, 0, timeout, mf);
    }

    /**
     * Attempt to kill the process with the indicated Process ID.
     * @param pid Process ID (PID number of the process to kill).
     * @param timeout Time to wait before aborting.
     * @return the result of the kill request.
     */
	public virtual bool KillProcessByPid(int pid, int timeout) {
		WinMapApi localApi = (WinMapApi)this;
		return ((SystemApi)localApi.apiCache("systemapi")).KillProcess( null, pid, timeout, mf );
    }

    /**
     * Determine the operating system type.
     * @return true if this runtime system is Win95.
     */
	public override bool IsWindows95() {
		return SystemApi.IsWindows95();
	}

    /**
     * Determine the operating system type.
     * @return true if this runtime system is Win98.
     */
	public override bool IsWindows98() {
		return SystemApi.IsWindows98();
	}

    /**
     * Determines if the current operating system is Windows Millennium.
     * @return true if the operating system is Windows Millennium.
     */
	public override bool IsWindowsMillennium() {
		return SystemApi.IsWindowsMillennium();
	}

	public virtual bool IsWindowsME() {
		return SystemApi.IsWindowsMillennium();
	}

    /**
     * Determines if the current operating system does not have an NT kernel
     * (Windows95, Windows98 or Windows Millennium).
     * @return true if the operating system is not NT based.
     */
	public override bool IsWindows() {
		bool bFalse = true;
		// XOR with true negates, so the result is true exactly when there is no NT kernel. For
		// example, NT gives true ^ true = false.
		return OsType.hasNTkernel() ^ bFalse;
	}

    /**
     * Determines Microsoft Windows Operating system and reports Windows 2000 name if found.
     * @return true if the operating system is Windows 2000.
     */
	public override bool IsWindows2000() {
		return SystemApi.IsWindows2000();
	}

    /**
     * Determines Microsoft Windows Operating system and reports Windows NT.
     * @return true if the operating system is Windows NT.
     */
	public override bool IsWindowsNT() {
		return SystemApi.IsWindowsNT();
	}

    /**
     * Determines Microsoft Windows Operating system and reports Windows XP.
     * @return true if the operating system is Windows XP.
     */
	public virtual bool IsWindowsXP() {
		return SystemApi.IsWindowsXP();
	}

    /**
     * Determines if a process is running on the system.
     * @param processName Name of a process to detect.
     * @return true if the process is running.
     */
	public virtual bool IsProcessRunning(string processName) {
		WinMapApi localApi = (WinMapApi)this;
		return ((FileApi)localApi.apiCache("fileapi")).IsProcessRunning(processName);
    }

    /**
     * Get data about OLE servers in the registry as well as those defined in the
     * WIN.INI file and add to the Peltevik Format object.
     * @return true if there are no interesting results.
     */
	public virtual bool GetOLEServers() {
		bool bFalse = true;
		WinMapApi localApi = (WinMapApi)this;
		XMLEntity reg = ((OleApi)localApi.apiCache("oleapi")).GetOLEServers();
		reg.AddAttribute("Description","RegistryOLEServers");
		// The registry list and the WIN.INI list are logged inside one OLEServers group. The
		// return value reflects only the registry list.
		mf.StartDisplayGroup("OLEServers");
		XMLEntity win = ((OleApi)localApi.apiCache("oleapi")).GetWinIniOLEServers();
		win.AddAttribute("Description","IniOLEServers");
		reg.log(mf);
		win.log(mf);
		mf.EndDisplayGroup();
		return bFalse ^ reg.isInteresting;
    }

    /**
     * Cancel the current request through the native engine.
     */
	public virtual void CancelRequest() {
		// The native cancel is sent only when the SF_ARG_TAG argument is "0".
		if( ((string)incArgs.get(SF_ARG_TAG)).Equals("0") )
			mdl_CancelRequest();
	}

    /**
     * Returns the maximum number of characters in a path string on this architecture. Value is fixed at 260.
     * @return the maximum number of characters in a path string on this architecture.
     */
	public override int GetMaxPath() {
		return 260;
	}
	
	public override bool CopyMapFile( string fileName, string destPath, int DIRID ) {
		WinMapApi localApi = (WinMapApi)this;
		// destPath is resolved against DIRID first. When that fails, the failure is logged and
		// nothing is copied.
		XMLEntity ent = ((FileApi)localApi.apiCache("fileapi")).GetFullPath( DIRID, destPath, 'r', "CopyMapFile" );
		if( ent.isInteresting ) {
			mf.StartInterestingEntity("CopyMapFile",ent.getInterestingMessage());
			mf.AddItem("mapfile", destPath);
			mf.EndEntity();
			return false;
		}
		string fullpath = ent.GetAttribute("path");
		return base.CopyMapFile( fileName, fullpath);
	}

	/**
	 * Obsolete; always returns null.
     */
	public virtual object CreateObject( string comobj ) {
		return null;
	}

	/**
	 * Returns a string value for this object.
	 * @return a <code>String</code> value
	 */
	public override string ToString() {
		string outString = "com.peltevik.api.WinMapApi";
		outString += " This object implements the basic Peltevik Api's";
		return outString;
	}
	
	
	public static new void sendStatus( string mesg ) {
        // The message goes to the native status display first, then to the engine's output stream.
        mdl_sendUpdate( mesg );
        Engine.@out.println(mesg);
	}
}
}
