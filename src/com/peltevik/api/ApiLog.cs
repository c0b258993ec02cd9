/*
 * Holds the shared PrintWriter, in the static field log, that MethodLogger and ZipClassLoader
 * write their diagnostic lines to; it has to be assigned before either of them logs anything.
 */
using System;
using com.ms.vjsharp.io;
using com.ms.vjsharp.lang;
namespace com.peltevik.api
{
	
	public sealed class ApiLog:com.peltevik.util.Log
	{
		
		public static java.io.PrintWriter log;
		[com.ms.vjsharp.cor.JavaFlags(0x408004)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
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
