/*
 * Loads the settings of one named vendor, using the parser inherited from PeltevikPrefs, from a
 * path built from the install-path property and the vendor name. Each constructor call stores the
 * new instance in a static prefs field that hides the base one. The static getters and get read
 * that field, so they see the most recently built vendor.
 */
using com.ms.vjsharp;
namespace com.peltevik.util
{
	public class VendorPrefs:PeltevikPrefs
	{
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public new static string prefFile;
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public new static PeltevikPrefs prefs;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public string vendor;
		static VendorPrefs()
		{
			prefFile = "[motiveroot]/vendors/[vendor]/vendor.prefs";
		}
		/// <summary>
		/// base(false) skips the default global file; both placeholders in prefFile are filled
		/// before load runs.
		/// </summary>
		public VendorPrefs(string vendor):base(false)
		{
			this.vendor = vendor;
			string motiveroot = java.lang.System.getProperty("peltevik.installpath");
			java.util.Properties itable = new java.util.Properties();
			itable.put("[motiveroot]", motiveroot);
			itable.put("[vendor]", vendor);
			string prefpath = StringUtils.replace(prefFile, itable);
			prefpath = com.ms.vjsharp.lang.StringImpl.replace(prefpath, '/', java.io.File.separatorChar);
			java.io.File pref = new java.io.File(prefpath);
			base.load(pref);
			// Overwrites any earlier vendor, so the static getters switch to this one.
			prefs = this;
		}
		public new static string getProperty(string key)
		{
			return prefs.getProp(com.ms.vjsharp.lang.StringImpl.toLowerCase(key));
		}
		public new static string getProperty(string key, string dflt)
		{
			string ret = prefs.getProp(com.ms.vjsharp.lang.StringImpl.toLowerCase(key));
			if ((ret == null))
				return dflt;
			return ret;
		}
		public virtual string get(string key, string dflt)
		{
			string ret = prefs.getProp(com.ms.vjsharp.lang.StringImpl.toLowerCase(key));
			if ((ret == null))
				return dflt;
			return ret;
		}
		public new static void main(string[] args_Renamed)
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(com.ms.vjsharp.lang.ObjectImpl).TypeHandle);
			// Takes the vendor name from the first argument and prints vendor values beside the
			// global ones for the same keys.
			VendorPrefs vp = new VendorPrefs(args_Renamed[0]);
			java.lang.System.@out.println("[v] LOG_LEVEL = " + getProperty("GlobalSettings.LOG_LEVEL"));
			java.lang.System.@out.println("[v] CONNECT_FLAGS = " + getProperty("Communications.CONNECT_FLAGS"));
			java.lang.System.@out.println("[m] LOG_LEVEL = " + PeltevikPrefs.getProperty("GlobalSettings.LOG_LEVEL"));
			java.lang.System.@out.println("[m] CONNECT_FLAGS = " + PeltevikPrefs.getProperty("Communications.CONNECT_FLAGS"));
			if (true)
				com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
		}
	}
}
