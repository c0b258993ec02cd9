/*
 * Builds and parses SNMP version 1 messages: the outer sequence of version and community wrapping
 * a PDU of request ID, error status, error index and a sequence of variable bindings. encode
 * assembles the message inside out, from bindings to PDU to outer header, because each enclosing
 * tag needs its content length first. decode reads in wire order, using parseAuth for the header
 * and decodeType for the typed integers, and appends the bindings to the same list that addVarBind
 * fills.
 */
using System;

namespace com.peltevik.api.snmp
{
    public class SnmpPDU
    {
        /// <summary>
        /// Tag byte written as the PDU header in encode; decode never assigns it.
        /// </summary>
        private sbyte command;
        private int requestID;
        private int errorStatus;
        private int errorIndex;
        private String community;
        /// <summary>
        /// Holds SnmpVarBind objects in the order they are encoded or decoded.
        /// </summary>
        private java.util.Vector varBinds;
        private int version;

        /// <summary>
        /// Leaves command, requestID and community at their defaults; this is the form used before
        /// decode fills the fields.
        /// </summary>
        public SnmpPDU()
        {
            version = SnmpConstants.SNMP_VERSION_1;
            errorStatus = SnmpConstants.SNMP_ERR_NOERROR;
            errorIndex = 0;
            varBinds = new java.util.Vector();
        }

        public SnmpPDU(sbyte command, int requestID, String community)
        {
            version = SnmpConstants.SNMP_VERSION_1;
            this.command = command;
            this.requestID = requestID;
            this.community = community;
            errorStatus = SnmpConstants.SNMP_ERR_NOERROR;
            errorIndex = 0;
            varBinds = new java.util.Vector();
        }

        /// <summary>
        /// Each call appends, so duplicate OIDs are kept and encoded in insertion order.
        /// </summary>
        public virtual void addVarBind(SnmpOID oid, SnmpVar variable)
        {
            SnmpVarBind vb = new SnmpVarBind();
            vb.putName(oid);
            vb.putValue(variable);
            varBinds.addElement(vb);
        }

        public virtual int getRequestID()
        {
            return requestID;
        }

        public virtual int getErrorStatus()
        {
            return errorStatus;
        }

        public virtual int getErrorIndex()
        {
            return errorIndex;
        }

        public virtual java.util.Vector getVarBinds()
        {
            // An empty list comes back as null rather than an empty vector, so callers must test
            // for null.
            return (varBinds.size() <= 0) ? null : varBinds;
        }

        public virtual String getCommunity()
        {
            return community;
        }

        // SEQUENCE{version, community, command{requestID, errorStatus, errorIndex, SEQUENCE{varbinds}}}
        public virtual sbyte[] encode()
        {
            java.io.ByteArrayOutputStream vbBytes = new java.io.ByteArrayOutputStream();
            // Any binding that fails to encode makes the whole message null instead of producing a
            // partial one.
            for (int i = 0; i < varBinds.size(); ++i)
            {
                sbyte[] vb = ((SnmpVarBind)varBinds.elementAt(i)).encode();
                if (vb == null)
                    return null;
                vbBytes.write(vb, 0, vb.Length);
            }
            sbyte[] vbList = vbBytes.toByteArray();
            sbyte[] vbTypeLen = ASNTypes.putTagLength((ASNTypes.ASN_SEQUENCE | ASNTypes.ASN_CONSTRUCTOR), vbList.Length);
            sbyte[] idBytes = new SnmpInt(requestID).encode();
            sbyte[] statusBytes = new SnmpInt(errorStatus).encode();
            sbyte[] indexBytes = new SnmpInt(errorIndex).encode();
            // Counts the PDU content only; pduTypeLen then prefixes it with the command tag and
            // this length.
            int pduLength = idBytes.Length + statusBytes.Length + indexBytes.Length + vbTypeLen.Length + vbList.Length;
            sbyte[] pduTypeLen = ASNTypes.putTagLength(command, pduLength);

            java.io.ByteArrayOutputStream pdu = new java.io.ByteArrayOutputStream();
            pdu.write(pduTypeLen, 0, pduTypeLen.Length);
            pdu.write(idBytes, 0, idBytes.Length);
            pdu.write(statusBytes, 0, statusBytes.Length);
            pdu.write(indexBytes, 0, indexBytes.Length);
            pdu.write(vbTypeLen, 0, vbTypeLen.Length);
            pdu.write(vbList, 0, vbList.Length);
            sbyte[] pduBytes = pdu.toByteArray();

            // The auth header's sequence length must cover the PDU too, so the PDU is fully built
            // first.
            sbyte[] authBytes = buildAuth(pduBytes.Length);
            if (authBytes == null)
                return null;
            sbyte[] bytes = new sbyte[authBytes.Length + pduBytes.Length];
            Array.Copy(authBytes, 0, bytes, 0, authBytes.Length);
            Array.Copy(pduBytes, 0, bytes, authBytes.Length, pduBytes.Length);
            return bytes;
        }

