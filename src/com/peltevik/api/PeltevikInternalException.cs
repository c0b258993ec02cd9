/*
 * A checked exception that carries only a message, passed on to java.lang.Exception, and adds no
 * fields or behaviour of its own.
 */
using System;
namespace com.peltevik.api
{
	
	public class PeltevikInternalException:java.lang.Exception
	{
		public PeltevikInternalException(System.String message):base(message)
		{
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408004)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
