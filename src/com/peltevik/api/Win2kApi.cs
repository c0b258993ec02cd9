/*
 * Builds XMLEntity trees that describe a Windows machine's network cards, TCP/IP settings,
 * protocols, services, keyboard and mouse, mostly by reading HKLM registry keys through RKey. Each
 * method overrides one from WinNTApi and returns a header entity whose children hold the values
 * found. GetNetConfig gathers identification, adapters, protocols, services, TCP/IP settings and
 * bindings into one tree. Some of those methods call others that also bracket their reads with
 * RegApi.SecurityOff and SecurityOn, so these calls nest. GetTCPIPSettings also runs ipconfig /all
 * into ip.out in the working directory and reads it back with ReadAdapterSettings to add physical
 * addresses and WINS servers.
 */
using System;
using System.IO;
using java.lang;
using java.util;
using com.peltevik.util;

namespace com.peltevik.api {
	public class Win2kApi: com.peltevik.api.WinNTApi 
	{
		public Win2kApi (com.peltevik.api.ApiContext ctx):base(ctx)
		{
		}
		
		/// <summary>
		/// Adds one child for each existing subkey of NetworkCards and numbers it from the 1-based
		/// position in the listing. A missing subkey leaves a gap: if the second of three is
		/// absent, the children are NetworkCard1 and NetworkCard3. If the root key is absent, only
		/// the header entity is returned.
		/// </summary>
		public  override XMLEntity GetNetworkAdapterInfoEx ()
		{
			XMLEntity xEntity = new XMLEntity ("installedNetworkCards");
			xEntity.AddAttribute ("Description", "Network Cards Installed");
			String rPath = "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\NetworkCards";
			RKey rKey = new RKey ("hklm", rPath);
			if (! rKey.exists ())
				return xEntity;
			String[] keys = rKey.list ();
			for (int i = 0; i < keys.Length; i++) {
				RKey rSubKey = new RKey ("hklm", rPath + "/" + keys[i]);
				if (!rSubKey.exists ()) continue;
				
				XMLEntity xSubEntity = new XMLEntity ("NetworkCard" + Integer.toString (i + 1));
				
				xSubEntity.AddAttribute ("CardDescription", rSubKey.getValue ("Description", ""));
				
				xEntity.AddEntity (xSubEntity);
			}
			return xEntity;
		}
		
		/// <summary>
		/// Delegates to the Ex variant, so both return the same tree.
		/// </summary>
		public  override XMLEntity GetNetworkAdapterInfo ()
		{
			return GetNetworkAdapterInfoEx ();
		}
		
