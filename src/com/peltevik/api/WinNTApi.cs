/*
 * Gathers Windows NT system information into XMLEntity trees. It gets the data in two ways: it
 * calls exports of a native library through P/Invoke, or it walks the registry through regApis,
 * MapUtil, RKey or com.ms.lang.RegKey. Each native wrapper passes its int status, together with an
 * audit message, to MotEntity.Create. The registry scans step through subkeys by index until the
 * returned entity has isInteresting set. GetNetConfig runs identification, adapters, protocols,
 * services, TCP/IP settings and bindings in that order. The protocol and service scans fill
 * Protocols and Serviceinfo Vectors, which the binding code matches against Adapterinfo records
 * through each service's Linkage\Bind value.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.lang;
using java.lang;
using java.util;
using com.ms.vjsharp.cor;
namespace com.peltevik.api
{
	/// <summary>
	/// Windows NT flavour of SystemApi; the ApiContext goes straight to the base constructor, and
	/// methods rely on inherited members such as regApis, fileApis and RunProgram.
	/// </summary>
	public class WinNTApi:SystemApi
	{
		public WinNTApi(ApiContext ctx):base(ctx)
		{
		}
		public static string REG_SECURITY_FAILURE;
		/// <summary>
		/// Equals the return code 3 that the registry failure paths below pass to SetReturnCode.
		/// </summary>
		public const int NetworkIDfailed = 3;
		/// <summary>
		/// Argument-less native exports like this one return an int status; the matching Get...Info
		/// wrapper hands that status to MotEntity.Create with a MapError audit message.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MOTIVEDE", EntryPoint = "mdl_GetServicesList", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		[JavaFlags(264)]
		public static extern int mdl_GetServicesList();
		[System.Runtime.InteropServices.DllImport("MOTIVEDE", EntryPoint = "mdl_GetDriversList", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		[JavaFlags(264)]
		public static extern int mdl_GetDriversList();
		[System.Runtime.InteropServices.DllImport("MOTIVEDE", EntryPoint = "mdl_GetDriverServicesList", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		[JavaFlags(264)]
		public static extern int mdl_GetDriverServicesList();
		/// <summary>
		/// Has the native library write a diagnostics report to tmpDir\ntdiagrpt.txt and links it
		/// into mf as an Xref on success. Any failure is recorded as an interesting entity in mf,
		/// and the method returns false.
		/// </summary>
		public virtual bool GetDiagnosticsReport(MetaFrame mf, System.String tmpDir)
		{
			int result_Renamed = 0;
			// When IsWindows reports true, the method records "Not supported on Win9x" and returns
			// false before logging or calling any native code.
			if (SystemApi.IsWindows())
			{
				mf.StartInterestingEntity("NTDiagnosticReport", "Not supported on Win9x");
				mf.EndEntity();
				return false;
			}
			ApiLog.log.println("Diagnostics sent to " + tmpDir + "\\ntdiagrpt.txt");
			StatusThread status = new StatusThread();
			status.Begin("NT diag running");
			// The value passed to the native call is 30, or 180 when IsWindows2000 is true.
			int timeout = (!SystemApi.IsWindows2000())?30:180;
			// A zero status from the native call counts as success; any other status is written
			// into the failure entity below together with tmpDir.
			if ((result_Renamed = mdl_GetDiagnosticsReport(tmpDir + "\\ntdiagrpt.txt", timeout)) == 0)
			{
				mf.AddXref("ntDiagnosticsReport", "txt", "Unicode", "ntdiagrpt.txt", "ntdiagrpt.txt", true);
				com.peltevik.api.AuditLog.write(MapError.mc.bind("getNTDiagReport", "Retrieved NT diagnostics report"));
				// End is called on both the success path and the failure path, so every Begin
				// above is matched.
				status.End();
				return true;
			}
			status.End();
			mf.StartInterestingEntity("ntDiagnosticsReport", "failed " + result_Renamed + "  " + tmpDir);
			mf.EndEntity();
			return false;
		}
		/// <summary>
		/// Raw native entry point; callers go through the public mdl_GetDiagnosticsReport wrapper,
		/// which marshals the path string first.
		/// </summary>
		[JavaFlags(33034)]
		[System.Runtime.InteropServices.DllImport("MOTIVEDE", EntryPoint = "mdl_GetDiagnosticsReport", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private static extern int NativeGetDiagnosticsReport(System.String destPath, int timeout);
		[JavaFlags(264)]
		[PInvokeHelperName("mdl_GetDiagnosticsReport<PInvokeHelper>MOTIVEDE")]
		public static int mdl_GetDiagnosticsReport(System.String destPath, int timeout)
		{
			return WinNTApi.NativeGetDiagnosticsReport(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(destPath), timeout);
		}
		/// <summary>
		/// The native side receives a StringBuilder, which it is given to write the address into;
		/// the public wrapper below supplies it from a StringBuffer.
		/// </summary>
		[JavaFlags(33034)]
		[System.Runtime.InteropServices.DllImport("MOTIVEDE", EntryPoint = "mul_GetIpAddress", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private static extern int NativeGetIpAddress(System.Text.StringBuilder address);
		[JavaFlags(264)]
		[PInvokeHelperName("mul_GetIpAddress<PInvokeHelper>MOTIVEDE")]
		public static int mul_GetIpAddress(StringBuffer address)
		{
			return WinNTApi.NativeGetIpAddress(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(address));
		}
		[System.Runtime.InteropServices.DllImport("MOTIVEDE", EntryPoint = "mdl_GetUsers", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		[JavaFlags(264)]
		public static extern int mdl_GetUsers();
		[System.Runtime.InteropServices.DllImport("MOTIVEDE", EntryPoint = "mdl_GetGroups", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		[JavaFlags(264)]
		public static extern int mdl_GetGroups();
		[System.Runtime.InteropServices.DllImport("MOTIVEDE", EntryPoint = "mdl_GetVideoAdapterInfo", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		[JavaFlags(264)]
		public static extern int mdl_GetVideoAdapterInfo();
		[System.Runtime.InteropServices.DllImport("MOTIVEDE", EntryPoint = "mdl_GetNetworkCardInfo", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		[JavaFlags(264)]
		public static extern int mdl_GetNetworkCardInfo();
		/// <summary>
		/// Raw event-log export taking a source name, a direction, a start index and a count;
		/// callers use the marshalling wrapper below.
		/// </summary>
		[JavaFlags(33034)]
		[System.Runtime.InteropServices.DllImport("MOTIVEDE", EntryPoint = "mdl_GetEventLogEntries", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private static extern int NativeGetEventLogEntries(System.String source, int direction, int startIdx, int count);
		[JavaFlags(264)]
		[PInvokeHelperName("mdl_GetEventLogEntries<PInvokeHelper>MOTIVEDE")]
		public static int mdl_GetEventLogEntries(System.String source, int direction, int startIdx, int count)
		{
			return WinNTApi.NativeGetEventLogEntries(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(source), direction, startIdx, count);
		}
		/// <summary>
		/// Count values below -1 are clamped to 0, while -1 itself is passed through unchanged (for
		/// example, -5 becomes 0 and -1 stays -1). The native call always uses direction 1 and
		/// start index -1, and the source name goes into the audit text.
		/// </summary>
		public virtual XMLEntity GetEventLogEntries(System.String source, int count)
		{
			if (count < - 1)
				count = 0;
			int result_Renamed = mdl_GetEventLogEntries(source, 1, - 1, count);
			return MotEntity.Create(result_Renamed, "EventLogEntries", MapError.mc.bind("getEventLog", "Retrieved " + source + " event log entries", source));
		}
		/// <summary>
		/// Unlike the other native wrappers, this one also adds a Description attribute to the
		/// entity MotEntity.Create returns.
		/// </summary>
		public virtual XMLEntity GetDriverServicesInfo()
		{
			int result_Renamed = mdl_GetDriverServicesList();
			XMLEntity xmlret = MotEntity.Create(result_Renamed, "DriverServicesInfo", MapError.mc.bind("getDriverServices", "Retrieved NT driver services data"));
			xmlret.AddAttribute("Description", "Driver Services Information");
			return xmlret;
		}
		[System.Runtime.InteropServices.DllImport("MOTIVEDE", EntryPoint = "mdl_GetScsiCardInfo", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		[JavaFlags(264)]
		public static extern int mdl_GetScsiCardInfo();
		public virtual XMLEntity GetInstalledDrivers()
		{
			int result_Renamed = mdl_GetDriversList();
			return MotEntity.Create(result_Renamed, "InstalledDrivers", MapError.mc.bind("getDrivers", "Retrieved installed drivers"));
		}
		/// <summary>
		/// Lists each subkey of the NT NetworkCards key as a NetworkCard entity carrying its
		/// ServiceName and Description. GetNetworkAdaptersEx builds its adapter list from this
		/// method's result.
		/// </summary>
		public virtual XMLEntity GetNetworkAdapterInfoEx()
		{
			XMLEntity localxml = new XMLEntity("installedNetworkCards");
			localxml.AddAttribute("Description", "Network Cards Installed");
			System.String keypath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\NetworkCards";
			try
			{
				int i = 0;
				System.String subkey;
				while (true)
				{
					// i is incremented before the entity name is built, so the subkey at index 0
					// becomes NetworkCard1, index 1 becomes NetworkCard2, and so on; a null subkey
					// ends the scan.
					subkey = MapUtil.enumKey(regApis, "HKLM\\" + keypath, i++);
					if (subkey == null)
						break;
					XMLEntity card = new XMLEntity("NetworkCard" + i);
					localxml.AddEntity(card);
					// A missing ServiceName or Description value is stored as the literal string
					// "NULL" rather than being left out.
					card.AddAttribute("CardServiceName", MapUtil.getStringValue(regApis, "HKLM\\" + keypath + "\\" + subkey, "ServiceName", "NULL"));
					card.AddAttribute("CardDescription", MapUtil.getStringValue(regApis, "HKLM\\" + keypath + "\\" + subkey, "Description", "NULL"));
				}
			}
			catch (RegKeyException e)
			{
				// On a RegKeyException the cards already added stay in the result; the entity is
				// flagged interesting and given return code 3.
				java.lang.System.@out.println(e);
				localxml.SetInteresting("GetNetworkCard Failed to complete");
				localxml.SetReturnCode(3);
			}
			return localxml;
		}
		/// <summary>
		/// Same walk as GetNetworkAdapterInfoEx, but each card also gets the Title, ProductName and
		/// Manufacturer values (each defaulting to "NULL"), and the exception is not printed.
		/// </summary>
		public virtual XMLEntity GetNetworkAdapterInfo()
		{
			XMLEntity localxml = new XMLEntity("installedNetworkCards");
			localxml.AddAttribute("Description", "Network Cards Installed");
			System.String keypath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\NetworkCards";
			try
			{
				int i = 0;
				System.String subkey;
				while (true)
				{
					subkey = MapUtil.enumKey(regApis, "HKLM\\" + keypath, i++);
					if (subkey == null)
						break;
					XMLEntity card = new XMLEntity("NetworkCard" + i);
					localxml.AddEntity(card);
					card.AddAttribute("CardServiceName", MapUtil.getStringValue(regApis, "HKLM\\" + keypath + "\\" + subkey, "ServiceName", "NULL"));
					card.AddAttribute("CardDescription", MapUtil.getStringValue(regApis, "HKLM\\" + keypath + "\\" + subkey, "Description", "NULL"));
					card.AddAttribute("CardDisplayTitle", MapUtil.getStringValue(regApis, "HKLM\\" + keypath + "\\" + subkey, "Title", "NULL"));
					card.AddAttribute("CardProductName", MapUtil.getStringValue(regApis, "HKLM\\" + keypath + "\\" + subkey, "ProductName", "NULL"));
					card.AddAttribute("CardManufacturer", MapUtil.getStringValue(regApis, "HKLM\\" + keypath + "\\" + subkey, "Manufacturer", "NULL"));
				}
			}
			catch (RegKeyException e)
			{
				localxml.SetInteresting("GetNetworkCard Failed to complete");
				localxml.SetReturnCode(3);
			}
			return localxml;
		}
		public virtual XMLEntity GetScsiAdapterInfo()
		{
			int result_Renamed = mdl_GetScsiCardInfo();
			return MotEntity.Create(result_Renamed, "ScsiAdapterInfo", MapError.mc.bind("getScsiAdapterInfo", "Retrieved NT scsi adapter data"));
		}
		/// <summary>
		/// Scans every subkey of SYSTEM\CurrentControlSet\Control\Class. For a class whose Class
		/// value is exactly "Modem", each of its subkeys becomes one Modem entity.
		/// </summary>
		public virtual XMLEntity GetModemInfo()
		{
			XMLEntity xmlret = new XMLEntity("ModemInfo");
			xmlret.AddAttribute("Description", "Modem Information");
			RKey classKey = new RKey("hklm", "SYSTEM/CurrentControlSet/Control/Class");
			System.String[] subkeys = classKey.list();
			for (int i = 0; i < subkeys.Length; i++)
			{
				RKey key = classKey.getSubkey(subkeys[i]);
				// A class key with no Class value reads as "Unknown"; the case-sensitive
				// comparison with "Modem" then skips it.
				System.String classStr = key.getValue("Class", "Unknown");
				if (classStr.Equals("Modem"))
				{
					// get all keys for this sub key
					System.String[] adapterkeys = key.list();
					for (int adapterIndex = 0; adapterIndex < adapterkeys.Length; adapterIndex++)
					{
						RKey curAdapter = key.getSubkey(adapterkeys[adapterIndex]);
						XMLEntity theAdapter = new XMLEntity("Modem");
						// Each attribute is added only when its registry value exists, so a Modem
						// entity may carry anywhere from none to all six attributes.
						System.String strVal = curAdapter.getValue("AttachedTo", null);
						if (strVal != null)
							theAdapter.AddAttribute("Port", strVal);
						strVal = curAdapter.getValue("DriverDesc", null);
						if (strVal != null)
							theAdapter.AddAttribute("Driver Description", strVal);
						strVal = curAdapter.getValue("Manufacturer", null);
						if (strVal != null)
							theAdapter.AddAttribute("Manufacturer", strVal);
						strVal = curAdapter.getValue("Model", null);
						if (strVal != null)
							theAdapter.AddAttribute("Model", strVal);
						strVal = curAdapter.getValue("ProviderName", null);
						if (strVal != null)
							theAdapter.AddAttribute("Provider Name", strVal);
						strVal = curAdapter.getValue("PortDriver", null);
						if (strVal != null)
							theAdapter.AddAttribute("Port Driver", strVal);
						xmlret.AddEntity(theAdapter);
					}
				}
			}
			return xmlret;
		}
		/// <summary>
		/// Follows the \Device\KeyboardPort0 entry in HARDWARE\DEVICEMAP\KeyboardPort to a service
		/// key. From that key it reports the DisplayName and the image file properties. It then
		/// searches the service's Enum list for a device of class Keyboard.
		/// </summary>
		public override XMLEntity GetKeyboardInfo()
		{
			XMLEntity xmlret = new XMLEntity("KeyboardInfo");
			xmlret.AddAttribute("Description", "Keyboard Information");
			RKey root = new RKey("hklm", "HARDWARE/DEVICEMAP/KeyboardPort");
			System.String keyboardKey = root.getValue("\\Device\\KeyboardPort0", null);
			// RKey.basename splits the device-map value on backslashes to get the service key name
			// used in the ControlSet001 paths below.
			System.String controlKey = RKey.basename(keyboardKey, '\\');
			root = new RKey("hklm", "SYSTEM/ControlSet001/Services/" + controlKey);
			System.String strVal = root.getValue("DisplayName", null);
			if (strVal != null)
				xmlret.AddAttribute("type", strVal);
			else
				java.lang.System.@out.println("no DisplayName in " + root.getKey());
			strVal = root.getValue("ImagePath", null);
			if (strVal != null)
			{
				// The ImagePath value goes to fileApis.GetPropertiesAndVersions with 10 as its
				// second argument, and the file entity it returns is nested under KeyboardInfo.
				XMLEntity fileinfo = fileApis.GetPropertiesAndVersions(strVal, 10);
				xmlret.AddEntity(fileinfo);
			}
			else
				java.lang.System.@out.println("no ImagePath in " + root.getKey());
			root = new RKey("hklm", "SYSTEM/ControlSet001/Services/" + controlKey + "/Enum");
			// Enum holds a Count plus values named "0", "1", …; a missing Count reads as 0, so the
			// search loop does not run.
			int num = (int) root.getValue("Count", 0L);
			for (int i = 0; i < num; i++)
			{
				System.String pathKey = root.getValue(java.lang.Integer.toString(i), null);
				if (pathKey != null)
				{
					// Each Enum value is a path under SYSTEM\CurrentControlSet\Enum, even though
					// the service itself was read from ControlSet001.
					RKey curInfo = new RKey("hklm", "SYSTEM/CurrentControlSet/Enum/" + pathKey);
					System.String hardwareClass = curInfo.getValue("Class", "bogus");
					if (hardwareClass.Equals("Keyboard"))
					{
						System.String devDesc = curInfo.getValue("DeviceDesc", "unknown");
						xmlret.AddAttribute("Device Description", devDesc);
						System.String serviceName = curInfo.getValue("Service", "unknown");
						xmlret.AddAttribute("Service Name", serviceName);
						// Stops at the first device of class Keyboard. If none match, the entity
						// is returned with only the service-level attributes.
						return xmlret;
					}
				}
			}
			return xmlret;
		}
		/// <summary>
		/// Same steps as GetKeyboardInfo, starting from \Device\PointerPort0 and looking for class
		/// Mouse. It also reports button count and sample rate from the service's Parameters key.
		/// </summary>
		public override XMLEntity GetMouseInfo()
		{
			XMLEntity xmlret = new XMLEntity("MouseInfo");
			xmlret.AddAttribute("Description", "Mouse Information");
			RKey root = new RKey("hklm", "hardware/devicemap/PointerPort");
			System.String mouseKey = root.getValue("\\Device\\PointerPort0", null);
			System.String controlKey = RKey.basename(mouseKey, '\\');
			root = new RKey("hklm", "SYSTEM/ControlSet001/Services/" + controlKey);
			System.String strVal = root.getValue("DisplayName", null);
			if (strVal != null)
				xmlret.AddAttribute("type", strVal);
			else
				java.lang.System.@out.println("no DisplayName in " + root.getKey());
			strVal = root.getValue("ImagePath", null);
			if (strVal != null)
			{
				XMLEntity fileinfo = fileApis.GetPropertiesAndVersions(strVal, 10);
				xmlret.AddEntity(fileinfo);
			}
			else
				java.lang.System.@out.println("no ImagePath in " + root.getKey());
			root = new RKey("hklm", "SYSTEM/ControlSet001/Services/" + controlKey + "/Parameters");
			// Both Parameters values default to -1 when missing, and only positive values are
			// reported; a stored 0 is left out just like a missing value.
			int numButtons = (int) root.getValue("NumberOfButtons", - 1L);
			if (numButtons > 0)
				xmlret.AddAttribute("Number of Buttons", java.lang.Integer.toString(numButtons));
			int sampleRate = (int) root.getValue("SampleRate", - 1L);
			if (sampleRate > 0)
				xmlret.AddAttribute("Sample Rate", java.lang.Integer.toString(sampleRate));
			root = new RKey("hklm", "SYSTEM/ControlSet001/Services/" + controlKey + "/Enum");
			int num = (int) root.getValue("Count", 0L);
			for (int i = 0; i < num; i++)
			{
				System.String pathKey = root.getValue(java.lang.Integer.toString(i), null);
				if (pathKey != null)
				{
					RKey curInfo = new RKey("hklm", "SYSTEM/CurrentControlSet/Enum/" + pathKey);
					System.String hardwareClass = curInfo.getValue("Class", "bogus");
					if (hardwareClass.Equals("Mouse"))
					{
						System.String devDesc = curInfo.getValue("DeviceDesc", "unknown");
						xmlret.AddAttribute("Device Description", devDesc);
						System.String serviceName = curInfo.getValue("Service", "unknown");
						xmlret.AddAttribute("Service Name", serviceName);
						return xmlret;
					}
				}
			}
			return xmlret;
		}
		public virtual XMLEntity GetServicesInfo()
		{
			int result_Renamed = mdl_GetServicesList();
			return MotEntity.Create(result_Renamed, "ServicesInfo", MapError.mc.bind("getServices", "Retrieved NT services data"));
		}
		public virtual XMLEntity GetVideoAdapterInfo()
		{
			int result_Renamed = mdl_GetVideoAdapterInfo();
			return MotEntity.Create(result_Renamed, "VideoAdapterInfo", MapError.mc.bind("getVideoAdapterInfo", "Retrieved NT video adapter data"));
		}
		/// <summary>
		/// Passing null means getNetServices builds only the XML and collects no Serviceinfo
		/// records.
		/// </summary>
		public override XMLEntity GetNetworkServices()
		{
			return getNetServices(null);
		}
		/// <summary>
		/// Walks HKLM\SOFTWARE two levels deep, vendor then product, and lists products whose
		/// CurrentVersion key marks them as visible services. When v is given, it also appends a
		/// Serviceinfo (ServiceName, Title) for each listed product to v[0], the list the binding
		/// code consumes.
		/// </summary>
		private XMLEntity getNetServices(Vector[] v)
		{
			RegApi.SecurityOff();
			Vector infolist = null;
			if (v != null)
			{
				infolist = v[0];
			}
			System.String path = "HKLM\\SOFTWARE";
			System.String subkey;
			System.String service;
			XMLEntity subkeythru = regApis.GetSubkey(path, 0);
			XMLEntity localkey = null;
			XMLEntity currentVers = null;
			XMLEntity hidden = null;
			XMLEntity title = null;
			XMLEntity service1;
			XMLEntity xmlret = new XMLEntity("NetworkServices");
			xmlret.AddAttribute("description", "Network Services");
			// regApis.GetSubkey returns an entity flagged interesting once the index runs past the
			// last subkey or the read fails; that flag is the only loop exit for both levels.
			for (int i = 0; !subkeythru.isInteresting; i++)
			{
				subkey = subkeythru.GetAttribute("subKey");
				localkey = regApis.GetSubkey(path + "\\" + subkey, 0);
				// The Classes subkey and one other fixed vendor name are not walked, although the
				// next vendor index is still fetched.
				if (!subkey.Equals("Classes") && !subkey.Equals("Peltevik"))
				{
					for (int j = 0; !localkey.isInteresting; j++)
					{
						service = localkey.GetAttribute("subKey");
						currentVers = regApis.GetValue(path + "\\" + subkey + "\\" + service + "\\CurrentVersion", "SoftwareType");
						hidden = regApis.GetValue(path + "\\" + subkey + "\\" + service + "\\CurrentVersion", "Hidden");
						// A product qualifies when SoftwareType is absent, or when it equals
						// "service" (ignoring case) and Hidden is absent or "0". For example,
						// SoftwareType "Service" with Hidden "1" is skipped, while a product with
						// no SoftwareType at all is kept if it has a Title.
						if (currentVers.GetAttribute("value") == null || (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(currentVers.GetAttribute("value"), "service") && (hidden.GetAttribute("value") == null || com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(hidden.GetAttribute("value"), "0"))))
						{
							title = regApis.GetValue(path + "\\" + subkey + "\\" + service + "\\CurrentVersion", "Title");
							// Only products with a readable Title are listed; the Title becomes
							// the Service description and the Serviceinfo title.
							if (!title.isInteresting)
							{
								service1 = new XMLEntity("Service");
								service1.AddAttribute("description", title.GetAttribute("value"));
								xmlret.AddEntity(service1);
								if (v != null)
								{
									XMLEntity servicename = regApis.GetValue(path + "\\" + subkey + "\\" + service + "\\CurrentVersion", "ServiceName");
									Serviceinfo tempif = new Serviceinfo(this, servicename.GetAttribute("value"), title.GetAttribute("value"));
									infolist.addElement(tempif);
								}
							}
						}
						// Fetches the next product at index j+1 in the current vendor; getting an
						// interesting entity back here ends the inner loop.
						localkey = regApis.GetSubkey(path + "\\" + subkey, j + 1);
					}
				}
				subkeythru = regApis.GetSubkey(path, i + 1);
			}
			RegApi.SecurityOn();
			return xmlret;
		}
		public virtual XMLEntity GetUsers()
		{
			int result_Renamed = mdl_GetUsers();
			return MotEntity.Create(result_Renamed, "GetUsers", MapError.mc.bind("getUsers", "Retrieved WinNT User info"));
		}
		public virtual XMLEntity GetGroups()
		{
			int result_Renamed = mdl_GetGroups();
			return MotEntity.Create(result_Renamed, "GetGroups", MapError.mc.bind("getGroups", "Retrieved WinNT Groups info"));
		}
		public override XMLEntity GetNetworkProtocols()
		{
			return getnetprotocols(null);
		}
		/// <summary>
		/// Walks HKLM\SOFTWARE like getNetServices, skipping only Classes, and keeps products whose
		/// SoftwareType is "transport" ignoring case. When v is given, a Protocols (Title,
		/// ServiceName) record for each such product is appended to v[0].
		/// </summary>
		[JavaFlags(0)]
		public virtual XMLEntity getnetprotocols(Vector[] v)
		{
			RegApi.SecurityOff();
			Vector infolist = null;
			bool backward = false;
			if (v != null)
			{
				backward = true;
				infolist = v[0];
			}
			System.String path = "HKLM\\SOFTWARE";
			System.String subkey;
			System.String service;
			XMLEntity subkeythru = regApis.GetSubkey(path, 0);
			XMLEntity localkey = null;
			XMLEntity xmlret, mtype;
			XMLEntity servtype = null;
			XMLEntity hidden = null;
			XMLEntity title = null;
			int i = 0;
			int j = 0;
			xmlret = new XMLEntity("NetworkProtocols");
			xmlret.AddAttribute("description", "Network Protocols");
			// Index 0 is fetched before each loop, so the counters start at 1 and are used
			// directly as the next index: pass 1 fetches index 1, pass 2 fetches index 2, and so
			// on.
			for (i = 1; !subkeythru.isInteresting; i++)
			{
				subkey = subkeythru.GetAttribute("subKey");
				localkey = regApis.GetSubkey(path + "\\" + subkey, 0);
				if (!subkey.Equals("Classes"))
				{
					for (j = 1; !localkey.isInteresting; j++)
					{
						service = localkey.GetAttribute("subKey");
						servtype = regApis.GetValue(path + "\\" + subkey + "\\" + service + "\\CurrentVersion", "SoftwareType");
						hidden = regApis.GetValue(path + "\\" + subkey + "\\" + service + "\\CurrentVersion", "Hidden");
						// The list branch ignores Hidden, so v[0] can hold transports that the XML
						// below leaves out; it still requires a readable Title.
						if (backward == true && !servtype.isInteresting && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(servtype.GetAttribute("value"), "transport"))
						{
							title = regApis.GetValue(path + "\\" + subkey + "\\" + service + "\\CurrentVersion", "Title");
							if (!title.isInteresting)
							{
								System.String protdesc = title.GetAttribute("value");
								XMLEntity servicename = regApis.GetValue(path + "\\" + subkey + "\\" + service + "\\CurrentVersion", "ServiceName");
								Protocols tempif = new Protocols(this, protdesc, servicename.GetAttribute("value"));
								infolist.addElement(tempif);
							}
						}
						if (!servtype.isInteresting && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(servtype.GetAttribute("value"), "transport"))
							if (hidden.isInteresting || com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(hidden.GetAttribute("value"), "0"))
							{
								title = regApis.GetValue(path + "\\" + subkey + "\\" + service + "\\CurrentVersion", "Title");
								if (!title.isInteresting)
								{
									System.String titleval = title.GetAttribute("value");
									mtype = new XMLEntity("Protocol");
									mtype.AddAttribute("description", titleval);
									xmlret.AddEntity(mtype);
								}
							}
						localkey = regApis.GetSubkey(path + "\\" + subkey, j);
					}
				}
				subkeythru = regApis.GetSubkey(path, i);
			}
			RegApi.SecurityOn();
			return xmlret;
		}
		/// <summary>
		/// Builds the adapter list from GetNetworkAdapterInfoEx: one Adapter entity per card, with
		/// that card's CardDescription as description.
		/// </summary>
		public virtual XMLEntity GetNetworkAdaptersEx()
		{
			RegApi.SecurityOff();
			System.String path = @"HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion\NetworkCards";
			XMLEntity subkey, xmlret;
			XMLEntity subkeythru = regApis.GetSubkey(path, 0);
			xmlret = new XMLEntity("NetworkAdapters");
			xmlret.AddAttribute("description", "Network Adapters");
			XMLEntity networkAdapterInfo = GetNetworkAdapterInfoEx();
			java.util.Enumeration e = networkAdapterInfo.GetEntities();
			while (e.hasMoreElements())
			{
				XMLEntity tempxml = (XMLEntity) e.nextElement();
				System.String val = tempxml.GetAttribute("CardDescription");
				subkey = new XMLEntity("Adapter");
				subkey.AddAttribute("description", val);
				xmlret.AddEntity(subkey);
			}
			RegApi.SecurityOn();
			return xmlret;
		}
		/// <summary>
		/// Lists each NetworkCards subkey whose Hidden value is unreadable or "0" and whose Title
		/// is readable, as an Adapter described by that Title.
		/// </summary>
		public override XMLEntity GetNetworkAdapters()
		{
			RegApi.SecurityOff();
			System.String subkey;
			System.String path = @"HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion\NetworkCards";
			XMLEntity subkeythru = regApis.GetSubkey(path, 0);
			XMLEntity title = null;
			XMLEntity hidden = null;
			XMLEntity xmlret, subreg;
			int i = 0;
			xmlret = new XMLEntity("NetworkAdapters");
			xmlret.AddAttribute("description", "Network Adapters");
			for (i = 1; !subkeythru.isInteresting; i++)
			{
				subkey = subkeythru.GetAttribute("subKey");
				hidden = regApis.GetValue(path + "\\" + subkey, "Hidden");
				if (hidden.isInteresting || com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(hidden.GetAttribute("value"), "0"))
				{
					title = regApis.GetValue(path + "\\" + subkey, "Title");
					if (!title.isInteresting)
					{
						subreg = new XMLEntity("Adapter");
						subreg.AddAttribute("description", title.GetAttribute("value"));
						xmlret.AddEntity(subreg);
					}
				}
				// Index 0 was read before the loop, so pass i fetches subkey i; an interesting
				// entity ends the walk.
				subkeythru = regApis.GetSubkey(path, i);
			}
			RegApi.SecurityOn();
			return xmlret;
		}
		/// <summary>
		/// Another HKLM\SOFTWARE scan using com.ms.lang.RegKey directly; each visible service
		/// becomes a child entity named after its Title. It keeps only products with no Hidden
		/// value at all and a SoftwareType of "service", so it is stricter than getNetServices,
		/// which also accepts Hidden "0" or a missing SoftwareType.
		/// </summary>
		[JavaFlags(0)]
		public virtual XMLEntity GetNetworkServices2()
		{
			XMLEntity address = new XMLEntity("NT_NETWORK_SERVICES");
			com.ms.lang.RegKey key1 = null;
			com.ms.lang.RegKey key2 = null;
			try
			{
				key1 = new com.ms.lang.RegKey(2, "SOFTWARE", 1);
				System.String CLSID;
				for (int si = 0; (CLSID = key1.enumKey(si)) != null; si++)
				{
					// The previous vendor key is closed before the next one is opened, so only one
					// key2 handle is open at a time.
					if (key2 != null)
						key2.close();
					key2 = new com.ms.lang.RegKey(2, "SOFTWARE\\" + CLSID, 1);
					System.String key3name = null;
					com.ms.lang.RegKey key3 = null;
					for (int key3i = 0; (key3name = key2.enumKey(key3i)) != null; key3i++)
					{
						if (key3 != null)
							key3.close();
						XMLEntity newKey3 = null;
						// A RegKeyException while opening or reading one product's CurrentVersion
						// key skips that product only; the vendor enumeration continues.
						try
						{
							key3 = new com.ms.lang.RegKey(2, @"SOFTWARE\" + CLSID + @"\" + key3name + @"\CurrentVersion", 1);
							int hidden = key3.getIntValue("Hidden", - 1);
							// Hidden defaults to -1 when absent, so any stored Hidden value
							// excludes the product. The SoftwareType default string can never
							// equal "service".
							if (hidden == - 1 && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(key3.getStringValue("SoftwareType", "<PELTEVIK>"), "service"))
							{
								// The Title, with invalid characters replaced by
								// changeInvalidChars, becomes the element name; the raw Title is
								// also kept in the attributes.
								newKey3 = new XMLEntity(XMLEntity.changeInvalidChars(key3.getStringValue("Title", "NULL")));
								address.AddEntity(newKey3);
								newKey3.AddAttribute("Description", key3.getStringValue("Title", "NULL"));
								newKey3.AddAttribute("Title", key3.getStringValue("Title", "NULL"));
								newKey3.AddAttribute("ServiceDescription", key3.getStringValue("Description", "null"));
							}
						}
						catch (com.ms.lang.RegKeyException kee2)
						{
						}
					}
				}
			}
			catch (com.ms.lang.RegKeyException kee1)
			{
			}
			if (key1 != null)
				key1.close();
			return address;
		}
		/// <summary>
		/// Assembles the full network configuration in a fixed order. The protocol and service
		/// scans must run before GetNetworkBindings, because they produce the two lists it matches
		/// against the adapters.
		/// </summary>
		public override XMLEntity GetNetConfig()
		{
			RegApi.SecurityOff();
			XMLEntity xmlret, networkIdentification, networkAdapters, netProtocols, netServices, tcpipsettings, bindings;
			xmlret = new XMLEntity("WindowsNetwork");
			networkIdentification = GetNetworkIdentification();
			xmlret.AddEntity(networkIdentification);
			networkAdapters = GetNetworkAdapters();
			xmlret.AddEntity(networkAdapters);
			Vector[] infolist;
			Vector protolist = null;
			Vector svclist = null;
			infolist = new Vector[1];
			infolist[0] = new Vector(1);
			// getnetprotocols appends Protocols records to infolist[0], which protolist then keeps
			// a reference to.
			netProtocols = getnetprotocols(infolist);
			protolist = infolist[0];
			xmlret.AddEntity(netProtocols);
			// A fresh Vector goes into the shared slot, so the service records from getNetServices
			// do not land in protolist.
			infolist[0] = new Vector(1);
			netServices = getNetServices(infolist);
			svclist = infolist[0];
			xmlret.AddEntity(netServices);
			tcpipsettings = GetTCPIPSettings();
			xmlret.AddEntity(tcpipsettings);
			// we need protocol and service detail
			bindings = GetNetworkBindings(protolist, svclist);
			xmlret.AddEntity(bindings);
			RegApi.SecurityOn();
			return xmlret;
		}
		/// <summary>
		/// Runs the service scan only for its Serviceinfo list; the XML it builds is discarded, and
		/// the list returned is never null.
		/// </summary>
		private Vector getServices()
		{
			Vector[] infolist;
			infolist = new Vector[1];
			infolist[0] = new Vector(1);
			getNetServices(infolist);
			return infolist[0];
		}
		/// <summary>
		/// Builds one Adapterinfo (ServiceName and Title, each "NULL" when missing) per
		/// NetworkCards subkey. It returns null on a RegKeyException, which the GetNetworkBindings
		/// overloads treat as failure.
		/// </summary>
		private Vector getAdapters()
		{
			java.util.Vector adapters = new java.util.Vector(1);
			System.String keypath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\NetworkCards";
			try
			{
				int i = 0;
				System.String subkey;
				com.ms.lang.RegKey tmpKey = null;
				while (true)
				{
					subkey = MapUtil.enumKey(regApis, "HKLM\\" + keypath, i++);
					if (subkey == null)
						break;
					if (tmpKey != null)
						tmpKey.close();
					Adapterinfo tmpif = new Adapterinfo(this, MapUtil.getStringValue(regApis, "HKLM\\" + keypath + "\\" + subkey, "ServiceName", "NULL"), MapUtil.getStringValue(regApis, "HKLM\\" + keypath + "\\" + subkey, "Title", "NULL"));
					adapters.addElement(tmpif);
				}
			}
			catch (RegKeyException e)
			{
				return null;
			}
			return adapters;
		}
		/// <summary>
		/// Reads the active computer name and the Winlogon DefaultDomainName value.
		/// computerDescription is always the literal "NULL". The return code is 0 on success and 3
		/// with an interesting flag on a registry exception.
		/// </summary>
		public override XMLEntity GetNetworkIdentification()
		{
			RegApi.SecurityOff();
			System.String path;
			XMLEntity xmlret = new XMLEntity("NetworkIdentification");
			xmlret.AddAttribute("description", "Network Identification");
			try
			{
				path = "HKLM\\SYSTEM\\CurrentControlSet\\Control\\ComputerName\\ActiveComputerName";
				xmlret.AddAttribute("computerName", MapUtil.getStringValue(regApis, path, "ComputerName", "NULL"));
				path = @"HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon";
				xmlret.AddAttribute("domain", MapUtil.getStringValue(regApis, path, "DefaultDomainName", "NULL"));
				xmlret.AddAttribute("computerDescription", "NULL");
				xmlret.SetReturnCode(0);
			}
			catch (RegKeyException e)
			{
				xmlret.SetInteresting("GetNetworkIdentification_failed");
				xmlret.SetReturnCode(3);
			}
			RegApi.SecurityOn();
			return xmlret;
		}
		private System.String convertByte(sbyte[] b)
		{
			System.String tempstring = "";
			for (int i = 0; i < b.Length - 2; i++)
				tempstring = tempstring + (char) new java.lang.Byte(b[i]).intValue();
			return tempstring;
		}
		/// <summary>
		/// Runs the command line "control " + cplFileName through RunProgram, so "ncpa.cpl" becomes
		/// "control ncpa.cpl".
		/// </summary>
		public override XMLEntity LaunchControlPanel(System.String cplFileName, int opt)
		{
			return RunProgram("control " + cplFileName, false, false, "", 0, null);
		}
		[JavaFlags(0)]
		public virtual XMLEntity errReturn(XMLEntity top, System.String err)
		{
			top.SetInteresting(err);
			RegApi.SecurityOn();
			return top;
		}
		/// <summary>
		/// Builds the bindings tree from protocol and service lists supplied by the caller
		/// (GetNetConfig passes those from its own scans) plus a freshly read adapter list.
		/// </summary>
		public override XMLEntity GetNetworkBindings(Vector protocols, Vector services)
		{
			RegApi.SecurityOff();
			XMLEntity top = new XMLEntity("NetworkBindings");
			top.AddAttribute("Description", "Network Bindings");
			Vector adapters = getAdapters();
			if (adapters == null)
				return errReturn(top, "Network_Binding_failed");
			// Each adapter's Adapter entity is stored in Adapterinfo.top; addProtocols and
			// addServices attach their children under that entity.
			for (int i = 0; i < adapters.size(); i++)
			{
				((Adapterinfo) adapters.elementAt(i)).top = new XMLEntity("Adapter");
				top.AddEntity(((Adapterinfo) adapters.elementAt(i)).top);
				((Adapterinfo) adapters.elementAt(i)).top.AddAttribute("Description", ((Adapterinfo) adapters.elementAt(i)).Title);
			}
			// Protocols must be added first, because addServices looks up each adapter's
			// protohash, which addProtocols fills.
			addProtocols(adapters, protocols);
			addServices(adapters, protocols, services);
			RegApi.SecurityOn();
			return top;
		}
		/// <summary>
		/// Variant that gathers its own protocol and service lists before building the same
		/// bindings tree.
		/// </summary>
		public override XMLEntity GetNetworkBindings()
		{
			RegApi.SecurityOff();
			XMLEntity top = new XMLEntity("NetworkBindings");
			top.AddAttribute("Description", "Network Bindings");
			java.util.Vector[] infolist;
			Vector protolist, servicelist, adapters;
			int i;
			infolist = new Vector[1];
			infolist[0] = new Vector();
			getnetprotocols(infolist);
			protolist = infolist[0];
			if (infolist == null)
				return errReturn(top, "Network_Binding_failed");
			servicelist = getServices();
			if (servicelist == null)
				return errReturn(top, "Network_Bindings_failed");
			// getnetprotocols and getNetServices each end by calling SecurityOn, so it is switched
			// off again before the adapters are read.
			RegApi.SecurityOff();
			adapters = getAdapters();
			if (adapters == null)
				return errReturn(top, "Network_Binding_failed");
			for (i = 0; i < adapters.size(); i++)
			{
				((Adapterinfo) adapters.elementAt(i)).top = new XMLEntity("Adapter");
				top.AddEntity(((Adapterinfo) adapters.elementAt(i)).top);
				((Adapterinfo) adapters.elementAt(i)).top.AddAttribute("Description", ((Adapterinfo) adapters.elementAt(i)).Title);
			}
			addProtocols(adapters, protolist);
			addServices(adapters, protolist, servicelist);
			RegApi.SecurityOn();
			return top;
		}
		// Puts a Protocol entity under each adapter whose device is in the protocol's Linkage\Bind list,
		// keeping it in the adapter's protocols and protohash (by protocol service name).
		public virtual void addProtocols(Vector adapters, Vector protocols)
		{
			// Nothing is added when either list is null.
			if (adapters == null || protocols == null)
				return;
			for (int j = 0; j < protocols.size(); j++)
			{
				Protocols proto = (Protocols) protocols.elementAt(j);
				// Protocols with no ServiceName are skipped, as are those whose Linkage\Bind value
				// cannot be read.
				if (proto.servicename == null)
					continue;
				XMLEntity bind = regApis.GetValue("HKLM\\SYSTEM\\CurrentControlSet\\Services\\" + proto.servicename + "\\Linkage", "Bind");
				System.String list = bind.isInteresting ? null : bind.GetAttribute("value");
				if (list == null)
					continue;
				for (int i = 0; i < adapters.size(); i++)
				{
					Adapterinfo adapter = (Adapterinfo) adapters.elementAt(i);
					System.String device = "\\Device\\" + adapter.ServiceName;
					// A new tokenizer is created for each adapter because the previous one has
					// been consumed. Each newline-separated entry is trimmed and compared with
					// "\Device\" + ServiceName ignoring case; for example, ServiceName "El59x1"
					// matches the entry "\device\el59x1 ".
					java.util.StringTokenizer lines = new java.util.StringTokenizer(list, "\n");
					while (lines.hasMoreTokens())
					{
						if (!com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(com.ms.vjsharp.lang.StringImpl.trim(lines.nextToken()), device))
							continue;
						XMLEntity pe = new XMLEntity("Protocol");
						pe.AddAttribute("description", proto.protocoldesc);
						adapter.top.AddEntity(pe);
						adapter.protocols.addElement(proto);
						adapter.protohash.put(proto.servicename, pe);
						// Stops after the first matching entry, so a protocol is attached to a
						// given adapter at most once even if its device appears twice.
						break;
					}
				}
			}
		}
		// Puts a Service entity under the protocol (or, failing that, the adapter) it is bound over,
		// from the "<protocol>_<adapter>" devices in the service's Linkage\Bind list.
		public virtual void addServices(Vector adapters, Vector protocols, Vector services)
		{
			// Returns without adding anything when adapters or services is null; the protocols
			// argument is not consulted.
			if (adapters == null || services == null)
				return;
			for (int j = 0; j < services.size(); j++)
			{
				Serviceinfo service = (Serviceinfo) services.elementAt(j);
				if (service.ServiceName == null)
					continue;
				XMLEntity bind = regApis.GetValue("HKLM\\SYSTEM\\CurrentControlSet\\Services\\" + service.ServiceName + "\\Linkage", "Bind");
				System.String list = bind.isInteresting ? null : bind.GetAttribute("value");
				if (list == null)
					continue;
				for (int i = 0; i < adapters.size(); i++)
				{
					Adapterinfo adapter = (Adapterinfo) adapters.elementAt(i);
					// parseBinding returns the protocol names bound to this adapter in the
					// service's list; each name yields one Service entity.
					Vector over = parseBinding(list, adapter.ServiceName);
					for (int k = 0; k < over.size(); k++)
					{
						XMLEntity se = new XMLEntity("Service");
						se.AddAttribute("description", service.Title);
						// protohash is keyed by protocol service name. When the protocol was not
						// attached to this adapter by addProtocols, the Service goes directly
						// under the adapter and keeps the protocol name as an attribute.
						XMLEntity parent = (XMLEntity) adapter.protohash.get(over.elementAt(k));
						if (parent == null)
						{
							se.AddAttribute("protocol", (System.String) over.elementAt(k));
							parent = adapter.top;
						}
						parent.AddEntity(se);
					}
				}
			}
		}
		[JavaFlags(0)]
		public virtual Vector parseBinding(System.String list, System.String adaptername)
		{
			int pos;
			Vector newvector = new Vector();
			System.String dummy = null;
			System.String servicename, d;
			while ((pos = com.ms.vjsharp.lang.StringImpl.indexOf(list, "\n")) != - 1)
			{
				dummy = com.ms.vjsharp.lang.StringImpl.substring(list, 0, pos);
				list = com.ms.vjsharp.lang.StringImpl.substring(list, pos + 1);
				// Drops the first 8 characters, the length of "\Device\", leaving
				// "<protocol>_<adapter>".
				dummy = com.ms.vjsharp.lang.StringImpl.substring(dummy, 8);
				int intDash;
				// Splits at the first underscore, so "a_b_c" gives protocol "a" and adapter "b_c";
				// entries with no underscore are ignored.
				if ((intDash = com.ms.vjsharp.lang.StringImpl.indexOf(dummy, "_")) != - 1)
				{
					d = com.ms.vjsharp.lang.StringImpl.substring(dummy, 0, intDash);
					servicename = com.ms.vjsharp.lang.StringImpl.substring(dummy, intDash + 1);
					if (servicename.Equals(adaptername))
						newvector.addElement(d);
				}
			}
			// The text after the last newline is the final entry and goes through the same strip,
			// split and match steps.
			list = com.ms.vjsharp.lang.StringImpl.substring(list, 8);
			int intDash2;
			if ((intDash2 = com.ms.vjsharp.lang.StringImpl.indexOf(list, "_")) != - 1)
			{
				d = com.ms.vjsharp.lang.StringImpl.substring(list, 0, intDash2);
				servicename = com.ms.vjsharp.lang.StringImpl.substring(list, intDash2 + 1);
				if (servicename.Equals(adaptername))
					newvector.addElement(d);
			}
			return newvector;
		}
		[JavaFlags(32)]
		[InnerAttribute]
		public class Serviceinfo
		{
			public System.String ServiceName;
			public System.String Title;
			private WinNTApi outer;
			public Serviceinfo(WinNTApi a, System.String s, System.String t)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass(((System.Object) a));
				outer = a;
				ServiceName = s;
				Title = t;
			}
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227076)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(((System.Object) this));
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(((System.Object) this));
			}
		}
		[JavaFlags(32)]
		[InnerAttribute]
		public class Protocols
		{
			public System.String protocoldesc;
			public System.String servicename;
			public XMLEntity top;
			private WinNTApi outer;
			public Protocols(WinNTApi a, System.String p, System.String s)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass(((System.Object) a));
				outer = a;
				top = null;
				protocoldesc = p;
				servicename = s;
			}
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227076)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(((System.Object) this));
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(((System.Object) this));
			}
		}
		[JavaFlags(32)]
		[InnerAttribute]
		public class Adapterinfo
		{
			public System.String ServiceName;
			public System.String Title;
			public XMLEntity top;
			public Vector protocols;
			/// <summary>
			/// Maps protocol service name to the Protocol entity under this adapter; it starts
			/// empty for every adapter.
			/// </summary>
			public java.util.Hashtable protohash;
			private WinNTApi outer;
			public Adapterinfo(WinNTApi a, System.String s, System.String t)
			{
				protohash = new java.util.Hashtable();
				com.ms.vjsharp.lang.ObjectImpl.getClass(((System.Object) a));
				outer = a;
				ServiceName = s;
				Title = t;
				protocols = new Vector();
			}
			[JavaFlags(4227076)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(((System.Object) this));
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(((System.Object) this));
			}
		}
	}
}
