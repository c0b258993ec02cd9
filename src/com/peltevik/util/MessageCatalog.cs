/*
 * Looks up message texts by key in a catalog loaded from properties resources. A missing key falls
 * back through the parent catalog and then to the caller's default. Catalogs are cached by name in
 * a static table, so getCatalog reuses one already built under that name. bind fetches the text
 * and passes it, with null arguments replaced by "<null>", to internalBind.
 */
namespace com.peltevik.util
{
	using com.ms.vjsharp.cor;
	//ms using java.lang Package types are fully qualified

	public partial class MessageCatalog
	{
		private static java.util.Hashtable allCatalogs = null;
		//ms field initialized in static constructor

		private java.util.PropertyResourceBundle catalog = null;
		private java.util.Properties extCatalog = null;
		private string catName = null;
		private MessageCatalog parentCatalog = null;

		public static MessageCatalog getCatalog(string catName, MessageCatalog parent)
		{
			// A cache hit returns the existing catalog, even if parent or loader differ from those
			// it was built with.
			MessageCatalog result = (MessageCatalog) allCatalogs.get(catName);

			if (result != null)
				return result;

			result = new MessageCatalog(catName, parent, null);
			allCatalogs.put(catName, result);

			return result;
		} // getCatalog

		public static MessageCatalog getCatalog(string catName, string fullPath, string enc, MessageCatalog parent)
		{
			MessageCatalog result = (MessageCatalog) allCatalogs.get(catName);

			if (result != null)
				return result;

			result = new MessageCatalog(catName, fullPath, enc, parent);
			allCatalogs.put(catName, result);
			return result;

		} // getCatalog

		public static MessageCatalog getCatalog(string catName, MessageCatalog parent, java.lang.ClassLoader loader)
		{
			MessageCatalog result = (MessageCatalog) allCatalogs.get(catName);

			if (result != null)
				return result;

			result = new MessageCatalog(catName, parent, loader);
			allCatalogs.put(catName, result);

			return result;
		} // getCatalog

		private MessageCatalog(string catName, MessageCatalog parent, java.lang.ClassLoader loader) : base()
		{
			try
			{
				this.catName = catName;
				parentCatalog = parent;

				if (loader == null)
				{
					// Without a loader the bundle comes from ResourceBundle lookup. A
					// MissingResourceException lands in the catch below and leaves catalog null.
					catalog = (java.util.PropertyResourceBundle) java.util.ResourceBundle.getBundle(catName);
					return ;
				}

				// Try with region and language codes
				string /*ms.lang*/ lang = java.lang.System.getProperty("user.language");
				string /*ms.lang*/ region = java.lang.System.getProperty("user.region");

				// Candidates are tried from most to least specific. For example, catName msgs,
				// language en and region US give msgs_en_US.properties, then msgs_en.properties,
				// then msgs.properties.
				string /*ms.lang*/ prop = catName + "_" + lang + "_" + region + ".properties";

				java.io.InputStream propFile = loader.getResourceAsStream(prop);
				if (propFile != null)
				{
					catalog = new java.util.PropertyResourceBundle(propFile);
					return ;
				}

				// Try with language code only
				prop = catName + "_" + lang + ".properties";
				propFile = loader.getResourceAsStream(prop);
				if (propFile != null)
				{
					catalog = new java.util.PropertyResourceBundle(propFile);
					return ;
				}

				// Try with catalog name only
				prop = catName + ".properties";
				propFile = loader.getResourceAsStream(prop);
				if (propFile != null)
				{
					catalog = new java.util.PropertyResourceBundle(propFile);
					return ;
				}

				// No catalogue. Default to binding empty InputStream
				java.lang.System.@out.println("No catalog file : " + catName);
				// An empty bundle keeps catalog non-null, so getKeys returns an empty enumeration
				// instead of null.
				sbyte[] noStuff = new sbyte[0];
				java.io.ByteArrayInputStream bufStr = new java.io.ByteArrayInputStream(noStuff);
				catalog = new java.util.PropertyResourceBundle(bufStr);
				return ;
			}
			catch (java.util.MissingResourceException mrx)
			{
				// The failure is only reported through DEBUG. The catalog is still created and
				// cached, and getMessage then relies on the parent or the default.
				DEBUG("No catalog " + catName);
			}
			catch (java.io.IOException iox)
			{
				DEBUG("No catalog " + catName);
			}

			return ;
		} // MessageCatalog

