/*
 * Pairs an OID with an SNMP value and converts the pair to and from its BER form, a SEQUENCE
 * holding the encoded OID followed by the encoded value. The pair is filled through putName and
 * putValue or by decode, and the getters read through to it.
 */
using com.ms.vjsharp.lang;

using java.io;
using java.lang;

namespace com.peltevik.api.snmp
{
	public  class SnmpVarBind
	{
		private const sbyte SequenceTag = 0x30;
		private const sbyte ObjectIdentifierTag = 0x06;
		private const int BadEncodingError = 5;

		private    SnmpOID oid;
		private    SnmpVar variable;
		
		public  override string ToString()
		{
			// Null unless both the name and the value are set.
			return (oid != null && variable != null)?oid + ": " + variable:null;
		}
		
		public  virtual string getName()
		{
			return oid.ToString();
		}
		
		public  virtual sbyte getType()
		{
			return variable.type;
		}
		
		public  virtual object getValue()
		{
			return variable.getValue();
		}
		
		public virtual void  putName(SnmpOID oid)
		{
			this.oid = oid;
		}
		
		public virtual void  putValue(SnmpVar var)
		{
			variable = var;
		}
		
		/// <summary>
		/// Returns null when either part is missing or any piece fails to encode; the sequence
		/// length counts only the OID and value bytes, not the tag and length header in front.
		/// </summary>
		public  virtual sbyte[] encode()
		{
			if (oid == null || variable == null)
				return null;
			
			// encode the OID
			sbyte[] encodedoid;
			if ((encodedoid = oid.encode()) == null)
				return null;
			
			// encode the variable
			sbyte[] encodedVal;
			if ((encodedVal = variable.encode()) == null)
				return null;
			
			// properly add the tags and lengths.
			sbyte[] l = ASNTypes.putTagLength(SequenceTag, encodedoid.Length + encodedVal.Length);
			
			if (l == null)
				return null;
			
			sbyte[] encodedByes;
			int len = encodedoid.Length + encodedVal.Length + l.Length;
			encodedByes = new sbyte[len];
			// tag and length
			java.lang.System.arraycopy(l, 0, encodedByes, 0, l.Length);
			// oid
			java.lang.System.arraycopy(encodedoid, 0, encodedByes, l.Length, encodedoid.Length);
			// value
			java.lang.System.arraycopy(encodedVal, 0, encodedByes, encodedoid.Length + l.Length, encodedVal.Length);
			
			return encodedByes;
		}
		
		/// <summary>
		/// Expects a SEQUENCE whose first element decodes to an OID, otherwise throws SnmpException
		/// with BadEncodingError and the tag found; the value after it may be any type
		/// ASNTypes.decodeVar returns.
		/// </summary>
		public  virtual void  decode(ByteArrayInputStream pdu)
		{
			int[] l = ASNTypes.getTagLength(pdu);
			if (l[0] != SequenceTag)
			{
				throw new SnmpException(BadEncodingError, l[0]);
			}
			SnmpVar o = ASNTypes.decodeVar(pdu);
			// get the OID
			if (o.type != ObjectIdentifierTag)
			{
				throw new SnmpException(BadEncodingError, o.type);
			}
			oid = (SnmpOID) o;
			variable = ASNTypes.decodeVar(pdu);
		}
		
		public SnmpVarBind()
		{
			{
				oid = null;
				variable = null;
			}
		}

		public new virtual object  MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