		/// <summary>
		/// First records the stack-wide values from Tcpip\Parameters, then adds one EthernetAdapter
		/// per installed card. If Parameters is absent, only the header entity comes back, with no
		/// children.
		/// </summary>
		public  override XMLEntity GetTCPIPSettings ()
		{
			XMLEntity xEntity = new XMLEntity ("IPConfiguration");
			xEntity.AddAttribute ("description", "Windows IP Configuration");
			
			String adapters = "SOFTWARE/Microsoft/Windows NT/CurrentVersion/NetworkCards";
			String root = "System/CurrentControlSet/Services";
			
			RKey rKey = new RKey ("HKLM", root + "/Tcpip/Parameters");
			if (! rKey.exists ())
				return xEntity;
				
			String   rValue;
			long     rNumValue;
			
			XMLEntity children = new XMLEntity ("WindowsIPConfiguration");
			rValue = rKey.getValue ("Hostname", "unknown");
			children.AddAttribute ("hostName", rValue);
			// The DHCP-supplied value wins. The static value, and then "unknown", are the
			// fallbacks. The inner lookup is always evaluated before the outer one.
			rValue = rKey.getValue ("DhcpDomain", rKey.getValue ("Domain", "unknown"));
			children.AddAttribute ("DNSDomain", rValue);
			rValue = rKey.getValue ("DhcpNameServer", rKey.getValue ("NameServer", "unknown"));
			children.AddAttribute ("DNSNameServer", rValue);
			rValue = rKey.getValue ("SearchList", "");
			children.AddAttribute ("DNSSuffixSearchOrder", rValue);
			// Only an exact 1 reports Yes. A missing value defaults to 0 and reports No, and any
			// other number, such as 2, also reports No.
			rNumValue = rKey.getValue("EnableICMPRedirect", 0L);
			if (rNumValue != 1L)
				 children.AddAttribute ("ICMPRedirectEnabled", "No");
			else
			     children.AddAttribute ("ICMPRedirectEnabled", "Yes");
			 rNumValue = rKey.getValue("ForwardBroadcasts", 0L);
			if (rNumValue != 1L)
				 children.AddAttribute ("ForwardBroadcasts", "No");
			else
			     children.AddAttribute ("ForwardBroadcasts", "Yes");
			rNumValue = rKey.getValue("IPRoutingEnabled", 0L);
			if (rNumValue != 1L)
				 children.AddAttribute ("IPRoutingEnabled", "No");
			else
			     children.AddAttribute ("IPRoutingEnabled", "Yes");
			
			xEntity.AddEntity (children);
			
			// now get the adapter-specific Ip setting
			RKey adapter = new RKey ("HKLM", adapters);
			rKey = new RKey ("HKLM", root + "/Tcpip/Parameters/Adapters");
			
			String[] adapterList = adapter.list ();
			for (int i = 0; i < adapterList.Length; i++) {
				RKey aSubKey = adapter.getSubkey (adapterList [i]);
				if (!aSubKey.exists ()) continue;
				XMLEntity aEntity = new XMLEntity ("EthernetAdapter");
				rValue = aSubKey.getValue ("Description", "");
				aEntity.AddAttribute ("Description", rValue);
				
				// ServiceName links a card to its Tcpip Interfaces subkey. If that key does not
				// exist, the card is skipped entirely and never added to the result.
				rValue = aSubKey.getValue ("ServiceName", "bogus");
				
				RKey anInterface = new RKey ("hklm", root + "/Tcpip/Parameters/Interfaces/" + rValue);
				if (!anInterface.exists ()) continue;
				

				rNumValue = anInterface.getValue ("EnableDHCP", 0L);
				if (rNumValue != 1L)
				 	aEntity.AddAttribute ("DHCPEnabled", "No");
				else
			     	aEntity.AddAttribute ("DHCPEnabled", "Yes");				

				rValue = anInterface.getValue ("DhcpIPAddress", anInterface.getValue ("IPAddress", "0.0.0.0"));
				aEntity.AddAttribute ("IPAddress", rValue);
				rValue = anInterface.getValue ("DhcpSubnetMask", anInterface.getValue ("SubnetMask", "0.0.0.0"));
				aEntity.AddAttribute ("SubnetMask", rValue);
				rValue = anInterface.getValue ("DhcpDefaultGateway", anInterface.getValue ("DefaultGateway", "0.0.0.0"));
				aEntity.AddAttribute ("DefaultGateway", rValue);
				rValue = anInterface.getValue ("DhcpServer", "0.0.0.0");
				aEntity.AddAttribute ("DHCPServer", rValue);
				rValue = anInterface.getValue ("DhcpNameServer", anInterface.getValue ("NameServer", "0.0.0.0"));
				aEntity.AddAttribute ("DNSServers", rValue);
				rNumValue = anInterface.getValue ("LeaseObtainedTime", 0L);
				java.util.Date leaseDate;

				// The stored value is treated as seconds since 1970, and java.util.Date needs
				// milliseconds. For example, 1000000000 becomes 1000000000000. A missing value
				// gives 0, which is the epoch itself.
				leaseDate = new java.util.Date (rNumValue * 1000L);
				aEntity.AddAttribute ("LeaseObtained", leaseDate.ToString ());
				rNumValue = anInterface.getValue ("LeaseTerminatesTime", 0L);
				leaseDate = new java.util.Date (rNumValue * 1000L);
				aEntity.AddAttribute ("LeaseExpires", leaseDate.ToString ());
				rNumValue = anInterface.getValue ("Lease", 0L);
				// Integer division turns seconds into whole minutes: 3600 gives "60" and 90 gives
				// "1".
				aEntity.AddAttribute ("LeasePeriodInMinutes", Long.toString (rNumValue / 60));
				
				// need to get WINS address from netbt
				RKey winsKey = new RKey ("hklm", root + "/NetBT/Parameters/Interfaces/Tcpip_" + adapterList[i]);
				if (winsKey.exists ()) {
					rValue = winsKey.getValue ("DhcpNameServerList", winsKey.getValue ("NameServerList", ""));
					// The list is newline-separated. The first token becomes the primary server
					// and the second the secondary, and any further tokens are ignored. An empty
					// list adds neither.
					java.util.StringTokenizer tokens = new java.util.StringTokenizer (rValue, "\n");
					if (tokens.hasMoreTokens ())
						aEntity.AddAttribute ("PrimaryWINSServer", tokens.nextToken ());
					if (tokens.hasMoreTokens ())
						aEntity.AddAttribute ("SecondaryWINSServer", tokens.nextToken ());
				}

				String path;
				String we;
				String ip;
				// On Windows 2003 the ipconfig under the install path is run; otherwise the plain
				// command name is used. Either way the command runs once per adapter and
				// overwrites ip.out in the current directory.
				if(SystemApi.IsWindows2003()){
					path = java.lang.System.getProperty("PATH");
					we = MapApi.GetPeltevikInstallPath();
					ip = we + "\\de\\classic\\bin\\ipconfig";
					String cmd = ip + " /all > ip.out";
					SystemApi.mul_Win32Exec(cmd,true,true,20);
				} else {
					SystemApi.mul_Win32Exec("ipconfig /all > ip.out",true,true,20);
				}
				
				TextFile outputFile = new TextFile (); 
				// Reads lines until one matches includes. ReadAdapterSettings then consumes the
				// lines that follow from the same file. If the description it returns belongs to
				// another card, scanning resumes after the lines it consumed. A match or a null
				// result closes the file and ends the search.
				if (outputFile.OpenRead ("ip.out")) {
					while ((ip = outputFile.Readln ()) != null) {
						if (includes (ip, "ethernet", "Ethernet")) {
							XMLEntity adapterEntity = ReadAdapterSettings (outputFile);
							if (adapterEntity != null && !aEntity.GetAttribute ("Description").Equals (adapterEntity.GetAttribute ("description")))
								continue;
							if (adapterEntity != null) {
								rValue = adapterEntity.GetAttribute ("physicalAddress");
								if (rValue != null)
									aEntity.AddAttribute ("physicalAddress", rValue);
								rValue = adapterEntity.GetAttribute ("PrimaryWINSServer");
								// The WINS servers read from NetBT take precedence. The ipconfig
								// values only fill an attribute that is still unset.
								if ((rValue != null) && (aEntity.GetAttribute ("PrimaryWINSServer") == null))
									aEntity.AddAttribute ("PrimaryWINSServer", rValue);
								rValue = adapterEntity.GetAttribute ("SecondaryWINSServer");
								if ((rValue != null) && (aEntity.GetAttribute ("SecondaryWINSServer") == null))
									aEntity.AddAttribute ("SecondaryWINSServer", rValue);
							}
							outputFile.Close ();
							break;
						}
					}
				}
				// The file is deleted after every adapter, whether or not it could be opened, so
				// each iteration reads its own command's output.
				java.io.File dFile = new java.io.File ("ip.out");
				dFile.delete ();

				xEntity.AddEntity (aEntity);
			}

			return xEntity;
		}

		
		/// <summary>
		/// The KeyboardClass0 value holds a path. Values longer than 18 characters lose their first
		/// 18, and the rest is opened as a key under HKLM. The Enum subkey's Count gives the number
		/// of devices, whose hardware IDs are stored under the values "0" through Count-1. Each ID
		/// then leads to its Enum entry and, through Driver, to its class key. Description and
		/// service fall back to "unknown", while driver fields are added only when present.
		/// </summary>
		public  override XMLEntity GetKeyboardInfo ()
		{
			XMLEntity xEntity = new XMLEntity ("KeyboardInfo");
			xEntity.AddAttribute ("Description", "Keyboard Information");
			RKey rKey = new RKey ("hklm", "HARDWARE/DEVICEMAP/KeyboardClass");
			String rValue = rKey.getValue (@"\Device\KeyboardClass0", null);
			if (rValue == null) {
				xEntity.AddAttribute ("type", "unknown");
				return xEntity;
			}
			if (rValue.Length > 18)
				rValue = rValue.Substring (18);
			
			rKey = new RKey ("hklm", rValue + "/Enum");
			int count = (int) rKey.getValue ("Count", 0L);
			for (int i = 0; i < count; i++) {
				
				String hardwareId = rKey.getValue (Integer.toString (i), null);
				if (hardwareId != null) {
					RKey deviceKey = new RKey ("hklm", "SYSTEM/ControlSet001/Enum/" + hardwareId);
					String devDesc = deviceKey.getValue ("DeviceDesc", "unknown");
					xEntity.AddAttribute ("Device Description", devDesc);
					String service = deviceKey.getValue ("Service", "unknown");
					xEntity.AddAttribute ("Service Name", service);
					
					String driver = deviceKey.getValue ("Driver", null);
					if (driver != null) {
			
						RKey driverKey = new RKey ("hklm", "SYSTEM/ControlSet001/Control/Class/" + driver);
						rValue = driverKey.getValue ("DriverDesc", null);
						if (rValue != null)
							xEntity.AddAttribute ("Driver Description", rValue);
						rValue = driverKey.getValue ("DriverVersion", null);
						if (rValue != null)
							xEntity.AddAttribute ("Driver Version", rValue);
						rValue = driverKey.getValue ("DriverDate", null);
						if (rValue != null)
							xEntity.AddAttribute ("Driver Date", rValue);
					}
				}
			}
			return xEntity;
		}
		
