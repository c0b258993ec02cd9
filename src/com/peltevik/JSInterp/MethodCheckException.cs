/*
 * Exception that keeps its text in its own msg field instead of passing it to the base
 * constructor, so ToString prints "bad arity" as "MethodCheckException: bad arity".
 */
using System;


namespace com.peltevik.JSInterp
{
	
	public class MethodCheckException:java.lang.Exception
	{
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public System.String msg;
		
		public MethodCheckException(System.String m)
		{
			msg = m;
		}
		
		public override System.String ToString()
		{
			return "MethodCheckException: " + msg;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
