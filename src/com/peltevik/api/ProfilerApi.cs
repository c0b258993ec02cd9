/*
 * Wraps a native profiling library behind methods that generate, check, restore, roll back and
 * delete profiles, and reports each outcome as an XMLEntity carrying a numeric return code. The
 * constructor reads the map path, map UUID, a progress preference and a registry profiles
 * directory from its context. When a manifest was extracted, it loads that manifest and fills the
 * profile keys through setProfileInfoKeys. The profile operations first ask SecurityApi for global
 * read, write or delete rights, then call a native wrapper, build a result through
 * MotEntity.Create and turn the result's reason text into a return code. IsAppInstalled,
 * IsProfiled and CheckAppVsn work out install and profiling state from registry keys, the kt.pmf
 * file under pmfPath and file versions.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.peltevik.JSInterp;
using java.io;
using java.util;
using StringBuffer = java.lang.StringBuffer;
namespace com.peltevik.api
{
	public partial class ProfilerApi : MapError
	{
		/// <summary>
		/// Shared by every instance and passed as the last argument to each MotEntity.Create call
		/// that builds an operation result.
		/// </summary>
		[JavaFlags(0x8)]
		public static string apiSet;
		[JavaFlags(0x0)]
		public ApiContext apiCtx;
		[JavaFlags(0x0)]
		public SecurityApi secApis;
		[JavaFlags(0x0)]
		public string installPath;
		[JavaFlags(0x0)]
		public string vendorId;
		[JavaFlags(0x0)]
		public string mapName;
		[JavaFlags(0x0)]
		public string mapuuid;
		/// <summary>
		/// The following string fields start empty rather than null, but setProfileInfoKeys and
		/// IsAppInstalled overwrite several of them with manifest values that may be null.
		/// </summary>
		[JavaFlags(0x0)]
		public string version = "";
		[JavaFlags(0x0)]
		public string profileName = "";
		[JavaFlags(0x0)]
		public string exeName = "";
		[JavaFlags(0x0)]
		public string exePath = "";
		[JavaFlags(0x0)]
		public string manifestName = "";
		[JavaFlags(0x0)]
		public string manifestPath = "";
		[JavaFlags(0x0)]
		public string pmfManifestName = "";
		[JavaFlags(0x0)]
		public string pmfManifestPath = "";
		[JavaFlags(0x0)]
		public string pmfPath = "";
		/// <summary>
		/// Either a registry key path alone or a key path followed by '=' and a value name;
		/// setProfileInfoKeys and IsAppInstalled split it at the first '='.
		/// </summary>
		[JavaFlags(0x0)]
		public string installKey = "";
		[JavaFlags(0x0)]
		public string notInstalledKey = "";
		[JavaFlags(0x0)]
		public string installValue = "";
		[JavaFlags(0x0)]
		public string lastProfileDate = "";
		[JavaFlags(0x0)]
		public string profilerDir = "";
		/// <summary>
		/// Passed as the showStatus flag to most native calls; the constructor clears it from a
		/// preference and showProgress can set it again.
		/// </summary>
		[JavaFlags(0x0)]
		public bool au = true;
		[JavaFlags(0x0)]
		public bool rebootOnRestore = false;
		/// <summary>
		/// Read right after the constructor's extractManifest call; the constructor prefers the rmf
		/// manifest when both flags are set.
		/// </summary>
		[JavaFlags(0x0)]
		public bool extractedRmfManifest = false;
		[JavaFlags(0x0)]
		public bool extractedPmfManifest = false;
		[JavaFlags(0x0)]
		public XMLEntity profileInfoXML = new XMLEntity("ProfileInfo");
		/// <summary>
		/// Stays null until the constructor or GenProfile loads a manifest; setProfileInfoKeys
		/// reads from it and needs it to be non-null.
		/// </summary>
		[JavaFlags(0x0)]
		public MapArgs manifest = null;
		/// <summary>
		/// These two codes hide the base members with the same names and are what the security and
		/// missing-manifest branches put on a result.
		/// </summary>
		[JavaFlags(0x8)]
		public static new int OPERATION_FAILED;
		[JavaFlags(0x8)]
		public static new int SECURITY_VIOLATION;
		/// <summary>
		/// Raw native entry points; the private ones are reached only through the public wrappers
		/// below, which pass each string through marshalToSystemString first.
		/// </summary>
		[DllImport("CLIENT_MOTKT", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="mkt_CheckAllProfiles")]
		[JavaFlags(0x108)]
		public static extern int mkt_CheckAllProfiles(bool showStatus);
		[DllImport("CLIENT_MOTKT", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="mkt_CheckProfile")]
		[JavaFlags(0x810A)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int nativeCheckProfile(string profileName, bool showStatus);
		[DllImport("CLIENT_MOTKT", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="mkt_CompareProfile")]
		[JavaFlags(0x810A)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int nativeCompareProfile(string profileDir, bool showStatus);
		[DllImport("CLIENT_MOTKT", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="mkt_DeleteProfile")]
		[JavaFlags(0x810A)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int nativeDeleteProfile(string profileName, bool showStatus);
		[DllImport("CLIENT_MOTKT", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="mkt_GenProfile")]
		[JavaFlags(0x810A)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int nativeGenProfile(string mapname, string mapuuid, string refManifest, bool showStatus, int a);
		[DllImport("CLIENT_MOTKT", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="mkt_RestoreProfile")]
		[JavaFlags(0x810A)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int nativeRestoreProfile(string profileName, bool showStatus);
		[DllImport("CLIENT_MOTKT", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="mkt_RollbackProfile")]
		[JavaFlags(0x810A)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int nativeRollbackProfile(string profiledir, bool showStatus);

		/// <summary>
		/// Forwards all five arguments unchanged except the three strings, which are marshalled
		/// before the native call.
		/// </summary>
		[PInvokeHelperName("mkt_GenProfile<PInvokeHelper>CLIENT_MOTKT")]
		[JavaFlags(0x108)]
		public static int mkt_GenProfile(string mapname, string mapuuid, string refManifest, bool showStatus, int a) => nativeGenProfile(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(mapname), com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(mapuuid), com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(refManifest), showStatus, a);
		[PInvokeHelperName("mkt_CheckProfile<PInvokeHelper>CLIENT_MOTKT")]
		[JavaFlags(0x108)]
		public static int mkt_CheckProfile(string profileName, bool showStatus) => nativeCheckProfile(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(profileName), showStatus);
		[PInvokeHelperName("mkt_CompareProfile<PInvokeHelper>CLIENT_MOTKT")]
		[JavaFlags(0x108)]
		public static int mkt_CompareProfile(string profileDir, bool showStatus) => nativeCompareProfile(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(profileDir), showStatus);
		[PInvokeHelperName("mkt_RestoreProfile<PInvokeHelper>CLIENT_MOTKT")]
		[JavaFlags(0x108)]
		public static int mkt_RestoreProfile(string profileName, bool showStatus) => nativeRestoreProfile(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(profileName), showStatus);
		[PInvokeHelperName("mkt_RollbackProfile<PInvokeHelper>CLIENT_MOTKT")]
		[JavaFlags(0x108)]
		public static int mkt_RollbackProfile(string profiledir, bool showStatus) => nativeRollbackProfile(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(profiledir), showStatus);
		[JavaFlags(0x108)]
		[PInvokeHelperName("mkt_DeleteProfile<PInvokeHelper>CLIENT_MOTKT")]
		public static int mkt_DeleteProfile(string profileName, bool showStatus) => nativeDeleteProfile(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(profileName), showStatus);

		/// <summary>
		/// The order of steps matters: pmfPath is built from profileName, so it must come after the
		/// manifest has been loaded and setProfileInfoKeys has run.
		/// </summary>
		public ProfilerApi(ApiContext ctx): base()
		{
			ApiLog.log.println("ProfilerApi CONSTRUCTOR");
			this.apiCtx = ctx;

			// Check if we should show progress bar
			string varVal = MapApi.GetMotpref("GlobalSettings", "SHOW_PROGRESS");
			// The flag is cleared only when the preference exists. A missing preference keeps
			// progress on even when the vendor is not an end user; a present preference turns it
			// off if it starts with "no" or the vendor is not an end user.
			if (varVal != null) {
				// If variable value is no don't show it
				if (varVal.ToLower().StartsWith("no", StringComparison.Ordinal) || ( ! ctx.isEndUserVendor())) {
					this.au = false;
				}
			}
			ApiLog.log.println(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("** enduser = ").append(ctx.isEndUserVendor()).ToString()).append("  progvar = ").ToString()).append(varVal).ToString()).append("  progress bar = ").ToString()).append(this.au).ToString());

			this.installPath = ctx.getInstallDir();
			this.vendorId = ctx.getVendor();

			this.mapName = ctx.getMapPath();
			// Cuts the path at the first ".mzp" in any letter case, turns dots into slashes and
			// puts ".mzp" back. For example "a.b.map.mzp" gives "a.b.map", then "a/b/map", then
			// "a/b/map.mzp". A path without ".mzp" still gets the suffix: "a.b" becomes "a/b.mzp".
			int i = this.mapName.ToLower().IndexOf(".mzp", StringComparison.Ordinal);

			if (i != (-1)) {
				this.mapName = this.mapName.Substring(0, i);
			}
			this.mapName = this.mapName.Replace('.','/');
			this.mapName = new StringBuffer().append(this.mapName).append(".mzp").ToString();

			this.mapuuid = JS.getMapUUID();

			ApiLog.log.println(new StringBuffer().append("MAPUUID = ").append(this.mapuuid).ToString());
			ApiLog.log.println(new StringBuffer().append("MAPNAME = ").append(this.mapName).ToString());

			this.secApis = (SecurityApi)(ctx.getApi("securityapi"));

			// extractManifest sets the extractedRmfManifest and extractedPmfManifest flags tested
			// below. If neither is set, no manifest is loaded and profileName stays empty.
			this.extractManifest();

			if (this.extractedRmfManifest) {
				this.manifest = new MapArgs();
				this.manifest.load(this.manifestPath);
				this.setProfileInfoKeys();
			}
			else  if (this.extractedPmfManifest) {
				this.manifest = new MapArgs();
				this.manifest.load(this.pmfManifestPath);
				this.setProfileInfoKeys();
			}
			RegApi reg = new RegApi();
			// profilerDir gets a trailing backslash only when this registry value is found and not
			// flagged; otherwise it stays empty and pmfPath becomes just the profile name.
			XMLEntity xregProfDir = reg.GetValue("HKLM\\SOFTWARE\\Peltevik\\Asst","PROFILES_DIR");
			if (xregProfDir != null && ( ! xregProfDir.IsInteresting())) {
				String regPath = xregProfDir.GetAttribute("value");
				this.profilerDir = new StringBuffer().append(regPath).append("\\").ToString();
			}
			// pmfPath is worked out only here, so a later GenProfile that loads another manifest
			// leaves it pointing at the profile named at construction.
			this.pmfPath = new StringBuffer().append(this.profilerDir).append(this.profileName).ToString();
			ApiLog.log.println("END ProfilerApi CONSTRUCTOR");
		}

		public virtual void showProgress(bool val) => this.au = val;
		/// <summary>
		/// Copies the ProfileInfo section of the loaded manifest into the fields and rebuilds
		/// profileInfoXML from that section's key=value entries.
		/// </summary>
		[JavaFlags(0x0)]
		public virtual void setProfileInfoKeys()
		{
			this.profileName = this.manifest.get_val("ProfileInfo", "name");
			this.exeName = this.manifest.get_val("ProfileInfo", "exeName");
			this.version = this.manifest.get_val("ProfileInfo", "version");
			this.installKey = this.manifest.get_val("ProfileInfo", "installKey");
			this.notInstalledKey = this.manifest.get_val("ProfileInfo", "notInstalledKey");

			// rebootOnRestore is only ever set to true here, on "yes" or "y" in any case, so
			// calling this again for a manifest without the value leaves an earlier true in place.
			String rebootVal = this.manifest.get_val("ProfileInfo", "rebootOnRestore");

			if (rebootVal != null) {
				if (rebootVal.Equals("yes", StringComparison.OrdinalIgnoreCase) || rebootVal.Equals("y", StringComparison.OrdinalIgnoreCase)) {
					this.rebootOnRestore = true;
				}
			}

			// Gives an application a default install key under the App Paths registry key named
			// after its exe, for example "...\\App Paths\\foo.exe", but only when no installKey
			// was given.
			if (this.exeName != null && ( ! this.exeName.Equals(""))) {
				if (this.installKey == null || this.installKey.Equals("")) {
					this.installKey = new StringBuffer().append("HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\").append(this.exeName).ToString();
				}
			}

			int i;

			// installValue takes the text after the first '=', so "HKLM\\Software\\X=Dir" gives
			// "Dir"; with no '=' it becomes null, and a null installKey leaves it as it was.
			if (this.installKey != null) {
				i = this.installKey.IndexOf('=');

				if (i != (-1)) {
					this.installValue = this.installKey.Substring(i + 1);
				}
				else {
					this.installValue = null;
				}
			}
			// Without a ProfileInfo section the method returns here and keeps the earlier
			// profileInfoXML.
			ArgsSection s = this.manifest.get_section("ProfileInfo");
			if (s == (ArgsSection)null) {
				return ;
			}
			this.profileInfoXML = new XMLEntity("ProfileInfo");
			String val = null;
			String key = null;
			int i1;
			// Each entry is expected as "key=value". Entries with no '=' are skipped, as are keys
			// starting with '#', and the value is everything after the first '='.
			for (java.util.Enumeration enumerator = s.get_entries(); enumerator.hasMoreElements(); ) {
				String entry = (String)(enumerator.nextElement());
				i1 = entry.IndexOf("=", StringComparison.Ordinal);

				if (i1 != (-1)) {
					key = entry.Substring(0,i1);
					if (key != (String)null) {
						if (key[0] == '#') {
						}
						else {
							val = entry.Substring(i1 + 1);
							this.profileInfoXML.AddAttribute(key,val);
						}
					}
				}
			}
			this.profileInfoXML.Print();
		}

		/// <summary>
		/// Loads the given manifest, refreshes the profile keys and asks the native library to
		/// generate a profile for this map. Returns 0 on success, 3 when the reason starts with
		/// "Not Enough disk space", and 1 for any other failure.
		/// </summary>
		public virtual XMLEntity GenProfile(String _manifestPath)
		{
			ApiLog.log.println("ProfileApi.GenProfile");

			// The manifest is loaded and profileName set before the security check, so the fields
			// change even when the call is refused.
			this.manifest = new MapArgs();
			this.manifestPath = _manifestPath;
			this.manifest.load(this.manifestPath);
			this.setProfileInfoKeys();
			XMLEntity xrx_prof = new XMLEntity("GenerateProfile");
			xrx_prof.AddAttribute("profileName",this.profileName);

			// Security Check
			if ((( ! this.secApis.IsGlobalRegReadAllowed()) || ( ! this.secApis.IsGlobalFileReadAllowed()))) {
				xrx_prof.SetInteresting("SECURITY_VIOLATION GlobalRegRead and GlobalFileRead must be allowed");
				xrx_prof.SetReturnCode(ProfilerApi.SECURITY_VIOLATION);
				return xrx_prof;
			}

			if (_manifestPath != (String)null) {
				ApiLog.log.println(new StringBuffer().append("MANIFESTPATH= ").append(_manifestPath).ToString());

				ApiLog.log.println("calling mkt_GenProfile()");
				// Passes the current progress setting as showStatus and a fixed 1 as the last
				// argument.
				int rc = ProfilerApi.mkt_GenProfile(this.mapName,this.mapuuid,_manifestPath, this.au, 1);
				ApiLog.log.println("calling mkt_GenProfile() done");

				xrx_prof = MotEntity.Create(rc,"GenerateProfile_profile.rmf",MapError.mc.bind("generateProfile",new StringBuffer().append("Generate Profile ").append(this.profileName).ToString(),this.profileName),ProfilerApi.apiSet);

				// A result with no interesting flag counts as success. Otherwise the reason prefix
				// picks between the disk-space code 3 and the general failure code 1.
				if (xrx_prof.IsInteresting() == false) {
					xrx_prof.AddAttribute("status","successfull");
					xrx_prof.SetReturnCode(0);
					ApiLog.log.println("calling mkt_GenProfile() OK");
				}
				else {
					if (xrx_prof.reason != (String)null) {
						// Updated error messages so we need to check startsWith.
						if (xrx_prof.reason.StartsWith("Not Enough disk space", StringComparison.Ordinal)) {
							xrx_prof.SetReturnCode(3);
							ApiLog.log.println("calling mkt_GenProfile() - insufficient disk space");
						}
						else {
							xrx_prof.SetReturnCode(1);
							ApiLog.log.println("calling mkt_GenProfile() - failed");
						}
					}
					else {
						xrx_prof.SetReturnCode(1);
						ApiLog.log.println("calling mkt_GenProfile() - failed");
					}
					xrx_prof.Print();
				}
			}
			else {
				xrx_prof.SetInteresting("MANIFEST_NOT_FOUND");
				xrx_prof.SetReturnCode(ProfilerApi.OPERATION_FAILED);
			}
			return xrx_prof;
		}
		/// <summary>
		/// Reuses the stored manifestPath, which is still empty when no manifest was ever loaded;
		/// an empty string is not null, so it still reaches the native call.
		/// </summary>
		public virtual XMLEntity GenProfile() => this.GenProfile(this.manifestPath);
		/// <summary>
		/// Compares the profile in the given directory and returns 0 when nothing is flagged.
		/// Unlike the no-argument overload, any flagged result gets 1, including one whose reason
		/// starts with "differences".
		/// </summary>
		public virtual XMLEntity CheckProfile(String profileDir)
		{
			ApiLog.log.println("ProfileApi.CheckProfile");
			XMLEntity xrx_prof = new XMLEntity("CheckProfile");
			xrx_prof.AddAttribute("profileDir",profileDir);
			if ((( ! this.secApis.IsGlobalRegReadAllowed()) || ( ! this.secApis.IsGlobalFileReadAllowed()))) {
				xrx_prof.SetInteresting("SECURITY_VIOLATION GlobalRegRead and GlobalFileRead must be allowed");
				xrx_prof.SetReturnCode(ProfilerApi.SECURITY_VIOLATION);
				return xrx_prof;
			}
			ApiLog.log.println("calling mkt_CompareProfile()");

			int rc = ProfilerApi.mkt_CompareProfile(profileDir, this.au);
			ApiLog.log.println("calling mkt_CompareProfile() done");
			xrx_prof = MotEntity.Create(rc,"CheckProfile",MapError.mc.bind("checkProfile",new StringBuffer().append("Check Profile ").append(profileDir).ToString(),profileDir),ProfilerApi.apiSet);
			xrx_prof.SetReturnCode(0);
			if ( ! xrx_prof.IsInteresting()) {
				xrx_prof.AddAttribute("Annotation","no differences found");
			}
			else {
				xrx_prof.SetReturnCode(1);
			}
			return xrx_prof;
		}
		/// <summary>
		/// Checks the profile named by the loaded manifest. Return code is 0 when clean or when the
		/// reason starts with "differences", and 1 for any other flagged reason.
		/// </summary>
		public virtual XMLEntity CheckProfile()
		{
			ApiLog.log.println("ProfileApi.CheckProfile");
			XMLEntity xrx_prof = new XMLEntity("CheckProfile");
			xrx_prof.AddAttribute("profileName",this.profileName);
			if ((( ! this.secApis.IsGlobalRegReadAllowed()) || ( ! this.secApis.IsGlobalFileReadAllowed()))) {
				xrx_prof.SetInteresting("SECURITY_VIOLATION GlobalRegRead and GlobalFileRead must be allowed");
				xrx_prof.SetReturnCode(ProfilerApi.SECURITY_VIOLATION);
				return xrx_prof;
			}

			int rc = 0;
			// A profile that came from a pmf manifest is compared against the tmp folder under the
			// install directory; otherwise the native library checks it by name.
			if (this.extractedPmfManifest) {
				ApiLog.log.println("calling mkt_CompareProfile()");
				rc = ProfilerApi.mkt_CompareProfile(new StringBuffer().append(this.installPath).append("\\tmp").ToString(), this.au);
				ApiLog.log.println("calling mkt_CompareProfile() done");
			}
			else {
				ApiLog.log.println("BEFORE MDL_CHECKPROFILE");
				rc = ProfilerApi.mkt_CheckProfile(this.profileName,this.au);
				ApiLog.log.println("AFTER MDL_CHECKPROFILE");
			}

			xrx_prof = MotEntity.Create(rc,new StringBuffer().append("CheckProfile_").append(this.profileName).ToString(),MapError.mc.bind("checkProfile",new StringBuffer().append("Check Profile ").append(this.profileName).ToString(),this.profileName),ProfilerApi.apiSet);
			ApiLog.log.println("AFTER MotEntity.Create");
			xrx_prof.SetReturnCode(0);
			if ( ! xrx_prof.IsInteresting()) {
				xrx_prof.AddAttribute("Annotation","no differences found");
			}
			else {
				if ( ! xrx_prof.reason.StartsWith("differences", StringComparison.Ordinal)) {
					xrx_prof.SetReturnCode(1);
				}
			}
			return xrx_prof;
		}
		/// <summary>
		/// Checks every profile with showStatus always false, whatever the au setting. Return codes
		/// follow the same rules as CheckProfile().
		/// </summary>
		public virtual XMLEntity CheckAllProfiles()
		{
			ApiLog.log.println("ProfileApi.CheckAllProfile");
			XMLEntity xrx_prof = new XMLEntity("CheckAllProfile");

			if ((( ! this.secApis.IsGlobalRegReadAllowed()) || ( ! this.secApis.IsGlobalFileReadAllowed()))) {
				xrx_prof.SetInteresting("SECURITY_VIOLATION GlobalRegRead and GlobalFileRead must be allowed");
				xrx_prof.SetReturnCode(ProfilerApi.SECURITY_VIOLATION);
				return xrx_prof;
			}

			ApiLog.log.println("calling mkt_CheckAllProfiles()");
			int rc = ProfilerApi.mkt_CheckAllProfiles(false);
			ApiLog.log.println("calling mkt_CheckAllProfiles() done");
			xrx_prof = MotEntity.Create(rc,"CheckAllProfiles",MapError.mc.bind("checkAllProfiles","Check All Profiles"),ProfilerApi.apiSet);
			xrx_prof.SetReturnCode(0);
			if ( ! xrx_prof.IsInteresting()) {
				xrx_prof.AddAttribute("Annotation","no differences found");
			}
			else {
				if ( ! xrx_prof.reason.StartsWith("differences", StringComparison.Ordinal)) {
					xrx_prof.SetReturnCode(1);
				}
			}
			return xrx_prof;
		}
		/// <summary>
		/// Rolls back the profile in the given directory, which needs both global registry and file
		/// write rights. Return code is 0 for a clean result or a "differences" reason, 3 for low
		/// disk space, 4 for a reason starting with "remoteDir", and 1 otherwise, including a null
		/// reason.
		/// </summary>
		public virtual XMLEntity RestoreProfile(String profileDir)
		{
			ApiLog.log.println("ProfileApi.RestoreProfile");
			XMLEntity xrx_restore = new XMLEntity("RestoreProfile");

			if ((( ! this.secApis.IsGlobalRegWriteAllowed()) || ( ! this.secApis.IsGlobalFileWriteAllowed()))) {
				xrx_restore.SetInteresting("SECURITY_VIOLATION");
				xrx_restore.AddAttribute("status","Failed: GlobalRegWrite and GlobalFileWrite must be allowed");
				xrx_restore.SetReturnCode(ProfilerApi.SECURITY_VIOLATION);
				return xrx_restore;
			}

			ApiLog.log.println("calling mkt_RollbackProfile()");
			int rc = ProfilerApi.mkt_RollbackProfile(profileDir, this.au);
			ApiLog.log.println("calling mkt_RollbackProfile() - done");
			xrx_restore = MotEntity.Create(rc,new StringBuffer().append("RestoreProfile_").append(profileDir).ToString(),MapError.mc.bind("restoreProfile",new StringBuffer().append("Restore Profile ").append(profileDir).ToString(),profileDir),ProfilerApi.apiSet);
			xrx_restore.SetReturnCode(0);
			if ( ! xrx_restore.IsInteresting()) {
				xrx_restore.AddAttribute("Annotation","no differences found");
			}
			else {
				// Updated error messages so we need to check startsWith.
				if (xrx_restore.reason != (String)null && xrx_restore.reason.StartsWith("Not Enough disk space", StringComparison.Ordinal)) {
					xrx_restore.SetReturnCode(3);
				}
				else if (xrx_restore.reason == (String)null) {
					xrx_restore.SetReturnCode(1);
				}
				else if ((xrx_restore.reason.StartsWith("remoteDir", StringComparison.Ordinal))) {
					xrx_restore.SetReturnCode(4);
				}
				else if ( ! xrx_restore.reason.StartsWith("differences", StringComparison.Ordinal)) {
					xrx_restore.SetReturnCode(1);
				}
			}
			return xrx_restore;
		}
		/// <summary>
		/// Restores the profile named by the loaded manifest through mkt_RestoreProfile rather than
		/// the rollback call. It uses the same codes as the directory overload, plus 5 when the
		/// reason starts with "FILES_IN_USE".
		/// </summary>
		public virtual XMLEntity RestoreProfile()
		{
			ApiLog.log.println("ProfileApi.RestoreProfile");
			XMLEntity xrx_restore = new XMLEntity("RestoreProfile");

			if ((( ! this.secApis.IsGlobalRegWriteAllowed()) || ( ! this.secApis.IsGlobalFileWriteAllowed()))) {
				xrx_restore.SetInteresting("SECURITY_VIOLATION");
				xrx_restore.AddAttribute("status","Failed: GlobalRegWrite and GlobalFileWrite must be allowed");
				xrx_restore.SetReturnCode(ProfilerApi.SECURITY_VIOLATION);
				return xrx_restore;
			}

			ApiLog.log.println("calling mkt_RestoreProfile()");
			int rc = ProfilerApi.mkt_RestoreProfile(this.profileName, this.au);
			ApiLog.log.println("calling mkt_RestoreProfile() - done");

			xrx_restore = MotEntity.Create(rc,new StringBuffer().append("RestoreProfile_").append(this.profileName).ToString(),MapError.mc.bind("restoreProfile",new StringBuffer().append("Restore Profile ").append(this.profileName).ToString(),this.profileName),ProfilerApi.apiSet);

			xrx_restore.SetReturnCode(0);
			if ( ! xrx_restore.IsInteresting()) {
				xrx_restore.AddAttribute("Annotation","no differences found");
			}
			else {
				// Updated error messages so we need to check startsWith.
				if (xrx_restore.reason != (String)null && xrx_restore.reason.StartsWith("Not Enough disk space", StringComparison.Ordinal)) {
					xrx_restore.SetReturnCode(3);
				}
				else {
					if (xrx_restore.reason == (String)null) {
						xrx_restore.SetReturnCode(1);
					}
					else if ((xrx_restore.reason.StartsWith("remoteDir", StringComparison.Ordinal))) {
						xrx_restore.SetReturnCode(4);
					}
					else if ((xrx_restore.reason.StartsWith("FILES_IN_USE", StringComparison.Ordinal))) {
						xrx_restore.SetReturnCode(5);
					}
					else if ( ! xrx_restore.reason.StartsWith("differences", StringComparison.Ordinal)) {
						xrx_restore.SetReturnCode(1);
					}
				}
			}
			return xrx_restore;
		}
		/// <summary>
		/// Deletes the named profile, which needs global file delete and file write rights. Return
		/// code is 0 on success, 1 for "Delete operation failed" and 3 for "Directory does not
		/// exist"; any other reason leaves the return code unchanged.
		/// </summary>
		public virtual XMLEntity DeleteProfile(String profileDir)
		{
			ApiLog.log.println("ProfileApi.DeleteProfile");
			XMLEntity xrx_restore = new XMLEntity("DeleteProfile");

			if ((( ! this.secApis.IsGlobalFileDeleteAllowed()) || ( ! this.secApis.IsGlobalFileWriteAllowed()))) {
				xrx_restore.SetInteresting("SECURITY_VIOLATION");
				xrx_restore.AddAttribute("status","Failed: GlobalFileDelete and GlobalFileWrite must be allowed");
				xrx_restore.SetReturnCode(ProfilerApi.SECURITY_VIOLATION);
				return xrx_restore;
			}

			ApiLog.log.println("calling mkt_DeleteProfile()");
			int rc = ProfilerApi.mkt_DeleteProfile(profileDir, this.au);
			ApiLog.log.println("calling mkt_DeleteProfile() - done");
			xrx_restore = MotEntity.Create(rc,new StringBuffer().append("DeleteProfile_").append(profileDir).ToString(),MapError.mc.bind("deleteProfile",new StringBuffer().append("Delete Profile ").append(profileDir).ToString(),profileDir),ProfilerApi.apiSet);
			if ( ! xrx_restore.IsInteresting()) {
				xrx_restore.AddAttribute("status","successfull");
				xrx_restore.SetReturnCode(0);
			}
			else {
				if (xrx_restore.reason.StartsWith("Delete operation failed", StringComparison.Ordinal)) {
					xrx_restore.SetReturnCode(1);
				}
				else if (xrx_restore.reason.StartsWith("Directory does not exist", StringComparison.Ordinal)) {
					xrx_restore.SetReturnCode(3);
				}
			}
			return xrx_restore;
		}
		public virtual XMLEntity DeleteProfile()
		{
			ApiLog.log.println(new StringBuffer().append("ProfilerApi:DeleteProfile(): ").append(this.profileName).ToString());
			// Passes the profile name, not a full path, as the profileDir argument.
			return this.DeleteProfile(this.profileName);
		}
		public virtual String GetVersion() => this.version;
		public virtual String GetExeName() => this.exeName;
		public virtual String GetName() => this.profileName;
		public virtual String GetInstallKey() => this.installKey;
		public virtual String GetMapName() => this.mapName;
		public virtual String GetUUID() => this.mapuuid;
		public virtual bool RebootOnRestore() => this.rebootOnRestore;
		public virtual XMLEntity GetProfileInfo() => this.profileInfoXML;
		/// <summary>
		/// A component profile has neither an exe name nor an install key. Because
		/// setProfileInfoKeys builds an install key from any non-empty exeName, in practice this
		/// depends on installKey being empty.
		/// </summary>
		public virtual bool IsComponentProfile()
		{
			if (this.exeName != (String)null) {
				ApiLog.log.println(new StringBuffer().append("IsComponentProfile exeName = ").append(this.exeName).ToString());
			}
			else {
				ApiLog.log.println("IsComponentProfile exeName = null");
			}
			if (this.installKey != (String)null) {
				ApiLog.log.println(new StringBuffer().append("IsComponentProfile installKey = ").append(this.installKey).ToString());
			}
			else {
				ApiLog.log.println("IsComponentProfile installKey = null");
			}
			if ((this.exeName == (String)null || this.exeName.Equals(""))) {
				if (this.installKey == (String)null || this.installKey.Equals("")) {
					ApiLog.log.println("IsComponentProfile returning TRUE");
					return true;
				}
			}
			ApiLog.log.println("IsComponentProfile returning FALSE");
			return false;
		}
		/// <summary>
		/// Always returns the opposite of IsComponentProfile for the same fields; only the logging
		/// differs.
		/// </summary>
		public virtual bool IsAppProfile()
		{
			if ((this.exeName == (String)null || this.exeName.Equals(""))) {
				if (this.installKey == (String)null || this.installKey.Equals("")) {
					ApiLog.log.println("IsAppProfile returning FALSE");
					return false;
				}
			}
			ApiLog.log.println("IsAppProfile returning TRUE");
			return true;
		}
		[JavaFlags(0x0)]
		public virtual int CheckAppVsn(String path, String ver)
		{
			if (path == (String)null || path.Equals("")) {
				return 0;
			}
			if (ver == (String)null || ver.Equals("")) {
				return 0;
			}
			FileApi fApi = new FileApi(this.apiCtx);
			File f = new File(path);
			if ( ! f.exists()) {
				return 0;
			}
			if (ver.Equals("all", StringComparison.OrdinalIgnoreCase)) {
				return 0;
			}
			XMLEntity xregProd = fApi.GetVersions(path,0);
			String regProdVers = xregProd.GetAttribute("productVersion");
			if (regProdVers == (String)null) {
				return 0;
			}
			if (regProdVers.StartsWith(ver, StringComparison.Ordinal)) {
				return 0;
			}
			return 3;
		}

		/// <summary>
		/// Returns 0 for installed (or not an app profile), 1 for not installed, 2 when a needed
		/// registry key is excluded from reading, and 3 when the not-installed key exists or
		/// CheckAppVsn reports a version mismatch.
		/// </summary>
		public virtual int IsAppInstalled()
		{
			ApiLog.log.println("IsAppInstalled");
			if ( ! this.IsAppProfile()) {
				ApiLog.log.println("IsAppInstalled not an app profile returning 0");
				return 0;
			}

			// An existing kt.pmf takes priority: its exePath and version overwrite the fields. The
			// version is kept even when exePath is empty and the code falls through to the
			// registry checks below.
			File f = new File(new StringBuffer().append(this.pmfPath).append("/kt.pmf").ToString());
			if (f.exists()) {
				ApiLog.log.println(new StringBuffer().append(new StringBuffer().append("IsAppInstalled loading ").append(this.pmfPath).ToString()).append("/kt.pmf").ToString());
				MapArgs pmfMf = new MapArgs();
				pmfMf.load(new StringBuffer().append(this.pmfPath).append("/kt.pmf").ToString());
				this.exePath = pmfMf.get_val("ProfileInfo", "exePath");
				this.version = pmfMf.get_val("ProfileInfo", "version");

				if (this.exePath != (String)null && (this.exePath.Length) > 0) {
					return this.CheckAppVsn(this.exePath,this.version);
				}
				else {
					ApiLog.log.println("IsAppInstalled exePath not set");
				}
			}
			ApiLog.log.println(new StringBuffer().append("IsAppInstalled installKey = ").append(this.installKey).ToString());
			String val = null;
			RegApi regApi = new RegApi();
			if (this.notInstalledKey == (String)null) {
				ApiLog.log.println("notInstalledKey == NULL");
			}
			else {
				ApiLog.log.println(new StringBuffer().append("notInstallKey = ").append(this.notInstalledKey).ToString());
			}

			// The not-installed key is checked before the install key, so its presence returns 3
			// even if the install key also exists.
			if ((this.notInstalledKey != (String)null && (this.notInstalledKey.Length) > 0)) {
				if (this.secApis.IsRegKeyExcluded(this.notInstalledKey,"r")) {
					ApiLog.log.println("IsAppInstalled notInstalledKey excluded returning 2");
					return 2;
				}
				if (regApi.KeyExists(this.notInstalledKey)) {
					ApiLog.log.println("IsAppInstalled.notInstalledKeyExists returning 3");
					return 3;
				}
			}

			String searchPath = this.installKey;
			String searchValue = null;
			// Splits installKey at the first '=' into a key path and a value name. For example
			// "HKLM\\Software\\Foo=InstallDir" gives path "HKLM\\Software\\Foo" and value
			// "InstallDir"; with no '=' the value name stays null.
			int i = this.installKey.IndexOf("=", StringComparison.Ordinal);

			if (i != (-1)) {
				searchPath = this.installKey.Substring(0, i);
				if (this.installKey.Length > i) {
					searchValue = this.installKey.Substring(i + 1);
				}
			}

			val = regApi.ReadValue(searchPath, searchValue);

			// The value is read before this exclusion check, but an excluded key still returns 2
			// without using it.
			if (this.secApis.IsRegKeyExcluded(searchPath, "r")) {
				ApiLog.log.println("IsAppInstalled installKey excluded returning 2");
				return 2;
			}
			// Without an exe name or a specific version, presence is enough: the key must exist
			// when no value name was given, or the value must be non-null when one was.
			if (this.exeName == (String)null || this.exeName.Equals("") || this.version == (String)null || this.version.Equals("") || this.version.Equals("all", StringComparison.OrdinalIgnoreCase)) {
				if (searchValue == (String)null) {
					if (regApi.KeyExists(searchPath)) {
						ApiLog.log.println("IsAppInstalled.KeyExists");
						return 0;
					}
					ApiLog.log.println("!IsAppInstalled.KeyExists");
					return 1;
				}
				else {
					if (val != (String)null) {
						return 0;
					}
					return 1;
				}
			}
			else {
				// Here the registry value is taken as the exe path. If it does not end in ".exe",
				// "/" plus exeName is added; a path that still lacks ".exe" but exists on disk
				// counts as installed without a version check.
				this.exePath = val;
				if (this.exePath == (String)null) {
					return 1;
				}
				if ( ! this.exePath.ToLower().EndsWith(".exe", StringComparison.Ordinal)) {
					if (this.exeName != (String)null && this.exeName != (String)"") {
						this.exePath = new StringBuffer().append(this.exePath).append(new StringBuffer().append("/").append(this.exeName).ToString()).ToString();
					}
					if ( ! this.exePath.ToLower().EndsWith(".exe", StringComparison.Ordinal)) {
						if (new File(this.exePath).exists()) {
							return 0;
						}
					}
				}
				if (this.version == (String)null || this.version.Equals("") || this.version.Equals("all", StringComparison.OrdinalIgnoreCase)) {
					return 0;
				}
				return this.CheckAppVsn(this.exePath,this.version);
			}
		}

		/// <summary>
		/// A profile counts as present when kt.pmf exists under pmfPath, which was fixed in the
		/// constructor.
		/// </summary>
		public virtual bool IsProfiled()
		{
			File f = new File(new StringBuffer().append(this.pmfPath).append("/kt.pmf").ToString());
			return f.exists();
		}
		/// <summary>
		/// Builds the path from profilerDir directly, so with no registry profiles directory the
		/// name is resolved against the current directory.
		/// </summary>
		public virtual bool IsProfiled(String profileName)
		{
			String profPath = new StringBuffer().append(new StringBuffer().append(this.profilerDir).append(profileName).ToString()).append("/kt.pmf").ToString();
			File f = new File(profPath);
			return f.exists();
		}
		/// <summary>
		/// Returns the last-modified time of kt.pmf as a java.util.Date string, or an empty string
		/// when the file does not exist.
		/// </summary>
		public virtual String GetLastProfileDate()
		{
			File f = new File(new StringBuffer().append(this.pmfPath).append("/kt.pmf").ToString());
			ApiLog.log.println(new StringBuffer().append(new StringBuffer().append("GetLastProfileDate pmfPath = ").append(this.pmfPath).ToString()).append("/kt.pmf").ToString());
			if (f.exists()) {
				Date d = new Date(f.lastModified());
				return d.ToString();
			}
			else {
				ApiLog.log.println(new StringBuffer().append(new StringBuffer().append("GetLastProfileDate pmfPath = ").append(this.pmfPath).ToString()).append("/kt.pmf FILE DOES NOT EXIST").ToString());
			}
			return "";
		}
		[JavaFlags(0x0)]
		public virtual bool extractFile(java.util.zip.ZipFile zf, String fileName, String dest)
		{
			try
			{
				{
					// dest is opened before the entry is looked up, so a missing entry still
					// leaves a file created at dest.
					FileOutputStream destFile = null;
					destFile = new FileOutputStream(dest);
					java.util.zip.ZipEntry zfe = zf.getEntry(fileName);
					if (zfe == (java.util.zip.ZipEntry)null) {
						ApiLog.log.println(new StringBuffer().append(fileName).append(" not found").ToString());
						destFile.close();
						return false;
					}
					// The loop is driven by the entry's declared size cast to int, not by end of
					// stream; each pass subtracts the bytes the last read returned.
					int outSizeBytes = (int)(zfe.getSize());
					sbyte[] sbBuf = new sbyte[1024*128];
					InputStream isEntry = zf.getInputStream(zfe);
					int res;
					for (; outSizeBytes > 0; outSizeBytes -= res) {
						res = isEntry.read(sbBuf);
						destFile.write(sbBuf,0,res);
					}
					destFile.close();
				}
			}
			catch
			(IOException)
			{
				ApiLog.log.println(new StringBuffer().append("ERROR extracting ").append(fileName).ToString());
				return false;
			}
			return true;
		}
	}
}