		/// <summary>
		/// Follows the same steps as GetKeyboardInfo, but starts from the PointerClass0 value under
		/// PointerClass.
		/// </summary>
		public  override XMLEntity GetMouseInfo ()
		{
			XMLEntity xEntity = new XMLEntity ("MouseInfo");
			xEntity.AddAttribute ("Description", "Mouse Information");
			RKey rKey = new RKey ("hklm", "HARDWARE/DEVICEMAP/PointerClass");
			String rValue = rKey.getValue (@"\Device\PointerClass0", null);
			if (rValue == null) {
				xEntity.AddAttribute ("type", "unknown");
				return xEntity;
			}
			if (rValue.Length > 18)
				rValue = rValue.Substring (18);
			
			rKey = new RKey ("hklm", rValue + "/Enum");
			int count = (int) rKey.getValue ("Count", 0L);
			for (int i = 0; i < count; i++) {
				
				String hardwareId = rKey.getValue (Integer.toString (i), null);
				if (hardwareId != null) {
					RKey deviceKey = new RKey ("hklm", "SYSTEM/ControlSet001/Enum/" + hardwareId);
					String devDesc = deviceKey.getValue ("DeviceDesc", "unknown");
					xEntity.AddAttribute ("Device Description", devDesc);
					String service = deviceKey.getValue ("Service", "unknown");
					xEntity.AddAttribute ("Service Name", service);
					
					String driver = deviceKey.getValue ("Driver", null);
					if (driver != null) {
			
						RKey driverKey = new RKey ("hklm", "SYSTEM/ControlSet001/Control/Class/" + driver);
						rValue = driverKey.getValue ("DriverDesc", null);
						if (rValue != null)
							xEntity.AddAttribute ("Driver Description", rValue);
						rValue = driverKey.getValue ("DriverVersion", null);
						if (rValue != null)
							xEntity.AddAttribute ("Driver Version", rValue);
						rValue = driverKey.getValue ("DriverDate", null);
						if (rValue != null)
							xEntity.AddAttribute ("Driver Date", rValue);
					}
				}
			}
			return xEntity;
		}

