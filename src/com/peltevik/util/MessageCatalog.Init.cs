/*
 * Reads one message catalog from a text file, in the encoding given, into a Properties table of
 * key=value pairs, and substitutes numbered arguments into message patterns; the static
 * constructor creates the shared allCatalogs table before any catalog exists.
 */
namespace com.peltevik.util
{
	// The other half of MessageCatalog: static setup, catalogs read from a properties file, argument binding.
	public partial class MessageCatalog
	{
		static MessageCatalog()
		{
			allCatalogs = new java.util.Hashtable();
		}

		private MessageCatalog(string catName, string fullPath, string enc, MessageCatalog parent) : base()
		{
			this.catName = catName;
			parentCatalog = parent;
			extCatalog = new java.util.Properties();
			try
			{
				java.io.BufferedReader br = new java.io.BufferedReader(new java.io.InputStreamReader(new java.io.FileInputStream(fullPath), enc));
				string line;
				while ((line = br.readLine()) != null)
				{
					line = com.ms.vjsharp.lang.StringImpl.trim(line);
					int eq = com.ms.vjsharp.lang.StringImpl.indexOf(line, '=');
					// Lines starting with # are skipped, as are lines with no '=' or with '='
					// first, which would give an empty key; a repeated key keeps its last value.
					if (com.ms.vjsharp.lang.StringImpl.startsWith(line, "#") || eq < 1)
						continue;
					extCatalog.put(com.ms.vjsharp.lang.StringImpl.trim(com.ms.vjsharp.lang.StringImpl.substring(line, 0, eq)), com.ms.vjsharp.lang.StringImpl.trim(com.ms.vjsharp.lang.StringImpl.substring(line, eq + 1)));
				}
				br.close();
			}
			catch (java.io.IOException iox)
			{
				// A missing or unreadable file is only logged, so the catalog is built with no
				// entries or with those read so far.
				DEBUG("No catalog " + catName + " at " + fullPath);
			}
		} // MessageCatalog

		// {0}, {1}, {2} in the pattern stand for the arguments
		private static string internalBind(string pattern, object[] args)
		{
			if (pattern == null || args == null)
				return pattern;
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			int len = com.ms.vjsharp.lang.StringImpl.length(pattern);
			int i = 0;
			while (i < len)
			{
				char c = com.ms.vjsharp.lang.StringImpl.charAt(pattern, i);
				// Only one digit fits between the braces, so {0} to {9} are the placeholders; with
				// two arguments "{1}" becomes args[1], while "{5}" or "{12}" stay as written.
				int n = (c == '{' && i + 2 < len && com.ms.vjsharp.lang.StringImpl.charAt(pattern, i + 2) == '}') ? com.ms.vjsharp.lang.StringImpl.charAt(pattern, i + 1) - '0' : -1;
				if (n >= 0 && n < args.Length)
				{
					sb.append(args[n]);
					i += 3;
				}
				else
				{
					sb.append(c);
					i++;
				}
			}
			return sb.ToString();
		} // internalBind

		private static void DEBUG(string msg)
		{
			if (Log.log != null)
				Log.log.println("MessageCatalog: " + msg);
		} // DEBUG
	}
}
