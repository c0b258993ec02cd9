using System;
using com.ms.vjsharp.cor;

using com.ms.vjsharp;
using com.ms.vjsharp.lang;
using java.lang;
using java.lang.reflect;
using java.util;
using java.io;
using com.ms.win32;
using System.Runtime.InteropServices;
using System.Text;

namespace com.peltevik.api
{
	/*
		WndInstallerApi
			Windows Installer API's.

		Each method returns an MotEntity object specific to the given method. 
		MotEntity objects are often much more general than than the method requires
		including information about the return code, and the configuration file.
	*/
	public class WndInstallerApi : MapError
	{

		///* apiCtx *
		[JavaFlags(0)]
	    public ApiContext apiCtx;

		///* profilerDir *
		[JavaFlags(0)]
        public string profilerDir;

		///* Some constants *
		[JavaFlags(8)]
		public static string apiSet = "WNDINSTALLER_API_2.0";

		/// <summary>
		/// Required by CreateWndInstallerPackage, which refuses to build a package unless global
		/// file delete and write are both allowed.
		/// </summary>
		[JavaFlags(0)]
	    public SecurityApi secApis;

		[JavaFlags(0)]
	    public string installPath;

		/// <summary>
		/// Compared as text with the first three characters of msi.dll's file version, so
		/// "2.0.2600" is cut to "2.0", which passes because it sorts after "1.1".
		/// </summary>
		[JavaFlags(8)]
		public static string msiVer = "1.1";

		[JavaFlags(8)]
		public static string shellVer = "5.0";

		/// <summary>
		/// The constructor reads the PROFILES_DIR value under this key to locate the profiles
		/// directory.
		/// </summary>
		[JavaFlags(8)]
		public static string AsstKey = "HKLM\\Software\\Microsoft\\Windows\\CurrentVersion\\Installer";

		/// <summary>
		/// Entry points of the native CLIENT_MOTKT library. Strings are marshaled as ANSI, and each
		/// StringBuilder is an in/out buffer for a text result.
		/// </summary>
		[DllImport("CLIENT_MOTKT", EntryPoint="GetProductName", CharSet=CharSet.Ansi)]
		[JavaFlags(33034)]
		private static extern bool NativeGetProductName(string exePath, StringBuilder prodName);

		[DllImport("CLIENT_MOTKT", EntryPoint="mkt_CreateMSIDB", CharSet=CharSet.Ansi)]
		[JavaFlags(33034)]
		private static extern int NativeCreateMSIDB(string defaultMSIDir, string profileDir, string profileName);

		[DllImport("CLIENT_MOTKT", EntryPoint="mkt_GetMSIFileInfo", CharSet=CharSet.Ansi)]
		[JavaFlags(33034)]
		private static extern int NativeGetMSIFileInfo(string productCode);

		[DllImport("CLIENT_MOTKT", EntryPoint="mkt_GetProductIDFromMSIFile", CharSet=CharSet.Ansi)]
		[JavaFlags(33034)]
		private static extern bool NativeGetProductIDFromMSIFile(string msiFileName, StringBuilder pCode);

		[DllImport("CLIENT_MOTKT", EntryPoint="mkt_GetProperty", CharSet=CharSet.Ansi)]
		[JavaFlags(33034)]
		private static extern bool NativeGetProperty(string productCode, string property, StringBuilder value);

		[DllImport("CLIENT_MOTKT", EntryPoint="mkt_MSICheckDifference", CharSet=CharSet.Ansi)]
		[JavaFlags(33034)]
		private static extern int NativeMSICheckDifference(string msiFilePath);