		/// <summary>
		/// Walks the subkeys of Control\Network and keeps only those whose Class value is
		/// NetService. For each kept key, every child subkey becomes a Service entry. If the
		/// Network key is absent, the empty entity is returned straight away.
		/// </summary>
		public override XMLEntity GetNetworkServices ()
		{
			RegApi.SecurityOff ();
			XMLEntity xEntity = new XMLEntity ("Network Services");
			String rPath = "SYSTEM/CurrentControlSet/Control/Network";
			RKey rKey = new RKey ("hklm", rPath);
			if (! rKey.exists ())
				return xEntity;
			String[] keys = rKey.list ();
			for (int i = 0; i < keys.Length; i++) {
				RKey rSubKey = rKey.getSubkey (keys[i]);
				if (!rSubKey.exists ()) continue;
				
				String rValue = rSubKey.getValue ("Class", "");
				if (rValue.Equals ("NetService")) {
					String[] nico = rSubKey.list ();
					for (int j = 0; j < nico.Length; j++) {
						// Unlike the outer loop, child subkeys are not checked with exists. Any
						// missing values therefore take the defaults given here.
						RKey rNeeded = rSubKey.getSubkey (nico[j]);
						XMLEntity xSubEntity = new XMLEntity ("Service");
						xSubEntity.AddAttribute ("Description", rNeeded.getValue ("Description", "No Description"));
						xSubEntity.AddAttribute ("INF Path", rNeeded.getValue ("InfPath", ""));
						xSubEntity.AddAttribute ("INF Section", rNeeded.getValue ("InfSection", ""));
						xEntity.AddEntity (xSubEntity);
					}
				}
			}
			RegApi.SecurityOn ();
			return xEntity;
		}