		private string getMessage(string catIndex, string defaultTxt)
		{
			// With no source at all the default is returned unchanged, even for a null key.
			if (catalog == null && parentCatalog == null && extCatalog == null)
				return defaultTxt;

			if (catIndex == null)
			{
				if (defaultTxt == null)
					return "<null> key and <null> default";

				return defaultTxt;
			}

			// internal properties file catalog
			if (catalog == null && extCatalog != null)
			{
				// extCatalog is consulted only when catalog is null, and its misses go straight to
				// the default, skipping the parent.
				string /*ms.lang*/ catEntry = (string) extCatalog.get(catIndex);
				if (catEntry != null)
					return catEntry;

				return defaultTxt;
			}

			// handleGetObject reads only this bundle's own entries.
			string /*ms.lang*/ catEntry2 = (catalog == null) ? null : (string) catalog.handleGetObject(catIndex);
			if (catEntry2 != null)
				return catEntry2;

			if (parentCatalog != null)
			{
				// The same default is passed down, so a miss anywhere up the chain still yields
				// defaultTxt.
				catEntry2 = parentCatalog.getMessage(catIndex, defaultTxt);
				if (catEntry2 != null)
					return catEntry2;
			}

			return defaultTxt;

		} // getMessage

		public virtual string bind(string catIndex, string defaultTxt)
		{
			return internalBind(getMessage(catIndex, defaultTxt), null);
		} // bind
		public virtual string bind(string catIndex, string defaultTxt, object a1)
		{
			object[] args = new object[1];
			// A null argument is bound as the text "<null>".
			args[0] = (a1 == null)?"<null>":a1;
			return internalBind(getMessage(catIndex, defaultTxt), args);
		} // bind
		public virtual string bind(string catIndex, string defaultTxt, object a1, object a2)
		{
			object[] args = new object[2];
			args[0] = (a1 == null)?"<null>":a1;
			args[1] = (a2 == null)?"<null>":a2;
			return internalBind(getMessage(catIndex, defaultTxt), args);
		} // bind
		public virtual string bind(string catIndex, string defaultTxt, object a1, object a2, object a3)
		{
			object[] args = new object[3];
			args[0] = (a1 == null)?"<null>":a1;
			args[1] = (a2 == null)?"<null>":a2;
			args[2] = (a3 == null)?"<null>":a3;
			return internalBind(getMessage(catIndex, defaultTxt), args);
		} // bind

		public virtual string getCatalogName()
		{
			// Names join child first, e.g. "app:base" for catalog app with parent base.
			if (parentCatalog != null)
				return (catName + ":" + parentCatalog.getCatalogName());

			return catName;
		} // getCatalogName
		public virtual java.util.Enumeration getKeys()
		{
			// Keys from the parent chain are not included.
			if (catalog != null)
				return catalog.getKeys();

			if (extCatalog != null)
				return extCatalog.keys();

			return null;
		} // getKeys

		public virtual void dump(java.io.PrintWriter @out)
		{
			if (catalog == null)
				return ;

			java.util.Enumeration /*ms.util*/ ekeys = catalog.getKeys();

			while (ekeys.hasMoreElements())
			{
				string /*ms.lang*/ key = (string) ekeys.nextElement();
				string /*ms.lang*/ val = (string) catalog.handleGetObject(key);

				if (@out != null)
					@out.println(key + " = " + val);
			}

			return ;
		} // dump
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			//ms not explicitly cloneable
			
			return base.MemberwiseClone();
		} //MemberwiseClone
		[JavaFlags(4227073)]
		public override string ToString()
		{
			//ms is (should be) valueType
			return com.ms.vjsharp.lang.ObjectImpl.jloToString((object) this);
		}
	}
} // com.peltevik.util
