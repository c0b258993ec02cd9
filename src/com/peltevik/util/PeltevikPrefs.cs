/*
 * Loads one process-wide table of settings from an INI-style text file and serves lookups by
 * case-insensitive "section.key" names. The static getters call init, which creates the single
 * shared instance under a lock on first use. The private constructor takes the file path from a
 * system property, or fills prefFile's root placeholder from the install-path property or ".", and
 * load parses the file into props. Subclasses can use the bool constructor to skip that default
 * file and call load themselves.
 */
using com.ms.vjsharp;
namespace com.peltevik.util
{
	
	public class PeltevikPrefs
	{
		[System.ComponentModel.EditorBrowsableAttribute((System.ComponentModel.EditorBrowsableState) 1)]
		[com.ms.vjsharp.cor.JavaFlags(32778)]
		static private java.lang.Class __ClassInfo;
		
		/// <summary>
		/// The shared instance built by init; it stays null until the first getter or init call.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(12)]
		public static PeltevikPrefs prefs;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.Properties props;
		
		/// <summary>
		/// Path template whose bracketed placeholder is replaced through StringUtils.replace before
		/// '/' is turned into the platform separator.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(12)]
		public static string prefFile;
		static PeltevikPrefs()
		{
			__ClassInfo = java.lang.Class.FromType(typeof(PeltevikPrefs));
			prefFile = "[motiveroot]/etc/motprefs";
		}
		/// <summary>
		/// Leaves props unset so a subclass can load a file of its own.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public PeltevikPrefs(bool flag)
		{
		}
		private PeltevikPrefs()
		{
			string prefpath = java.lang.System.getProperty("peltevik.motprefpath");
			if ((prefpath == null))
			{
				string motiveroot = java.lang.System.getProperty("peltevik.installpath");
				if ((motiveroot == null))
					motiveroot = ".";
				java.util.Properties itable = new java.util.Properties();
				itable.put("[motiveroot]", motiveroot);
				prefpath = StringUtils.replace(prefFile, itable);
				prefpath = com.ms.vjsharp.lang.StringImpl.replace(prefpath, '/', java.io.File.separatorChar);
			}
			java.io.File pref = new java.io.File(prefpath);
			load(pref);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(44)]
		public static void init()
		{
			// Locking on the class object makes concurrent first calls create only one instance.
			lock (__ClassInfo)
			{
				if (prefs == null)
					prefs = new PeltevikPrefs();
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual string getProp(string key)
		{
			return props.getProperty(key);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(36)]
		public virtual void load(java.io.File f)
		{
			// props is replaced before the existence check, so a missing file leaves an empty
			// table and drops any earlier settings.
			props = new java.util.Properties();
			if (!f.exists())
				return ;
			try
			{
				java.io.InputStreamReader isr = new java.io.InputStreamReader(new java.io.FileInputStream(f), "UTF8");
				java.io.BufferedReader br = new java.io.BufferedReader(isr);
                string inbuf;
				string section = "";
				while ((inbuf = br.readLine()) != null)
				{
					if ((com.ms.vjsharp.lang.StringImpl.startsWith(inbuf, "#") || com.ms.vjsharp.lang.StringImpl.length(inbuf) < 2))
						continue;

					if (com.ms.vjsharp.lang.StringImpl.startsWith(inbuf, "[") && com.ms.vjsharp.lang.StringImpl.endsWith(inbuf, "]"))
					{
						// A line like "[GlobalSettings]" sets the section that prefixes the keys
						// that follow.
						section = com.ms.vjsharp.lang.StringImpl.substring(inbuf, 1, com.ms.vjsharp.lang.StringImpl.length(inbuf) - 1);
						continue;
					}

					java.util.StringTokenizer st = new java.util.StringTokenizer(inbuf, "=");
					int count = st.countTokens();
					// With text on both sides of a '=', the key is the text before the first '='
					// and the value is everything after it. In section GlobalSettings,
					// "LOG_LEVEL=a=b" is stored as "globalsettings.log_level" with value "a=b".
					if (count > 1)
					{
						string key = st.nextToken();
						string skey = section + '.' + key;
						if (count > 1)
						{
							string val = com.ms.vjsharp.lang.StringImpl.substring(inbuf, com.ms.vjsharp.lang.StringImpl.indexOf(inbuf, '=') + 1);
							props.put(com.ms.vjsharp.lang.StringImpl.toLowerCase(skey), val);
						}
						else
							props.put(com.ms.vjsharp.lang.StringImpl.toLowerCase(skey), "");
					}
					else
					{
						// Lines without text on both sides of a '=', such as "FLAG" or "FLAG=",
						// get an empty value under the lowercased section plus the raw line, which
						// keeps the line's case and any trailing '='.
						string skey = com.ms.vjsharp.lang.StringImpl.toLowerCase(section) + '.' + inbuf;
						props.put(skey, "");
					}
				}
				br.close();
			}
			catch (java.io.IOException ex)
			{
				java.lang.System.@out.println("PeltevikPrefs.init() error : " + ex);
			}
		}
		public static string getProperty(string key)
		{
			init();
			if ((key == null))
				return null;
			// The key is lowercased before lookup, matching how load lowercases key=value entries.
			return prefs.getProp(com.ms.vjsharp.lang.StringImpl.toLowerCase(key));
		}
		public static string[] list(string section)
		{
			if ((section == null))
			{
				int size = 0;
				if (size < 0) { throw new java.lang.NegativeArraySizeException(); }
				return new string[size];
			}
			init();
			java.util.Enumeration en = prefs.props.keys();
			string searchkey = com.ms.vjsharp.lang.StringImpl.toLowerCase(section);
			searchkey = searchkey + '.';
			java.util.Vector v = new java.util.Vector();
			while ((en.hasMoreElements()))
			{
				string key = (string) en.nextElement();
				// Keeps the part of each matching key after its first dot and strips a trailing
				// '=' left by bare "KEY=" lines; the order follows the table's enumeration.
				if ((com.ms.vjsharp.lang.StringImpl.startsWith(key, searchkey)))
				{
					int dot = com.ms.vjsharp.lang.StringImpl.indexOf(key, '.');
					if (dot > 0)
					{
						key = com.ms.vjsharp.lang.StringImpl.substring(key, dot + 1);
						if (com.ms.vjsharp.lang.StringImpl.endsWith(key, "="))
							key = com.ms.vjsharp.lang.StringImpl.substring(key, 0, com.ms.vjsharp.lang.StringImpl.length(key) - 1);
						v.addElement(key);
					}
				}
			}
			int len = v.size();
			if (len < 0) { throw new java.lang.NegativeArraySizeException(); }
			string[] ret = new string[len];
			for (int i = 0; (i < ret.Length); i++)
				ret[i] = (string) v.elementAt(i);
			return ret;
		}
		public static string getProperty(string key, string dflt)
		{
			init();
			string ret = prefs.getProp(com.ms.vjsharp.lang.StringImpl.toLowerCase(key));
			// A missing key, and nothing else, falls back to dflt; an empty stored value is
			// returned as is.
			if ((ret == null))
				ret = dflt;
			return ret;
		}
		public static void main(string[] args_Renamed)
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(com.ms.vjsharp.lang.ObjectImpl).TypeHandle);
			// Prints one setting to check that the preferences file was found and parsed.
			java.lang.System.@out.println("LOG_LEVEL = " + PeltevikPrefs.getProperty("GlobalSettings.LOG_LEVEL"));
			if (true)
				com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
    }
}
