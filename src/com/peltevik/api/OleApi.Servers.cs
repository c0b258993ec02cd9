/*
 * Lists OLE servers by walking the CLSID subkeys of HKCR with registry security turned off,
 * building one entity for each class that has a ProgID. Each class's server subkeys are passed to
 * AddOleServer. GetServerInfo reduces a server command line to a file path and checks that the
 * file exists.
 */
using System;
namespace com.peltevik.api
{
	// The OLE servers registered under HKCR\CLSID.
	public partial class OleApi
	{
		// One OLEServer entity per CLSID with a ProgID; interesting when a server is badly registered.
		public virtual XMLEntity GetOLEServers()
		{
			XMLEntity top = new XMLEntity("RegistryOLEServers");
			// Registry security stays off for the whole walk; both the early return and the
			// finally turn it back on.
			RegApi.SecurityOff();
			RKey clsid = new RKey("HKCR", "CLSID");
			if (!clsid.exists())
			{
				RegApi.SecurityOn();
				top.SetInteresting(OLE_SVRLST_FAILED);
				top.SetReturnCode(RETCODE_OLE_SVRLST_FAILED);
				return top;
			}
			System.String[] keys = clsid.list();
			try
			{
			for (int i = 0; i < keys.Length; i++)
			{
				RKey handle = clsid.getSubkey(keys[i]);
				RKey progKey = handle.getSubkey("ProgID");
				System.String progID = progKey.exists() ? progKey.getValue(null, null) : null;
				if (progID == null)
					continue;
				// Server subkeys that are absent arrive as null from serverKey; a null result from
				// AddOleServer skips the class.
				XMLEntity server = AddOleServer(handle, "CLSID\\" + keys[i], progID, serverKey(handle, "InprocServer"), serverKey(handle, "InprocServer32"), serverKey(handle, "LocalServer"), serverKey(handle, "LocalServer32"));
				if (server == null)
					continue;
				server.AddAttribute("CLSID", keys[i]);
				top.AddEntity(server);
				// The list becomes interesting, carrying the message of an interesting server.
				if (server.isInteresting)
					top.SetInteresting(server.GetInterestingMessage());
			}
			}
			finally
			{
				RegApi.SecurityOn();
			}
			AuditLog.write(mc.bind("getOLEServers", "Retrieved registered OLE servers"));
			return top;
		}

		private static RKey serverKey(RKey handle, System.String name)
		{
			RKey key = handle.getSubkey(name);
			return key.exists() ? key : null;
		}

		// Fills os with the server's path and threading model and the file's properties and versions;
		// interesting when the registration names no file or the file does not exist.
		private void GetServerInfo(XMLEntity os, RKey handle, RKey serverKey)
		{
			System.String path = serverKey.getValue(null, null);
			System.String model = serverKey.getValue("ThreadingModel", null);
			if (model != null)
				os.AddAttribute("ThreadingModel", model);
			if (path == null || com.ms.vjsharp.lang.StringImpl.length(com.ms.vjsharp.lang.StringImpl.trim(path)) == 0)
			{
				os.SetInteresting("No server path for key " + serverKey.getKey());
				os.SetReturnCode(RETCODE_OLE_REGINF_NOTFOUND);
				return;
			}
			path = com.ms.vjsharp.lang.StringImpl.trim(path);
			// A quoted path is cut at its closing quote, e.g. "C:\App\srv.exe" /automation gives
			// C:\App\srv.exe; without a closing quote, everything after the opening quote is kept.
			// An unquoted path is cut before the first " /" or " -", so C:\srv.exe -Embedding
			// gives C:\srv.exe.
			if (com.ms.vjsharp.lang.StringImpl.startsWith(path, "\""))
			{
				int end = com.ms.vjsharp.lang.StringImpl.indexOf(path, '"', 1);
				path = (end > 0) ? com.ms.vjsharp.lang.StringImpl.substring(path, 1, end) : com.ms.vjsharp.lang.StringImpl.substring(path, 1);
			}
			else
			{
				int arg = com.ms.vjsharp.lang.StringImpl.indexOf(path, " /");
				if (arg < 0)
					arg = com.ms.vjsharp.lang.StringImpl.indexOf(path, " -");
				if (arg > 0)
					path = com.ms.vjsharp.lang.StringImpl.substring(path, 0, arg);
			}
			os.AddAttribute("Path", path);
			// The existence check and the property lookup both use DIRID 0.
			XMLEntity exists = fileApis.FileExists(path, 0);
			if (exists.isInteresting)
			{
				os.SetInteresting("Server file " + path + " : " + exists.GetInterestingMessage());
				os.SetReturnCode(RETCODE_OLE_REGINF_NOTFOUND);
				return;
			}
			os.AddEntity(fileApis.GetPropertiesAndVersions(path, 0));
		}
	}
}
