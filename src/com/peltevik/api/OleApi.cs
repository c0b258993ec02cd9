using System;
namespace com.peltevik.api
{
	
	public partial class OleApi:MapError
	{
		public const System.String OLE_SVRLST_FAILED = "GET_OLE_SERVER_LIST_FAILED";
		public const System.String OLE_REGINF_NOTFOUND = "OLE_REGISTRATION_INFORMATION_NOT_FOUND";
		public const int RETCODE_OLE_SVRLST_FAILED = 3;
		public const int RETCODE_OLE_REGINF_NOTFOUND = 4;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public FileApi fileApis = null;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public RegApi regApis = null;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ApiContext ctx = null;

		[System.Runtime.InteropServices.DllImport("MOTIVEDE", EntryPoint = "mdl_getWinIniOLEServers", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		private static extern int NativeGetWinIniOLEServers(System.String key, System.String path);
		
		[com.ms.vjsharp.cor.PInvokeHelperName("mdl_getWinIniOLEServers<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_getWinIniOLEServers(System.String key, System.String path)
		{
			return NativeGetWinIniOLEServers(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(key), com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(path));
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public OleApi(ApiContext ctx)
		{
			this.ctx = ctx;
			// The context must hold a FileApi under "fileapi" and a RegApi under "regapi". Any
			// other type fails the cast here.
			fileApis = (FileApi) ctx.getApi("fileapi");
			regApis = (RegApi) ctx.getApi("regapi");
		}
		
		/// <summary>
		/// Builds one OLEServer entity from a CLSID key. A missing CLSID key, ProgID key or ProgID
		/// description yields an interesting entity with RETCODE_OLE_REGINF_NOTFOUND and no further
		/// attributes. A description of "clsid", in any case, yields null, which callers skip.
		/// </summary>
		private XMLEntity AddOleServer(RKey handle, System.String key, System.String progID, RKey inProc, RKey inProc32, RKey outProc, RKey outProc32)
		{
			
			XMLEntity oleServerEntity = new XMLEntity("OLEServer");
            
			/* First check that we can get all information for the OLE server */

			/* check to see if we have the handle for the OLEServer */
			if (handle == null || !handle.exists())
			{
				ApiLog.log.println("No handle for " + key);
				oleServerEntity.SetInteresting("Invalid registry entry for key " + key);
				oleServerEntity.SetReturnCode(OleApi.RETCODE_OLE_REGINF_NOTFOUND);
				return oleServerEntity;
			}
            
			/* check to see if we have the ProgID for the OLEServer */
			RKey handle2 = new RKey("HKCR", progID);
			if (handle2 == null || !handle2.exists())
			{
				ApiLog.log.println("No progID for " + key);
				oleServerEntity.SetInteresting("No ProgID key for key " + key);
				oleServerEntity.SetReturnCode(OleApi.RETCODE_OLE_REGINF_NOTFOUND);
				return oleServerEntity;
			}
            
			/* check to see if we got the description value from progID pointed Key*/
			System.String description = handle2.getValue(null, null);
			if (description == null)
			{
				ApiLog.log.println("No description for : " + key);
				oleServerEntity.SetInteresting("No Description provided for key " + key);
				oleServerEntity.SetReturnCode(OleApi.RETCODE_OLE_REGINF_NOTFOUND);
				return oleServerEntity;
			}
            
			/*
			* No need to lookup clsid directories as class information would have
			* been seen under the ProgID-> CLID directory is the same for these keys
			* so skip CLSID key
			*/
			if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(description, "clsid"))
				return null;
            
			// ProgIDs may hold characters not allowed in entity names, so the name is converted.
			// The Name attribute holds the converted form too.
			System.String name = XMLEntity.changeInvalidChars(progID);
			oleServerEntity.SetName(name);
            
			oleServerEntity.AddAttribute("Name", name);
			oleServerEntity.AddAttribute("Description", description);
			RKey progIDKey;

			/* check to see if the VersionIndependentProgID Key has any value(if Key itself
			* is absent, there is no problem)
			*/
			progIDKey = handle.getSubkey("VersionIndependentProgID");
			if (progIDKey.exists())
			{
				System.String value = progIDKey.getValue(null, null);
				if (value != null)
					oleServerEntity.AddAttribute("VersionIndependentProgID", value);
			}
            
			/* check to see if the AllowRemoteActivation Key(or flag) is present */
			progIDKey = handle.getSubkey("AllowRemoteActivation");
			if (progIDKey.exists())
			{
				System.String value = progIDKey.getValue(null, null);
				if (value != null)
					oleServerEntity.AddAttribute("AllowRemoteActivation", value);
			}
            
			/* check to see if the Insertable Key ie flag is present */
			progIDKey = handle.getSubkey("Insertable");
			// The presence of these flag keys alone sets "true"; their values are not read.
			if (progIDKey.exists())
				oleServerEntity.AddAttribute("Insertable", "true");
			else
				oleServerEntity.AddAttribute("Insertable", "false");
            
			/* check to see if the Programmable Key ie flag is present */
			progIDKey = handle.getSubkey("Programmable");
			if (progIDKey.exists())
				oleServerEntity.AddAttribute("Programmable", "true");
			else
				oleServerEntity.AddAttribute("Programmable", "false");

			/* check to see if the Printable Key ie flag is present */
			progIDKey = handle.getSubkey("Printable");
			if (progIDKey.exists())
				oleServerEntity.AddAttribute("Printable", "true");
			else
				oleServerEntity.AddAttribute("Printable", "false");

			/* check to see if the OfficeCompliant Key(or flag) is present */
			progIDKey = handle.getSubkey("OfficeCompliant");
			if (progIDKey.exists())
				oleServerEntity.AddAttribute("OfficeCompliant", "true");
			else
				oleServerEntity.AddAttribute("OfficeCompliant", "false");
            
			/* check to see if Server Version Key has any value */
			progIDKey = handle.getSubkey("Version");
			if (progIDKey.exists())
			{
				System.String value = progIDKey.getValue(null, null);
				if (value != null)
					oleServerEntity.AddAttribute("ServerVersion", value);
			}
            
			// Each server kind present adds a child entity. Any interesting child makes the
			// OLEServer entity interesting with that child's message.
			if (inProc != null)
			{
				XMLEntity os = new XMLEntity("In-Process 16 bit server");
				GetServerInfo(os, handle, inProc);
				oleServerEntity.AddEntity(os);
				if (os.isInteresting)
					oleServerEntity.SetInteresting(os.GetInterestingMessage());
			}
            
			if (inProc32 != null)
			{
				XMLEntity os = new XMLEntity("In-Process 32 bit server");
				GetServerInfo(os, handle, inProc32);
				oleServerEntity.AddEntity(os);
				if (os.isInteresting)
					oleServerEntity.SetInteresting(os.GetInterestingMessage());
			}
            
			if (outProc != null)
			{
				XMLEntity os = new XMLEntity("Out-of-Process 16 bit server");
				GetServerInfo(os, handle, outProc);
				oleServerEntity.AddEntity(os);
				if (os.isInteresting)
					oleServerEntity.SetInteresting(os.GetInterestingMessage());
			}
            
			if (outProc32 != null)
			{
				XMLEntity os = new XMLEntity("Out-of-Process 32 bit server");
				GetServerInfo(os, handle, outProc32);
				oleServerEntity.AddEntity(os);
				if (os.isInteresting)
					oleServerEntity.SetInteresting(os.GetInterestingMessage());
			}
            
			return oleServerEntity;
		}
		
		/*
		* This function gets OLE and the other connversion servers(TW3_DIB32,TW3_DIB,RTFConv)
		* from the registry
		*/
		public virtual XMLEntity GetWinIniOLEServers()
		{

			XMLEntity st;
			
			/* This has to be called here because the registry calls don't
			* seem to work with current security, despite this class's
			* doPrivileged block. So just turn off security here and hope
			* we're not setting caller up to fail in his try/finally.
			* (see note in OsApi.doPrivileged for security improvements).
			*/
			if (!SystemApi.IsWindows())
			{
				// When IsWindows is false, the embedding list comes from the registry's Win.ini
				// mapping and the native reader.
				RegApi.SecurityOff();
				st = oleGetWinIniOLEServers();
				st.AddAttribute("Description", "OLE Servers from Win.ini");
				RegApi.SecurityOn();
				return st;
			}
			
			// Otherwise the [embedding] section of Win.ini is read through IniFileApi.
			RegApi.SecurityOff();

			/* This code has been modified to follow the implementation of the TCL
			* equivalent routine win32::EnumWinIniOLEServers, even though it is
			* acknowledged that it would make more sense to implement the function
			* the other way around by using the Windows API routines GetPrivateProfileSection
			* and GetProfileString instead of making registry calls to read the section
			* from win.ini.
			*/
			IniFileApi iniApi = (IniFileApi) ctx.getApi("inifileapi");
			
			/*
			* If embedding tag doesn't exist in Win.ini then GetSection will return
			* an XMLEntity that is interesting.
			*/
			XMLEntity win_ini_embedding_entity = iniApi.GetSection("embedding", "Win.ini");
              
			// The section's own Description, File and Section attributes are removed, so only the
			// fixed description remains.
			win_ini_embedding_entity.SetName("WinIniOLEServers");
			win_ini_embedding_entity.DeleteAttribute("Description");
			win_ini_embedding_entity.DeleteAttribute("File");
			win_ini_embedding_entity.DeleteAttribute("Section");
			win_ini_embedding_entity.AddAttribute("Description", "OLE Servers from Win.ini");
			
			RegApi.SecurityOn();
			return win_ini_embedding_entity;
		}
		
		/*
		* This function gets OLE and the other connversion servers(TW3_DIB32,TW3_DIB,RTFConv)
		* from the registry
		*/
		private XMLEntity oleGetWinIniOLEServers()
		{
			System.String value;
			
			/* Get the value from win.ini aka Exchange/win.ini */
			System.String key = "HKLM\\Software\\Microsoft\\Windows NT\\CurrentVersion\\IniFileMapping\\win.ini";
			XMLEntity st = regApis.GetValue(key, "Embedding");
			XMLEntity result = new XMLEntity("NTApi_GetWinIniOLEServers");
			// A missing or excluded mapping returns the registry api's own interesting entity
			// instead of a server list.
			if (st.isInteresting)
				return st;
			// Everything after the first ':' is placed under Software, so "USR:A\B" gives
			// "Software\A\B". With no ':' the whole value is used.
			value = st.GetAttribute("value");
			
			/* Mapped value should be in the format USR:Value. Hence to extract the value we
			* need to parse out the string upto ':' char(+1)
			*/
			
			System.String subKey = "Software\\" + com.ms.vjsharp.lang.StringImpl.substring(value, com.ms.vjsharp.lang.StringImpl.indexOf(value, ":") + 1);
            
			/* check exclusion list if registry key is in it, no error or warning is provided */
			st = regApis.IsKeyExcluded(subKey, 'r', "WinIniOLEServers");
			if (st.isInteresting)
				return st;
            
			// The native call returns a pointer to an entity structure. MotEntity.Create copies
			// it, frees it and writes the audit message, and a zero pointer gives an empty entity.
			int svrlstptr = mdl_getWinIniOLEServers("HKLM", subKey);
			return MotEntity.Create(svrlstptr, "WinIniOLEServers", mc.bind("getOLEServerList", "Retrieved list of OLE servers"));
		}
	}
}