		/// <summary>
		/// Uses the same walk as GetNetworkServices, but selects Class NetTrans and emits Protocol
		/// entries.
		/// </summary>
		public override XMLEntity GetNetworkProtocols ()
		{
			RegApi.SecurityOff ();
			XMLEntity xEntity = new XMLEntity ("Network Protocols");
			String rPath = "SYSTEM/CurrentControlSet/Control/Network";
			RKey rKey = new RKey ("hklm", rPath);
			if (! rKey.exists ())
				return xEntity;
			String[] keys = rKey.list ();
			for (int i = 0; i < keys.Length; i++) {
				RKey rSubKey = rKey.getSubkey (keys[i]);
				if (!rSubKey.exists ()) continue;
				
				String rValue = rSubKey.getValue ("Class", "");
				if (rValue.Equals ("NetTrans")) {
					String[] nico = rSubKey.list ();
					for (int j = 0; j < nico.Length; j++) {
						RKey rNeeded = rSubKey.getSubkey (nico[j]);
						
						XMLEntity xSubEntity = new XMLEntity ("Protocol");
						xSubEntity.AddAttribute ("Description", rNeeded.getValue ("Description", "No Description"));
						xSubEntity.AddAttribute ("INF Path", rNeeded.getValue ("InfPath", ""));
						xSubEntity.AddAttribute ("INF Section", rNeeded.getValue ("InfSection", ""));
						xEntity.AddEntity (xSubEntity);
					}
				}
			}
			RegApi.SecurityOn ();
			return xEntity;
		}
		