		/// <summary>
		/// These wrappers take Java strings and StringBuffers, convert them with
		/// JavaStructMarshalHelper, and forward them to the matching native entry point.
		/// </summary>
		[JavaFlags(264)]
		[PInvokeHelperName("mkt_CreateMSIDB<PInvokeHelper>CLIENT_MOTKT")]
		public static int mkt_CreateMSIDB(string defaultMSIDir, string profileDir, string profileName) { return NativeCreateMSIDB(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(defaultMSIDir), com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(profileDir), com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(profileName)); }
		[PInvokeHelperName("GetProductName<PInvokeHelper>CLIENT_MOTKT")]
		[JavaFlags(264)]
		public static bool GetProductName(string exePath, StringBuffer prodName) { return NativeGetProductName(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(exePath), com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(prodName)); }
		[PInvokeHelperName("mkt_MSICheckDifference<PInvokeHelper>CLIENT_MOTKT")]
		[JavaFlags(264)]
		public static int mkt_MSICheckDifference(string msiFilePath) { return NativeMSICheckDifference(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(msiFilePath)); }
		[PInvokeHelperName("mkt_GetProductIDFromMSIFile<PInvokeHelper>CLIENT_MOTKT")]
		[JavaFlags(264)]
		public static bool mkt_GetProductIDFromMSIFile(string msiFileName, StringBuffer pCode) { return NativeGetProductIDFromMSIFile(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(msiFileName), com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(pCode)); }
		[JavaFlags(264)]
		[PInvokeHelperName("mkt_GetMSIFileInfo<PInvokeHelper>CLIENT_MOTKT")]
		public static int mkt_GetMSIFileInfo(string productCode) { return NativeGetMSIFileInfo(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(productCode)); }
		[PInvokeHelperName("mkt_GetProperty<PInvokeHelper>CLIENT_MOTKT")]
		[JavaFlags(264)]
		public static bool mkt_GetProperty(string productCode, string property, StringBuffer value) { return NativeGetProperty(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(productCode), com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(property), com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(value)); }

		///* WndInstaller CONSTRUCTOR
		public WndInstallerApi(ApiContext ctx)
		{
			apiCtx = ctx;
			// The cast throws if the context's "securityapi" entry is not a SecurityApi.
			secApis = (SecurityApi)ctx.getApi("securityapi");
			installPath = ctx.getInstallDir();

			RegApi regApi = new RegApi();
			XMLEntity reg = regApi.GetValue(AsstKey, "PROFILES_DIR");
			string profilesdir = reg.GetAttribute("value");

			// The trailing backslash lets callers append a profile name directly. A PROFILES_DIR
			// of "<dir>" gives packages at "<dir>\name\name.msi".
			profilerDir = profilesdir + "\\";
		}

		/*
		 * Verifies if Microsoft Windows Installer Service version 1.1 or later is installed on the users system.
		 * 
		 * Returns true if Microsoft Windows Installer Service version 1.1 or later is installed
		 * otherwise returns false.
		 */
		public virtual bool IsInstalled()
		{
			// initially set to false
			bool installed = false;

			// Both files must be found, and an uninteresting FileExists result means found. Only
			// msi.dll's version is checked after that.
			FileApi fiapi = new FileApi(this.apiCtx);

			// Check if msi.dll and msiexec.exe exist. If they do,
			// check the versions.
			if (!fiapi.FileExists("msi.dll", 0x0b).IsInteresting() &&
				!fiapi.FileExists("msiexec.exe", 0x0b).IsInteresting())
			{
				XMLEntity versionInfo = fiapi.GetVersions("msi.dll", 0x0b);
				if (versionInfo != null && !versionInfo.IsInteresting())
				{
					string fileVer = versionInfo.GetAttribute("fileVersion");
					fileVer = StringImpl.substring(fileVer, 0, 3);

					// The comparison is lexicographic, not numeric. Equal or later text counts as
					// installed.
					if (StringImpl.equals(fileVer, msiVer)
						|| StringImpl.compareTo(fileVer, msiVer) > 0)
					{
						installed = true;
					}
					else
					{
						installed = false;
					}
				}
				else
				{
					installed = false;
				}
			}
			else
			{
				installed = false;
			}

			// if the WindowsInstaller service does, return true
			if(installed == true)
			{
				return true;
			}
			// otherwise, return false
			return false;
		}

