/*
 * Gives the wbem package a Log subclass whose static log field takes com.peltevik.util.Log.log
 * when the type initializes.
 */
using System;
using com.ms.vjsharp.cor;
using java.io;
using com.peltevik.util;
namespace com.peltevik.api.wbem
{
	public sealed class WbemLog : com.peltevik.util.Log
	{
		/// <summary>
		/// Copied once, so a later reassignment of Log.log is not seen here.
		/// </summary>
		public static PrintWriter log = com.peltevik.util.Log.log;
		public WbemLog()
		{
		}
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
