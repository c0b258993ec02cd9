/*
 * Sends SNMP get, get-next and set requests to one agent over UDP and collects what comes back for
 * each requested OID. Each public request method stores the target address and calls sessionOpen,
 * which resolves the address and opens a fresh datagram socket with the timeout. It then builds
 * request PDUs and passes each to transaction, which retries on timeout and passes over replies
 * whose request ID does not match. Results are object arrays whose slots hold either a returned
 * varbind or an error object for that OID. The socket is shared state: sessionOpen must run before
 * transaction, and the request methods close the socket when they finish.
 */
using System;

using com.ms.vjsharp.lang;

using java.lang;
using java.util;
namespace com.peltevik.api.snmp
{
	public  class SnmpSession
	{
		/// <summary>
		/// Context-specific tags that mark the PDU type in the encoded message, as defined by the
		/// SNMP standard.
		/// </summary>
		private const sbyte GetRequestPdu = unchecked((sbyte) 0xA0);
		private const sbyte GetNextRequestPdu = unchecked((sbyte) 0xA1);
		private const sbyte SetRequestPdu = unchecked((sbyte) 0xA3);

		/// <summary>
		/// An agent's errorStatus is compared with NoError, and a nonzero status is wrapped in
		/// SnmpErrors with SnmpErrorType as its category.
		/// </summary>
		private const int NoError = 0;
		private const int SnmpErrorType = 2;

		/// <summary>
		/// Codes carried by the SnmpException that transaction throws: the socket failed, every
		/// attempt timed out, or the PDU encoded to null.
		/// </summary>
		private const int SocketError = 1;
		private const int TimeoutError = 3;
		private const int EncodingError = 4;

		private    string community;

		/// <summary>
		/// Counts extra attempts: transaction sends up to retries + 1 times, so the default of 2
		/// gives three sends.
		/// </summary>
		private    int retries;

		/// <summary>
		/// Receive timeout in milliseconds, applied to each new socket in sessionOpen.
		/// </summary>
		private    int timeout;

		private    java.net.InetAddress agentAddress;

		/// <summary>
		/// Set by each public request method, then resolved into agentAddress by sessionOpen.
		/// </summary>
		private    string ipAddress;

		private    int remotePort;

		/// <summary>
		/// Reopened by every sessionOpen call and closed by the request method that opened it.
		/// </summary>
		private    java.net.DatagramSocket socket;

		public    SnmpSession()
		{
			community = "public";
			retries = 2;
			timeout = 4000;
			remotePort = SnmpConstants.SNMP_PORT;
			community = "public";
			retries = 2;
			timeout = 4000;
			remotePort = SnmpConstants.SNMP_PORT;
		}
		
		public    SnmpSession(string community, int retries, int timeout)
		{
			this.community = "public";
			this.retries = 2;
			this.timeout = 4000;
			remotePort = SnmpConstants.SNMP_PORT;
			this.community = community;
			this.retries = retries;
			this.timeout = timeout;
			remotePort = SnmpConstants.SNMP_PORT;
		}
		
		/// <summary>
		/// Affects only sockets opened afterwards, because sessionOpen applies the timeout when it
		/// creates the socket.
		/// </summary>
		public  virtual void  setTimeOut(int timeOut)
		{
			timeout = timeOut;
		}
		
		public  virtual void  setRetries(int retries)
		{
			this.retries = retries;
		}
		
		public  virtual void  setCommunity(string community)
		{
			this.community = community;
		}
		
		/// <summary>
		/// Sends one SetRequest per OID, pairing oids[i] with values[i]. Slot i gets the
		/// exception's error, an SnmpErrors for a nonzero status, or the first varbind of the
		/// reply. Returns null if either array is empty or the session cannot open.
		/// </summary>
		public  virtual object[] set(string ipAddr, string[] oids, SnmpVar[] values)
		{
			if (oids.Length == 0 || values.Length == 0)
				return null;
			ipAddress = ipAddr;
			if (!sessionOpen())
				return null;
			object[] strErrs = new object[oids.Length];
			
			SnmpPDU pdu, response;
			int i = 0;
			for (i = 0; i < oids.Length; i++)
			{
				pdu = new SnmpPDU(SetRequestPdu, SnmpConstants.ReqID++, community);
				pdu.addVarBind(new SnmpOID(oids[i]), values[i]);
				
				try
				{
					response = transaction(pdu);
				}
				catch (SnmpException e)
				{
					strErrs[i] = e.getError();
					continue;
				}
				if (response.getErrorStatus() != NoError)
				{
					strErrs[i] = new SnmpErrors(SnmpErrorType, response.getErrorStatus());
				}
				else
				{
					if (response.getVarBinds() != null)
					{
						strErrs[i] = response.getVarBinds().firstElement();
					}
				}
			}
			socket.close();
			return (strErrs.Length != 0)?strErrs:null;
		}
		