		/* Creates a Windows Installer package for the given profile by calling
		 * the external shared library function mkt_CreateMSIDB, which outputs the
		 * .msi file for the given package, and then runs it with msiexec.
		 * 
		 * CreateWndInstallerPackage Parameters :
		 *		profileName - name of the profile 
		 *		MSIDBDir - default msi database passed to mkt_CreateMSIDB
		 *
		 * Returns an XMLEntity describing the result.
		 * If there is an error, it returns an XMLEntity containing a description of the error.
		 */
		public virtual XMLEntity CreateWndInstallerPackage(string profileName, string MSIDBDir)
		{
			ApiLog.log.println("ProfileApi.CreateWndInstallerPackage");
			XMLEntity ent = new XMLEntity("CreateWndInstallerPackage");

			// Both permissions are required, because the native call writes the package file.
			// Either one missing fails with return code 1.
			if (!secApis.IsGlobalFileDeleteAllowed() ||
				!secApis.IsGlobalFileWriteAllowed())
			{
				ent.SetInteresting("SECURITY VIOLATION");
				ent.AddAttribute("status", "Failed: GlobalFileDelete and GlobalFileWrite must be allowed");
				ent.SetReturnCode(1);
				return ent;
			}

			// Checking if Windows Installer service is installed on the user's computer
			if (!IsInstalled())
			{
				// Return code 3 marks a missing Windows Installer service, so callers can tell it
				// apart from the code 1 failures.
				ApiLog.log.print("WINDOWS INSTALLER SERVICE NOT INSTALLED");
				ent.SetInteresting("WINDOWS INSTALLER SERVICE NOT INSTALLED");
				ent.AddAttribute("status", "Failed: Windows Installer Service is not.");
				// returns 3
				ent.SetReturnCode(3);
				return ent;
			}

			ApiLog.log.print("WINDOWS INSTALLER SERVICE INSTALLED");

			int completionStatus;
			// The package goes to <profilerDir><profileName>\<profileName>.msi and is passed to
			// the native call as its profile directory argument.
			string profileparmfile = this.profilerDir + profileName + "\\" + profileName + ".msi";

			ent.AddAttribute("profileName", profileName);
			ent.AddAttribute("msiFilePath", profileparmfile);

			// Status 0 means the .msi was written and will be installed. Status 1 is reported as a
			// failed update.
			completionStatus = WndInstallerApi.mkt_CreateMSIDB(
							MSIDBDir,
							profileparmfile,
							profileName
							);
			
			ApiLog.log.println(" Return value = " + completionStatus);

			if (completionStatus == 0)
			{
				// This quoted form is only logged. The process itself is started from the argument
				// array below.
				string command1 = "msiexec /i \"" + profileparmfile + "\"";
				ApiLog.log.println("Command line " + command1);

				try
				{
					// The array form passes the path as a single argument, so spaces in it need no
					// quoting.
					Process proc = Runtime.getRuntime().exec(new string[] { "msiexec", "/i", profileparmfile });
					try
					{
						// Blocks until msiexec exits. exitValue is only valid after that.
						proc.waitFor();
						completionStatus = proc.exitValue();
						ApiLog.log.println("completionStatus = " + completionStatus);

						if (completionStatus == 0)
						{
							ent.SetInteresting("WINDOWS INSTALLER INSTALL COMPLETED SUCCESSFULLY");
							ent.AddAttribute("status", "successfull");
							ent.SetReturnCode(0);
						}
						else
						{
							// A nonzero msiexec exit code sets return code 1 without a status
							// attribute or reason.
							ent.SetReturnCode(1);
						}
					}
					catch (InterruptedException)
					{
						ent.SetInteresting("WINDOWS INSTALLER INSTALL WAS INTERRUPTED");
						ent.AddAttribute("status", "Failed: Windows Installer install was interrupted.");
						ent.SetReturnCode(1);
					}
				}
				catch (IOException)
				{
					// Raised when msiexec cannot be started at all.
					ent.SetInteresting("WINDOWS INSTALLER INSTALL FAILED");
					ent.AddAttribute("status", "Failed: Windows Installer install failed.");
					ent.SetReturnCode(1);
				}
			}
			else
			{
				// Native statuses other than 0 and 1 leave the entity uninteresting with its
				// initial return code 0.
				if (completionStatus == 1)
				{
					ent.SetInteresting("WINDOWS INSTALLER FAILED TO UPDATE MSI FILE");
					ent.AddAttribute("status", "Failed: Windows Installer filed to update Msi file.");
					ent.SetReturnCode(1);
				}
			}
			return ent;
		}

		/* overloaded method for CreateWndInstallerPackage */
		public virtual XMLEntity CreateWndInstallerPackage(string profileName)
		{
			// A null profile yields null rather than an error entity.
			if (profileName == null)
				return null;
			
			// The default template database is MotMSIDB.msi in the profiles directory.
			string MSIDBDir = profilerDir + "MotMSIDB.msi";
			return CreateWndInstallerPackage(profileName, MSIDBDir);
		}

