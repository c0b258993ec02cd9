/*
 * Exposes a public array of fifteen string literals in a fixed order, and the class has no other
 * state or logic. The array field is readonly, but any caller can still replace its elements.
 */
using System;
namespace com.peltevik.api
{
	
	public class InterpData
	{
		public static readonly System.String[] data = new System.String[]{"vendor", "Demo", "<web-server-host>", "install", "<web-host-id>", "logon", "assessment", "prototype", "<assessment-name>", "plugin", "Java", "int", "2", "2.4", "float"};
		[com.ms.vjsharp.cor.JavaFlags(0x408004)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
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