		/// <summary>
		/// Builds one Adapter entry from each child of GetNetworkAdapterInfoEx, copying its
		/// CardDescription into description. The list therefore matches the cards under
		/// NetworkCards in their listing order.
		/// </summary>
		public  override XMLEntity GetNetworkAdaptersEx ()
		{
			RegApi.SecurityOff ();
			String rPath = @"HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion\NetworkCards";
			XMLEntity cards = regApis.GetSubkey (rPath, 0);
			XMLEntity cardInfo = null;
			XMLEntity card = null;
			int i = 0;
			
			XMLEntity xEntity = new XMLEntity ("NetworkAdapters");
			xEntity.AddAttribute ("description", "Network Adapters");
			
			
			XMLEntity active = GetNetworkAdapterInfoEx ();
			java.util.Enumeration adapter = active.GetEntities ();
			while (adapter.hasMoreElements ()) {
				XMLEntity aEntity = (XMLEntity) adapter.nextElement ();
				String rValue = aEntity.GetAttribute ("CardDescription");
				card = new XMLEntity ("Adapter");
				card.AddAttribute ("description", rValue);
				xEntity.AddEntity (card);
			}
			RegApi.SecurityOn ();
			return xEntity;
		}
		
		
		public  override XMLEntity GetNetworkAdapters ()
		{
			return GetNetworkAdaptersEx ();
		}

		/// <summary>
		/// The child order here fixes the order of the sections in the output tree.
		/// GetNetworkBindings calls the protocol and service walks again, so each of those registry
		/// walks runs twice per call.
		/// </summary>
		public  override XMLEntity GetNetConfig ()
		{
			RegApi.SecurityOff ();
			XMLEntity parent = new XMLEntity ("WindowsNetwork");
			XMLEntity child = GetNetworkIdentification ();
			parent.AddEntity (child);
			
			child = GetNetworkAdapters ();
			parent.AddEntity (child);
			child = GetNetworkProtocols ();
			parent.AddEntity (child);			
			
			child = GetNetworkServices ();
			parent.AddEntity (child);			
			child = GetTCPIPSettings ();
			parent.AddEntity (child);
			child = GetNetworkBindings ();
			parent.AddEntity (child);
			RegApi.SecurityOn ();
			return parent;
		}
		
		/// <summary>
		/// Each missing value is reported as the literal text "NULL". The domain tries
		/// DefaultDomainName first and then CachePrimaryDomain.
		/// </summary>
		public  override XMLEntity GetNetworkIdentification ()
		{
			RegApi.SecurityOff ();
			XMLEntity xEntity = new XMLEntity ("NetworkIdentification");
			xEntity.AddAttribute ("description", "Network Identification");
			String rPath = "SYSTEM/CurrentControlSet/Control/ComputerName/ActiveComputerName";
			RKey rKey = new RKey ("hklm", rPath);
			xEntity.AddAttribute ("computerName", rKey.getValue ("ComputerName", "NULL"));
			
			rPath = "SOFTWARE/Microsoft/Windows NT/CurrentVersion/Winlogon";
			rKey = new RKey ("hklm", rPath);
			xEntity.AddAttribute ("domain", rKey.getValue ("DefaultDomainName", rKey.getValue ("CachePrimaryDomain", "NULL")));
			
			rPath = "SOFTWARE/Microsoft/Windows NT/CurrentVersion";
			rKey = new RKey ("hklm", rPath);
			xEntity.AddAttribute ("registeredOwner", rKey.getValue ("RegisteredOwner", "NULL"));
			xEntity.AddAttribute ("registeredOrganization", rKey.getValue ("RegisteredOrganization", "NULL"));
			RegApi.SecurityOn ();
			return xEntity;
		}
		
		/// <summary>
		/// Fills this entity only with fresh copies of the protocol and service trees. No separate
		/// binding data is read.
		/// </summary>
		public  override XMLEntity GetNetworkBindings ()
		{
			XMLEntity xEntity = new XMLEntity ("NetworkBindings");
			xEntity.AddAttribute ("Description", "Network Bindings");
			
			XMLEntity protocols = GetNetworkProtocols ();
			XMLEntity services = GetNetworkServices ();
			xEntity.AddEntity (protocols);
			xEntity.AddEntity (services);
			
			return xEntity;
		}
		

	}
}