		/// <summary>
		/// oneAtaTime picks one request per OID, so one failure stays in its own slot, over a
		/// single request carrying every OID.
		/// </summary>
		public  virtual object[] get(string ipAddr, string[] oids, bool oneAtaTime)
		{
			if (oids.Length == 0)
				return null;
			
			ipAddress = ipAddr;
			if (!sessionOpen())
				return null;
			
			return (!oneAtaTime)?groupOids(oids):singleOids(oids);
		}
		
		/// <summary>
		/// Returns false when the host cannot be resolved or the socket cannot be created; nothing
		/// is opened in the first case.
		/// </summary>
		public  virtual bool sessionOpen()
		{
			try
			{
				agentAddress = java.net.InetAddress.getByName(ipAddress);
			}
			catch (java.net.UnknownHostException)
			{
				return false;
			}
			try
			{
				socket = new java.net.DatagramSocket();
				socket.setSoTimeout(timeout);
			}
			catch (java.net.SocketException)
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Works like set, but with GetRequest PDUs whose varbind values are SnmpNull placeholders.
		/// </summary>
		private  object[] singleOids(string[] oids)
		{
			
			object[] strErrs = new object[oids.Length];
			
			// Create a snmp response pdu (to feed values as the results) to
			// be send back as the answer
			SnmpPDU pdu, response;
			
			// Get one at a time
			int i;
			for (i = 0; i < oids.Length; i++)
			{
				pdu = new SnmpPDU(GetRequestPdu, SnmpConstants.ReqID++, community);
				pdu.addVarBind(new SnmpOID(oids[i]), new SnmpNull());
				
				try
				{
					response = transaction(pdu);
				}
				catch (SnmpException e)
				{
					strErrs[i] = e.getError();
					continue;
				}
				if (response == null)
				{
					continue;
				}
				if (response.getErrorStatus() != NoError)
				{
					strErrs[i] = new SnmpErrors(SnmpErrorType, response.getErrorStatus());
				}
				else
				{
					if (response.getVarBinds() != null)
					{
						strErrs[i] = response.getVarBinds().firstElement();
					}
				}
			}
			socket.close();
			return (strErrs.Length != 0)?strErrs:null;
		}
		
		/// <summary>
		/// Sends all OIDs in one GetRequest. A thrown SnmpException yields a one-element array
		/// holding only that error, not one slot per OID.
		/// </summary>
		private  object[] groupOids(string[] oids)
		{
			object[] strErrs = new object[oids.Length];
			int cnt = 0;
			
			// Get All OIDs at one time
			
			// Create a snmp response pdu (to feed values as the results) to
			// be send back as the answer
			SnmpPDU pdu = new SnmpPDU(GetRequestPdu, SnmpConstants.ReqID++, community);
			int i;
			for (i = 0; i < oids.Length; i++)
				pdu.addVarBind(new SnmpOID(oids[i]), new SnmpNull());
			
			SnmpPDU response;
			try
			{
				response = transaction(pdu);
			}
			catch (SnmpException e)
			{
				socket.close();
				return new object[]{e.getError()};
			}
			socket.close();

			if (response == null)
				return strErrs;
			if (response.getErrorStatus() != NoError)
			{
				// the agent refused the whole request: the error goes to the varbind it names
				SnmpErrors err = new SnmpErrors(SnmpErrorType, response.getErrorStatus());
				// The agent's error index is 1-based. For example, index 2 marks slot 1, while 0
				// or an out-of-range index puts the error in every slot.
				int index = response.getErrorIndex() - 1;
				if (index >= 0 && index < strErrs.Length)
					strErrs[index] = err;
				else
					for (i = 0; i < strErrs.Length; i++)
						strErrs[i] = err;
				return strErrs;
			}
			Vector v = response.getVarBinds();
			if (v == null)
				return strErrs;
			// Returned varbinds fill the slots in the order they arrive, and slots past the last
			// one stay null.
			Enumeration vbl = v.elements();
			while (vbl.hasMoreElements())
				strErrs[cnt++] = vbl.nextElement();
			return strErrs;
		}
		
		/// <summary>
		/// Walks the subtree under oids[0]: each round sends GetNext for the current OIDs and adds
		/// that round's varbinds as one array to result. nextOids is the caller's own array, so it
		/// is overwritten with the last names fetched.
		/// </summary>
		public  virtual Vector getNext(string ipAddr, string[] oids)
		{
			Vector result = new Vector();
			string[] nextOids = oids;
			
			string oidT = oids[0];
			
			ipAddress = ipAddr;
			if (!sessionOpen())
				return null;
			
			while (true)
			{
				// make up a varbind list using the next oid passed
				SnmpPDU pdu = new SnmpPDU(GetNextRequestPdu, SnmpConstants.ReqID++, community);
				int i;
				for (i = 0; i < nextOids.Length; i++)
				{
					// An OID string that begins with "." ends the walk with null.
					if (nextOids[i].IndexOf(".") == 0)
					{
						socket.close();
						return null;
					}
					pdu.addVarBind(new SnmpOID(nextOids[i]), new SnmpNull());
				}
				
				SnmpPDU response;
				try
				{
					response = transaction(pdu);
				}
				catch (SnmpException e)
				{
					result.addElement(e.getError());
					socket.close();
					return result;
				}
				if (response == null)
				{
					socket.close();
					return null;
				}
				Vector v = response.getVarBinds();
				SnmpVarBind vb;
				if (v != null && v.size() > 0)
					vb = (SnmpVarBind) v.firstElement();
				else
				{
					socket.close();
					return null;
				}
				string oidVal = vb.getName();
				// Stops when the agent did not advance or left the subtree. For example, with oidT
				// "1.3.6.1.2.1.1", a reply named "1.3.6.1.2.1.2.1.0" lacks the prefix
				// "1.3.6.1.2.1.1." and ends the loop.
				if (nextOids[0].Equals(oidVal) || !StringImpl.startsWith(oidVal, oidT + "."))
				{
					break;
				}
				
				// loop through all the var bind in the returned pdu
				// concatenate the results (varbind) to get all reults
				// assign the returned var bind to the oid to use for 
				//the next snmp get
				object[] strErrs = new object[nextOids.Length];
				i = 0;
				v = response.getVarBinds();
				Enumeration vbl = v.elements();
				while (vbl.hasMoreElements())
				{
					strErrs[i] = vbl.nextElement();
					// The returned names become the next request's OIDs, so the following GetNext
					// continues after them.
					nextOids[i] = ((SnmpVarBind) strErrs[i]).getName();
					i++;
				}
				result.addElement(strErrs);
			}
			socket.close();
			return result;
		}
		
		/// <summary>
		/// Encodes the PDU once and resends the same bytes, with the same request ID, on every
		/// attempt.
		/// </summary>
		private  SnmpPDU transaction(SnmpPDU pdu)
		{
			sbyte[] encodedPDU = pdu.encode();
			if (encodedPDU == null)
				throw new SnmpException(EncodingError, 0);
			java.net.DatagramPacket packet = new java.net.DatagramPacket(encodedPDU, encodedPDU.Length, agentAddress, remotePort);
			
			// Now we send the packet and get a response.
			
			// Allocate a datagram packet to use for the response.
			int maximumPacketLength = 4000;
			// A reply longer than 4000 bytes is truncated by receive to fit this buffer.
			sbyte[] buffer = new sbyte[maximumPacketLength];
			java.net.DatagramPacket resp = new java.net.DatagramPacket(buffer, buffer.Length);
			SnmpPDU reply = null;
			
			// A receive timeout raises InterruptedIOException, which moves on to the next attempt.
			// Any other IOException fails at once with SocketError, and running out of attempts
			// throws TimeoutError.
			for (int retryCount = 0; retryCount <= retries; retryCount++)
			{
				// Try to send till we succeed or we decide to give up
				try
				{
					socket.send(packet);
					// a late reply to an earlier request is passed over
					do
					{
						socket.receive(resp);
						reply = handlePDU(resp);
					}
					while (reply.getRequestID() != pdu.getRequestID());
				}
				catch (java.io.InterruptedIOException)
				{
					continue;
				}
				catch (java.io.IOException)
				{
					throw new SnmpException(SocketError, 0);
				}
				return reply;
			}
			throw new SnmpException(TimeoutError, 0);
		}
		
		/// <summary>
		/// A community mismatch is only logged; the decoded PDU is still returned and used.
		/// </summary>
		private  SnmpPDU handlePDU(java.net.DatagramPacket packet)
		{
			SnmpPDU pdu = new SnmpPDU();
			pdu.decode(packet.getData());
			
			// Check if the community is valid
			if (community != null && !authenticate(pdu, community))
			{
				ApiLog.log.println("Authentication failure: Our Community: ");
			}
			return pdu;
		}
		
		public  virtual bool authenticate(SnmpPDU pdu, string community)
		{
			return (community.Equals(pdu.getCommunity()));
		}
		
		/// <summary>
		/// Prints each byte as two hex digits, 26 per line. Masking with 0xff turns the signed
		/// sbyte into 0 to 255, so -1 prints as "ff", and values up to 0x0f get a leading zero.
		/// </summary>
		private  void  hexDump(sbyte[] buffer, int length)
		{
			for (int i = 0; i < length; i++)
			{
				if (((System.Int32) (int) buffer[i] & 0xff) > 0x0f)
					ApiLog.log.print(java.lang.Integer.toHexString(((System.Int32) (int) buffer[i] & 0xff)));
				else
					ApiLog.log.print("0" + java.lang.Integer.toHexString(((System.Int32) (int) buffer[i] & 0xff)));
				if ((i + 1) % 26 == 0)
					ApiLog.log.println();
				else
					ApiLog.log.print(" ");
			}
			ApiLog.log.println();
		}
		
		public new virtual object  MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		public override  string  ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
