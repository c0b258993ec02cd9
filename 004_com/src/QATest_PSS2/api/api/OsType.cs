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
			if (com.ms.vjsharp.lang.StringImpl.equals(OsType.osInterp, "winNt") || com.ms.vjsharp.lang.StringImpl.equals(OsType.osInterp, "winXp") || com.ms.vjsharp.lang.StringImpl.equals(OsType.osInterp, "win2003") || com.ms.vjsharp.lang.StringImpl.equals(OsType.osInterp, "win2k"))
				return true;
			return false;
		}
		
		public static void  main(System.String[] args)
		{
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