		/* Verify if the target installer installs protected Windows system files.
		 * Checks whether the profile's .msi file exists.
		 *
		 * IsWindowsInstallerProtected Parameters :
		 *		profileName - name of the profile 
		 *
		 * Returns boolean - true if protected, false not.
		 */
		public virtual bool IsWindowsInstallerProtected(string profileName)
		{
			FileApi fiapi = new FileApi(apiCtx);

			string profileparmfile = this.profilerDir + profileName + "/" + profileName + ".msi";

			// An uninteresting FileExists result means the profile's .msi was found, which is
			// reported as protected.
			if(!fiapi.FileExists(profileparmfile, 0).IsInteresting())
			{
				return true;
			}
			return false;
		}


		/* Deletes the UnInstall Key for Proper Registration
		 *
		 * DeleteUnInstallKey Parameters :
		 *		exePath - full path name to the executable
		 *
		 * Returns boolean - true if successfully deleted.
		 */
		public virtual bool DeleteUnInstallKey(string exePath)
		{
			RegApi regApi = new RegApi();

			// Output buffer for the product name read from the executable, with an initial
			// capacity of 100.
			StringBuffer prodName = new StringBuffer(100);
			
			string exeName = "";
			// Takes the file name between the last backslash and the last dot, so "...\Setup.exe"
			// gives "Setup". exePath must have an extension after its last backslash.
			exeName = StringImpl.substring(exePath, 
				StringImpl.lastIndexOf(exePath, "\\")+1, 
				StringImpl.lastIndexOf(exePath, "."));
			exeName = StringImpl.toLowerCase(exeName);

			// The product name takes part in matching only when this call returns true.
			bool gotProdName = GetProductName(exePath, prodName);

			// if the variable is initialized
			if (prodName != null)
			{
				string key = "HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
				// Only the first matching subkey is deleted, after which the method returns true.
				XMLEntity subkeys = regApi.GetSubkeys(key);
				Enumeration enu = subkeys.GetEntities();
				
				// Go through all the subkeys of the Uninstall key
				while (enu.hasMoreElements())
				{
					XMLEntity ent2 = (XMLEntity)enu.nextElement();
					string subkeyName = ent2.GetAttribute("key");
					
					// Go through the uninstall keys that are not named by a GUID
					if (!StringImpl.startsWith(subkeyName, "{"))
					{
						// Only keys not named by a GUID are considered. A key matches, ignoring
						// case, when it starts with the product name or the exe name, or when the
						// exe name starts with the key. For example, exe "setup2" matches key
						// "setup".
						string lprodName = StringImpl.toLowerCase(prodName.ToString());
						string lsubkeyName = StringImpl.toLowerCase(subkeyName);

						// if they equal
						if ((gotProdName && StringImpl.indexOf(lsubkeyName, lprodName) == 0) ||
							StringImpl.indexOf(lsubkeyName, exeName) == 0 ||
							StringImpl.indexOf(exeName, lsubkeyName) == 0)
						{
							// The result of DeleteKey is not examined; reaching this line alone
							// yields true.
							regApi.DeleteKey(key + "\\" + subkeyName);
							return true;
						}
					}
				}
			}
			return false;
		}


		/* Verifies if the installation was pre-registered with Windows Installer.
		 * To determine this, we lookup the registry under the
		 * HKLM\Software\Microsoft\Windows\CurrentVersion\Uninstall key.
		 * All prepackaged installations get a GUID as its key.
		 * If we find a key with a DisplayName matching the executable name or
		 * Product Name as extracted from the executable, then it means the installation
		 * was prepackaged with Windows Installer.
		 *
		 * IsRegisteredWithWindowsInstaller Parameters :
		 *		exePath - full path name to the executable
		 *
		 * Returns boolean - true if registered, false otherwise.
		 */
		public virtual bool IsRegisteredWithWindowsInstaller(string exePath)
		{
			RegApi regApi = new RegApi();
			
			StringBuffer prodName = new StringBuffer(100);

			string exeName = "";
			exeName = StringImpl.substring(exePath, 
				StringImpl.lastIndexOf(exePath, "\\")+1, 
				StringImpl.lastIndexOf(exePath, "."));

			// The return value is ignored, so the buffer is compared with whatever text it holds.
			GetProductName(exePath, prodName);

			// if the variables are initialized
			if (prodName != null || exeName != null)
			{
				ApiLog.log.println("Product Name = " + prodName);
				ApiLog.log.println("Exe Name = " + exeName);

				string key = "HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
				XMLEntity subkeys = regApi.GetSubkeys(key);
				Enumeration enu = subkeys.GetEntities();
				
				// Go through all the subkeys of the Uninstall key
				while (enu.hasMoreElements())
				{
					XMLEntity ent2 = (XMLEntity)enu.nextElement();
					// Only GUID-named keys are checked here, the reverse of DeleteUnInstallKey.
					string subkeyName = ent2.GetAttribute("key");
					// Go through the uninstall keys named by a GUID
					if (StringImpl.startsWith(subkeyName, "{"))
					{
						// Keys without a DisplayName are skipped.
						XMLEntity ent = regApi.GetValue(key + "\\" + subkeyName,"DisplayName");
						string displayName = ent.GetAttribute("value");
						if (displayName == null)
						{
							continue;
						}
						displayName = StringImpl.toLowerCase(displayName);

						string lprodName = StringImpl.toLowerCase(prodName.ToString());
						// A match is a whole-string comparison after lowercasing, not the prefix
						// test used by DeleteUnInstallKey.
						string lexeName = StringImpl.toLowerCase(exeName);

						// if they equal
						if (StringImpl.equals(lprodName, displayName) ||
							StringImpl.equals(displayName, lexeName) ||
							StringImpl.equals(lexeName, displayName))
							return true;
					}
				}
			}
			return false;
		}

