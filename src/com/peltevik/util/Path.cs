/*
 * String helpers for file paths. reduce collapses runs of a repeated separator, and normalize then
 * turns each slash or backslash into the platform separator. dirname, basename and suffix work on
 * that normalized form and split at the last separator or dot. Null input gives null from each
 * helper, and main prints every helper's result for a fixed list of sample paths.
 */
using com.ms.vjsharp;
namespace com.peltevik.util
{
	
	public class Path
	{
		public static string dirname(string path)
		{
			if (null == path)
				return null;
			string p = normalize(path);
			int lastsep = com.ms.vjsharp.lang.StringImpl.lastIndexOf(p, java.io.File.separator);
			// A separator at index 0, as in "/file", does not split, so the whole path comes back;
			// with no separator at all the same happens.
			if (lastsep > 0)
				return com.ms.vjsharp.lang.StringImpl.substring(p, 0, lastsep);
			else
				return p;
		}
		public static string basename(string path)
		{
			if (null == path)
				return null;
			string p = normalize(path);
			int lastsep = com.ms.vjsharp.lang.StringImpl.lastIndexOf(p, java.io.File.separator);
			// For "a/b/c.txt" this yields "c.txt", and a trailing separator yields an empty
			// string.
			if (lastsep > 0)
				return com.ms.vjsharp.lang.StringImpl.substring(p, lastsep + 1);
			else
				return p;
		}
		public static string normalize(string path)
		{
			if (null == path)
				return null;
			string p = reduce(path);
			// reduce runs before the swap, so only runs of the same separator character are
			// collapsed.
			if (java.io.File.separatorChar == '\\')
				return com.ms.vjsharp.lang.StringImpl.replace(p, '/', '\\');
			else
				return com.ms.vjsharp.lang.StringImpl.replace(p, '\\', '/');
		}
		public static string suffix(string path)
		{
			if (null == path)
				return null;
			string p = normalize(path);
			int lastsep = com.ms.vjsharp.lang.StringImpl.lastIndexOf(p, java.io.File.separator);
			int lastdot = com.ms.vjsharp.lang.StringImpl.lastIndexOf(p, ".");
			// No dot after the last separator gives null; "a/b.tar.gz" gives "gz" and ".rc" gives
			// "rc".
			if (lastdot > lastsep)
				return com.ms.vjsharp.lang.StringImpl.substring(p, lastdot + 1);
			else
				return null;
		}
		public static string reduce(string path)
		{
			if (null == path)
				return null;
			int len = com.ms.vjsharp.lang.StringImpl.length(path);
			// An empty string is returned as is, so charAt(0) below always has a character.
			if (len < 1)
				return path;
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			char lastc = com.ms.vjsharp.lang.StringImpl.charAt(path, 0);
			sb.append(lastc);
			for (int i = 1; i < com.ms.vjsharp.lang.StringImpl.length(path); i++)
			{
				char c = com.ms.vjsharp.lang.StringImpl.charAt(path, i);
				if (c == '\\' || c == '/')
				{
					// A separator is copied only when it differs from the previous character, so
					// "a//b" becomes "a/b". The i == 1 case keeps a leading doubled separator, so
					// "//host//x" becomes "//host/x".
					if (c != lastc)
						sb.append(c);
					else if (i == 1)
						sb.append(c);
				}
				else
					sb.append(c);
				lastc = c;
			}
			return sb.ToString();
		}
		public static void main(string[] args_Renamed)
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(com.ms.vjsharp.lang.ObjectImpl).TypeHandle);
			string[] strlist;
			{
				int len = 10;
				if (len < 0) { throw new java.lang.NegativeArraySizeException(); }
				strlist = new string[len];
				strlist[0] = "C:\\Dir1\\\\Dir 2\\\\file.txt";
				strlist[1] = "\\fileserver.example\u0008uilds \\and \\Files \\";
				strlist[2] = "\\fileserver.example\u0008uilds \\and \\Files \\\\file.txt";
				strlist[3] = "\\fileserver.example\u0008uilds \\and \\\\Files \\file";
				strlist[4] = "//smash/and///burn/with   style/file.txt";
				strlist[5] = "//smash/and///burn/with   style/file";
				strlist[6] = "/";
				strlist[7] = "\\";
				strlist[8] = "";
				strlist[9] = null;
			};
			for (int i = 0; i < 10; i++)
			{
				java.lang.System.@out.println("\"" + strlist[i] + "\"");
				java.lang.System.@out.println("\tReduce\t\t" + reduce(strlist[i]));
				java.lang.System.@out.println("\tDirname\t\t" + dirname(strlist[i]));
				java.lang.System.@out.println("\tBasename\t" + basename(strlist[i]));
				java.lang.System.@out.println("\tNormalize\t" + normalize(strlist[i]));
				java.lang.System.@out.println("\tSuffix\t\t" + suffix(strlist[i]));
			}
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
