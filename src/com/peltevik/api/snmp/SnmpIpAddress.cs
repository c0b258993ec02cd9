/*
 * Represents the SNMP IpAddress type (tag 64) as an InetAddress. Both constructors resolve text
 * through InetAddress.getByName and turn an unknown host into an SnmpException with INVALID_HOST.
 * On the wire the value is four address bytes. encode writes tag, length 4 and those bytes, and
 * decode requires length 4 and rebuilds a dotted-quad string before resolving it.
 */
using System;

namespace com.peltevik.api.snmp
{
    public class SnmpIpAddress : SnmpVar
    {
        private java.net.InetAddress ipAddress;
       public SnmpIpAddress(string s)
        {
            type = SnmpConstants.IPADDRESS;
            try
            {
                // A host name here may trigger a name lookup, whereas dotted numeric text is
                // parsed directly.
                ipAddress = java.net.InetAddress.getByName(s);
            }
            catch (java.net.UnknownHostException)
            {
                throw new SnmpException(SnmpErrors.INVALID_HOST, 0);
            }
        }
        public SnmpIpAddress(sbyte [] ip)
        {
            type = SnmpConstants.IPADDRESS;
            try
            {
                // The bytes are turned into text and resolved as an address string, not taken as
                // four raw octets.
                ipAddress = java.net.InetAddress.getByName(com.ms.vjsharp.lang.StringImpl.createString(ip));
            }
            catch (java.net.UnknownHostException) 
            {
                throw new SnmpException(SnmpErrors.INVALID_HOST, 0);
            }
        }
        
        public override object getValue()
        {
            return ipAddress;
        }
        
        public override string ToString()
        {
            // Returns the numeric text form, for example 10.0.0.1.
            return ipAddress.getHostAddress();
        }
        
        public override sbyte [] encode()
        {
            sbyte [] typeLenBytes = ASNTypes.putTagLength(SnmpConstants.IPADDRESS, 4);
            if (typeLenBytes == null)
                return null;
            sbyte [] bytes;
            {
                int tempVar4 = typeLenBytes.Length + 4;
                if (tempVar4 >= 0)
                    bytes = new sbyte[tempVar4];
                else
                    throw new System.OverflowException("Negative Array Size Error");
            }
            Array.Copy(typeLenBytes, 0, bytes, 0, typeLenBytes.Length);
            // Copies only the first four bytes of getAddress, matching the fixed length written in
            // the header.
            Array.Copy(ipAddress.getAddress(), 0, bytes, typeLenBytes.Length, 4);
            return bytes;
        }
        
        public  override void decode(java.io.ByteArrayInputStream b, int length)
        {
            // Any length other than 4, or fewer bytes left in the stream, is rejected with
            // INVALID_LENGTH.
            if (length != 4 || length > b.available())
                throw new SnmpException(SnmpErrors.INVALID_LENGTH, length);
            sbyte [] bytes;
            bytes = new sbyte[length];
            b.read(bytes, 0, length);
            // Each signed byte is mapped to 0..255, for example -64 becomes 192, so bytes C0 A8 00
            // 01 produce 192.168.0.1.
            int ip1 = (bytes[0] >= 0) ? bytes[0] : bytes[0] + 256;
            int ip2 = (bytes[1] >= 0) ? bytes[1] : bytes[1] + 256;
            int ip3 = (bytes[2] >= 0) ? bytes[2] : bytes[2] + 256;
            int ip4 = (bytes[3] >= 0) ? bytes[3] : bytes[3] + 256;
            String ipString = ip1 + "." + ip2 + "." + ip3 + "." + ip4;
            try
            {
                ipAddress = java.net.InetAddress.getByName(ipString);
            }
            catch (java.net.UnknownHostException)
            {
                throw new SnmpException(SnmpErrors.INVALID_HOST, 0);
            }
        }
    }
}
