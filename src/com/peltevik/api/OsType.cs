/*
 * Classifies the host operating system once, in the static constructor, from the os.name and
 * os.version system properties, and exposes the results through static getters. osClass is the
 * broad family, and osInterp is a finer label chosen by substring tests on the lower-cased name.
 * hasNTkernel is derived from osInterp, and main prints all four values.
 */
using System;
namespace com.peltevik.api
{
	
	public sealed class OsType
	{
		[com.ms.vjsharp.cor.JavaFlags(0x000018)]
		public static readonly System.String osName;
		[com.ms.vjsharp.cor.JavaFlags(0x000018)]
		public static readonly System.String osInterp;
		[com.ms.vjsharp.cor.JavaFlags(0x000018)]
		public static readonly System.String osVersion;
		[com.ms.vjsharp.cor.JavaFlags(0x000018)]
		public static readonly System.String osClass;

		// Windows: class "win32", interp from os.name (the manifest keys api.<name>.win32 / api.<name>.winNt ...);
		// elsewhere: class "Unix", interp the lower-cased os.name without blanks (e.g. "linux").
		static OsType()
		{
			osName = java.lang.System.getProperty("os.name");
			osVersion = java.lang.System.getProperty("os.version");
			// A missing os.name becomes "", which takes the non-Windows branch; osInterp is then
			// "" while osName stays null.
			System.String n = (osName == null) ? "" : com.ms.vjsharp.lang.StringImpl.toLowerCase(osName);
			if (com.ms.vjsharp.lang.StringImpl.startsWith(n, "windows"))
			{
				osClass = "win32";
				// The tests run in order and the first hit wins; any Windows name that none of
				// them catches, e.g. "windows vista", becomes winNt.
				if (com.ms.vjsharp.lang.StringImpl.indexOf(n, "95") >= 0)
					osInterp = "win95";
				else if (com.ms.vjsharp.lang.StringImpl.indexOf(n, "98") >= 0)
					osInterp = "win98";
				else if (com.ms.vjsharp.lang.StringImpl.endsWith(n, " me"))
					osInterp = "winMe";
				else if (com.ms.vjsharp.lang.StringImpl.indexOf(n, "2000") >= 0)
					osInterp = "win2k";
				else if (com.ms.vjsharp.lang.StringImpl.indexOf(n, "xp") >= 0)
					osInterp = "winXp";
				else if (com.ms.vjsharp.lang.StringImpl.indexOf(n, "2003") >= 0)
					osInterp = "win2003";
				else
					osInterp = "winNt";
			}
			else
			{
				osClass = "Unix";
				// Only blanks are removed, so "Mac OS X" gives "macosx" and "SunOS" gives "sunos".
				osInterp = n.Replace(" ", "");
			}
		}
		
		public static System.String getOsName()
		{
			return osName;
		}
		public static System.String getOsVersion()
		{
			return osVersion;
		}
		public static System.String getOsClass()
		{
			return osClass;
		}
		public static System.String getOsInterp()
		{
			return osInterp;
		}
		public static System.Boolean hasNTkernel()
		{
			// True for winNt, winXp, win2003 and win2k, which includes every Windows name that
			// fell through to winNt; false for 95, 98, Me and all non-Windows hosts.
			if (com.ms.vjsharp.lang.StringImpl.equals(OsType.osInterp, "winNt") || com.ms.vjsharp.lang.StringImpl.equals(OsType.osInterp, "winXp") || com.ms.vjsharp.lang.StringImpl.equals(OsType.osInterp, "win2003") || com.ms.vjsharp.lang.StringImpl.equals(OsType.osInterp, "win2k"))
				return true;
			return false;
		}
		
		public static void  main(System.String[] args)
		{
			// Runs ObjectImpl's static initializer before anything is printed.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(com.ms.vjsharp.lang.ObjectImpl).TypeHandle);
			java.lang.System.@out.println(new java.lang.StringBuffer().append("OS\t= ").append(OsType.getOsName()).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("Version\t= ").append(OsType.getOsVersion()).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("Class\t= ").append(OsType.getOsClass()).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("Interp\t= ").append(OsType.getOsInterp()).ToString());
			com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408004)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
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