        public virtual void decode(sbyte[] data)
        {
            SnmpVar var;
            java.io.ByteArrayInputStream stream = new java.io.ByteArrayInputStream(data);
            // Leaves the stream positioned at the PDU tag, which is read on the next line and not
            // checked.
            parseAuth(stream);
            int[] tl = ASNTypes.getTagLength(stream);
            var = decodeType(stream, SnmpConstants.INTEGER);
            // The request ID, error status and error index must appear in this order, each as an
            // INTEGER, or decodeType throws.
            requestID = ((java.math.BigInteger)var.getValue()).intValue();
            var = decodeType(stream, SnmpConstants.INTEGER);
            errorStatus = ((java.math.BigInteger)var.getValue()).intValue();
            var = decodeType(stream, SnmpConstants.INTEGER);
            errorIndex = ((java.math.BigInteger)var.getValue()).intValue();
            tl = ASNTypes.getTagLength(stream);
            // Bytes consumed are measured against the varbind sequence length; with 20 bytes
            // available after its tag and a declared length of 14, the loop stops once 6 bytes
            // remain.
            int avail = stream.available();
            while (avail - stream.available() < tl[1])
            {
                SnmpVarBind vb = new SnmpVarBind();
                vb.decode(stream);
                // Appends to the existing list, so decoding into a PDU that already holds bindings
                // keeps the old ones ahead of the new.
                varBinds.addElement(vb);
            }
        }

        private void parseAuth(java.io.ByteArrayInputStream b)
        {
            SnmpVar var = null;
            int[] tl = ASNTypes.getTagLength(b);
            if (tl[0] != (ASNTypes.ASN_SEQUENCE | ASNTypes.ASN_CONSTRUCTOR))
                throw new SnmpException(SnmpErrors.INVALID_TAG, tl[0]);
            var = ASNTypes.decodeVar(b);
            if (var.type != SnmpConstants.INTEGER)
                throw new SnmpException(SnmpErrors.INVALID_TYPE, (int)var.type);
            version = ((java.math.BigInteger)var.getValue()).intValue();
            // Only version 1 is accepted; any other value throws with the version as the detail.
            if (version != SnmpConstants.SNMP_VERSION_1)
                throw new SnmpException(SnmpErrors.INVALID_VERSION, version);
            var = ASNTypes.decodeVar(b);
            if (var.type != SnmpConstants.STRING)
                throw new SnmpException(SnmpErrors.INVALID_TYPE, (int)var.type);
            // Community text is built from the raw octet string bytes.
            community = com.ms.vjsharp.lang.StringImpl.createString((sbyte [])var.getValue());
        }

        private sbyte[] buildAuth(int length)
        {
            SnmpInt v = new SnmpInt(version);
            SnmpOctetString c = new SnmpOctetString(community);
            sbyte[] vBytes;
            sbyte[] cBytes;
            if ((vBytes = v.encode()) == null || (cBytes = c.encode()) == null)
                return null;
            // Outer length is PDU plus version plus community; with a 30-byte PDU, a 3-byte
            // version and an 8-byte community it is 41.
            sbyte[] typeLenBytes = ASNTypes.putTagLength((ASNTypes.ASN_SEQUENCE | ASNTypes.ASN_CONSTRUCTOR), length + vBytes.Length + cBytes.Length);
            if (typeLenBytes == null)
                return null;
            sbyte[] bytes;
            {
                int tempVar5 = vBytes.Length + cBytes.Length + typeLenBytes.Length;
                if (tempVar5 >= 0)
                    bytes = new sbyte[tempVar5];
                else
                    throw new System.OverflowException("Negative Array Size Error");
            }
            Array.Copy(typeLenBytes, 0, bytes, 0, typeLenBytes.Length);
            Array.Copy(vBytes, 0, bytes, typeLenBytes.Length, vBytes.Length);
            // Community goes after the header and version, giving the order tag-length, version,
            // community that parseAuth expects.
            Array.Copy(cBytes, 0, bytes, vBytes.Length + typeLenBytes.Length, cBytes.Length);
            return bytes;
        }

        private SnmpVar decodeType(java.io.ByteArrayInputStream b, sbyte type)
        {
            SnmpVar var;
            // A null decode becomes DECODE_ERROR; a wrong type becomes INVALID_TYPE carrying the
            // type found.
            if ((var = ASNTypes.decodeVar(b)) == null)
                throw new SnmpException(SnmpErrors.DECODE_ERROR, 0);
            if (var.type != type)
                throw new SnmpException(SnmpErrors.INVALID_TYPE, (int)var.type);
            return var;
        }
    }
}
