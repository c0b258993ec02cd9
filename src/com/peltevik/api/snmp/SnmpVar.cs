/*
 * Base for SNMP value types: each subclass sets its BER tag in type and supplies its value, text
 * form, encoding, and decoding of length content bytes from a stream.
 */
using System;

using com.ms.vjsharp.lang;

using java.io;
using java.lang;

namespace com.peltevik.api.snmp
{
	
	public abstract class SnmpVar : System.Object
	{
		public sbyte type;

		public                    abstract object getValue();
		public abstract override   string ToString();
		public                    abstract sbyte[] encode();

		public abstract            void  decode(ByteArrayInputStream b, int length);
		
		public virtual sbyte getType()
		{
			return type;
		}
		
		public new virtual object  MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
