/*
 * Flags calls to deprecated methods: dispatchCheck receives a class, a method name, argument types
 * and the map and line of the call. Depending on two switches, it records a warning on the
 * MetaFrame, throws MethodCheckException, or both. The constructor reads the switches from vendor
 * preferences, falling back to global ones, and then loads the keys of the resource bundle named
 * "depricated". A call matches when its MethodSig.ToString text equals one of those keys exactly,
 * so keys must use that form, e.g. java.lang.String.substring(int,int).
 */
using System;
using com.peltevik.JSInterp;
using com.peltevik.util;
using com.ms.vjsharp.lang;
namespace com.peltevik.api
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/peltevik/JSInterp/IMethodCheckListener;")]
	public class MethodLogger:IMethodCheckListener
	{
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public MetaFrame mf;
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public System.Boolean logDepricated = true;
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public System.Boolean throwDepricated = false;
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public java.util.Hashtable calls = null;
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public java.util.Hashtable depricated = null;
		
		/// <summary>
		/// Preference keys read by the constructor; a vendor setting takes precedence over the
		/// global one.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x000018)]
		public const System.String THROW_DEP_KEY = "GlobalSettings.depricated.throw";
		[com.ms.vjsharp.cor.JavaFlags(0x000018)]
		public const System.String LOG_DEP_KEY = "GlobalSettings.depricated.log";
		
		public MethodLogger(MetaFrame metaframe, System.String vendorId)
		{
			mf = metaframe;
			com.peltevik.util.VendorPrefs prefs = new com.peltevik.util.VendorPrefs(vendorId);
			// Lookup order is vendor preference, then global preference. If neither is set, the
			// field keeps its initializer, which is throw off and log on.
			System.String b = com.peltevik.util.VendorPrefs.getProperty(MethodLogger.THROW_DEP_KEY, null);
			if (b == null)
				b = com.peltevik.util.PeltevikPrefs.getProperty(MethodLogger.THROW_DEP_KEY);
			if (b != null)
				throwDepricated = boolValue(b);
			System.String d = com.peltevik.util.VendorPrefs.getProperty(MethodLogger.LOG_DEP_KEY, null);
			if (d == null)
				d = com.peltevik.util.PeltevikPrefs.getProperty(MethodLogger.LOG_DEP_KEY);
			if (d != null)
				logDepricated = boolValue(d);
			com.peltevik.api.ApiLog.log.println(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("Depricated Methods: logging = ").append(logDepricated).ToString()).append(" , throw = ").ToString()).append(throwDepricated).ToString());
			calls = new java.util.Hashtable();
			depricated = new java.util.Hashtable();
			try
			{
				// getBundle throws MissingResourceException when no such bundle exists; the table
				// then stays empty and dispatchCheck never matches. The cast requires a
				// properties-file bundle.
				java.util.PropertyResourceBundle res = (java.util.PropertyResourceBundle) (System.Object) java.util.ResourceBundle.getBundle("depricated");
				java.util.Enumeration keys = res.getKeys();
				while (keys.hasMoreElements())
				{
					System.String s = (System.String) (System.Object) keys.nextElement();
					com.peltevik.api.ApiLog.log.println(new java.lang.StringBuffer().append("depricated: ").append(s).ToString());
					// Only the keys matter: each is stored with an empty string, which is
					// non-null, so dispatchCheck counts it as a hit.
					depricated.put(s, "");
				}
			}
			catch (java.util.MissingResourceException e)
			{
				com.peltevik.api.ApiLog.log.println("No depricated.properties");
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/peltevik/JSInterp/MethodCheckException;")]
		public virtual void  dispatchCheck(java.lang.Class cls, System.String method, java.lang.Class[] args, System.String map, System.Int32 line)
		{
			// With both switches off, the check returns before building a signature.
			if (!logDepricated && !throwDepricated)
				return ;
			MethodSig sig = new MethodSig(cls, method, args);
			// Example: class java.lang.String, method "substring" and args {int,int} give the key
			// "java.lang.String.substring(int,int)".
			System.String info = (System.String) depricated.get(sig.ToString());
			if (info != null)
			{
				java.lang.StringBuffer buff = new java.lang.StringBuffer();
				buff.append("Depricated Method : ");
				buff.append(sig.ToString());
				com.peltevik.api.ApiLog.log.println(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("Map ").append(map).ToString()).append(":").ToString()).append(line).ToString()).append(" : ").append(buff.ToString()).ToString());
				// The warning goes to the MetaFrame only when logging is on, and the ApiLog line
				// above is written on every hit.
				if (logDepricated)
					mf.recordPluginWarning(map, line, buff.ToString());
				// The warning is recorded before the throw, so with both switches on a call leaves
				// a warning and is then aborted.
				if (throwDepricated)
				{
					com.peltevik.api.ApiLog.log.println("Throw MethodCheckException()");
					throw new com.peltevik.JSInterp.MethodCheckException(new java.lang.StringBuffer().append(sig.ToString()).append(" is depricated").ToString());
				}
			}
		}
		/// <summary>
		/// Returns just the class name, or "" when cls is null; method and args do not affect the
		/// result.
		/// </summary>
		private System.String buildSignature(java.lang.Class cls, System.String method, java.lang.Class[] args)
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			if (cls != null)
				sb.append(cls.getName());
			return sb.ToString();
		}

		private System.Boolean boolValue(System.String v)
		{
			// Only the first character counts: "yes", "True", "t" and "1" give true, while "no",
			// "0", "false" and "" give false.
			if (v == null || v.Length == 0)
				return false;
			char c = StringImpl.charAt(v, 0);
			if (c == 'y' || c == 'Y' || c == 't' || c == 'T' || c == '1')
				return true;
			return false;
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408004)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