		/* Gets the difference between the target installed software and the existing
		 * installed software.
		 *
		 * CheckDifference Parameters :
		 *		productID - product ID of the software.
		 *
		 * Returns an XMLEntity.
		 */
		public virtual XMLEntity CheckDifference(string productID)
		{
			XMLEntity ent = new XMLEntity("WIS CheckDifference");
			ent.AddAttribute("description", "WIS CheckDifference");

			// A null ID fails with return code 1 without calling the native library.
			if (productID == null)
			{
				ent.SetInteresting("PRODUCT ID VALUE NOT SPECIFIED");
				ent.AddAttribute("status", "Parameter not specified ");
				ent.SetReturnCode(1);
				return ent;
			}

			int completionStatus = WndInstallerApi.mkt_MSICheckDifference(productID);

			// Create replaces ent, so the description attribute added above is not part of the
			// result.
			ent = MotEntity.Create(completionStatus, "Product State Information", MapError.mc.bind("CheckDifference", "Gathered difference data"));

			ent.AddAttribute("ProductCode",productID);

			// The return code follows the interesting flag set by MotEntity.Create: 1 if set, 0
			// otherwise.
			if (ent.IsInteresting()) 
				ent.SetReturnCode(1); 
			else 
				ent.SetReturnCode(0);

			return ent;
		}

		/* Gets the id of the software being installed from the target MSI file.
		 *
		 * GetProductIDFromMSIFile Parameters :
		 *		msiFilePath - MSI file path.
		 *
		 * Returns String productCode of MSI file.
		 */
		public virtual string GetProductIDFromMSIFile(string msiFilePath)
		{
			// The buffer's text is returned whatever the native call reports. If nothing is
			// written back, the result is an empty string.
			StringBuffer productCode = new StringBuffer(100);
			WndInstallerApi.mkt_GetProductIDFromMSIFile(msiFilePath, productCode);
			if (productCode == null) 
				return null;
			return productCode.ToString();
		}

		/* Get product information via productID to determine whether the installer
		 * package being installed has been installed on the target machine before.
		 *
		 * GetProductInformation Parameters :
		 *		productID- product ID
		 *
		 * Returns an XMLEntity.
		 */
		public virtual XMLEntity GetProductInformation(string productID)
		{
			XMLEntity ent = new XMLEntity("Product Information");
			ent.AddAttribute("description", "Product Information");

			int completionStatus = WndInstallerApi.mkt_GetMSIFileInfo(productID);

			// Create replaces ent, so the description attribute added above does not survive.
			ent = MotEntity.Create(completionStatus, "Product Information", MapError.mc.bind("ProductInformation", "Gathered information"));
			
			if (ent.IsInteresting()) 
				ent.SetReturnCode(1); 
			else 
				ent.SetReturnCode(0);

			return ent;
		}
		/* Gets the property value of the software currently being installed.
		 *
		 * GetProperty Parameters :
		 *		productCode - product id of the software being installed.
		 *		property - value would like from the software.
		 *
		 * Returns String value of the property.
		 */
		public virtual string GetProperty(string productCode, string property)
		{
			StringBuffer value = new StringBuffer(100);
			WndInstallerApi.mkt_GetProperty(productCode, property, value);
			if (value == null)
				return null;
			return value.ToString();
		}
	}
}
