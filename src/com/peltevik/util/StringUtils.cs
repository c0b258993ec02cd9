/*
 * Two static string helpers: replace substitutes text for each key of a Properties table, and
 * tokenize splits a string on delimiter characters into an array.
 */
using com.ms.vjsharp;
namespace com.peltevik.util
{
	
	public class StringUtils
	{
		public static string replace(string src, java.util.Properties subst)
		{
			if (null == src)
				return src;
			string ret = src;
			java.util.Enumeration en = subst.keys();
			// Each key is applied in turn to the result of the one before, in the table's
			// enumeration order, so replacement text can itself be matched by a later key.
			while (en.hasMoreElements())
			{
				string key = (string) en.nextElement();
				string replace = subst.getProperty(key);
				java.util.Vector v = new java.util.Vector();
				int keylen = com.ms.vjsharp.lang.StringImpl.length(key);
				int start = 0;
				int idx = com.ms.vjsharp.lang.StringImpl.indexOf(ret, key, start);
				// Collects the text between matches and the replacement for each match. For
				// "[root]/etc" with "[root]" mapped to "/opt", the pieces are "", "/opt" and
				// "/etc", giving "/opt/etc".
				while (idx >= 0)
				{
					v.addElement(com.ms.vjsharp.lang.StringImpl.substring(ret, start, idx));
					v.addElement(replace);
					start = idx + keylen;
					idx = com.ms.vjsharp.lang.StringImpl.indexOf(ret, key, start);
				}
				// A match at the very end leaves start equal to the length, so no empty tail is
				// added.
				if (start < com.ms.vjsharp.lang.StringImpl.length(ret))
					v.addElement(com.ms.vjsharp.lang.StringImpl.substring(ret, start));
				java.lang.StringBuffer sb = new java.lang.StringBuffer();
				for (int i = 0; i < v.size(); i++)
					sb.append((string) v.elementAt(i));
				ret = sb.ToString();
			}
			return ret;
		}
		public static string[] tokenize(string @in, string delims)
		{
			if (null == @in)
				return null;
			if (null == delims)
			{
				string[] ret;
				int len = 1;
				if (len < 0) { throw new java.lang.NegativeArraySizeException(); }
				ret = new string[len];
				ret[0] = @in;
				return ret;
			}
			// StringTokenizer drops empty tokens, so "a,,b" with "," gives {"a", "b"}.
			java.util.StringTokenizer st = new java.util.StringTokenizer(@in, delims);
			string[] ret2;
			int len2 = st.countTokens();
			if (len2 < 0) { throw new java.lang.NegativeArraySizeException(); }
			ret2 = new string[len2];
			for (int i = 0; (i < ret2.Length); i++)
				ret2[i] = st.nextToken();
			return ret2;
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
