// Part of the stand-in for the Visual J# runtime (vjslib).
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace java.net
{
    public partial class SocketException : java.io.IOException { public SocketException(string s) : base(s) { } }
    public partial class UnknownHostException : java.io.IOException { public UnknownHostException(string s) : base(s) { } }
    public partial class MalformedURLException : java.io.IOException { public MalformedURLException(string s) : base(s) { } }

    public sealed partial class URL
    {
        private readonly Uri uri;
        public URL(string spec)
        {
            // This stub accepts any absolute URI whatever its scheme, unlike Java, which throws
            // MalformedURLException for a protocol it has no handler for.
            if (!Uri.TryCreate(spec, UriKind.Absolute, out uri)) throw new MalformedURLException("no protocol: " + spec);
        }
        /// <summary>
        /// Uri.ToString can normalize the text, for example by adding a trailing slash to a bare
        /// host, unlike Java, which returns the URL as given.
        /// </summary>
        public override string ToString() => uri.IsFile ? "file:" + uri.LocalPath : uri.ToString();
    }

    public sealed partial class InetAddress
    {
        internal readonly IPAddress addr;
        private string hostName;

        internal InetAddress(IPAddress addr, string hostName) { this.addr = addr; this.hostName = hostName; }

        // Literal addresses are parsed; names go to DNS (IPv4 first).
        public static InetAddress getByName(string host)
        {
            if (string.IsNullOrEmpty(host)) return new InetAddress(IPAddress.Loopback, "localhost");
            if (IPAddress.TryParse(host, out IPAddress ip)) return new InetAddress(ip, null);
            java.lang.System.getSecurityManager()?.checkConnect(host, -1);
            try
            {
                IPAddress[] all = Dns.GetHostAddresses(host);
                IPAddress a = all.FirstOrDefault(x => x.AddressFamily == AddressFamily.InterNetwork) ?? all.FirstOrDefault();
                if (a == null) throw new UnknownHostException(host);
                return new InetAddress(a, host);
            }
            catch (global::System.Net.Sockets.SocketException) { throw new UnknownHostException(host); }
            catch (ArgumentException) { throw new UnknownHostException(host); }
        }

        public sbyte[] getAddress() => java.io.Charsets.ToSBytes(addr.GetAddressBytes());
        public string getHostAddress() => addr.ToString();

        public bool isMulticastAddress() => addr.AddressFamily == AddressFamily.InterNetwork ? (addr.GetAddressBytes()[0] & 0xf0) == 0xe0 : addr.IsIPv6Multicast;
        public override bool Equals(object o) => o is InetAddress i && i.addr.Equals(addr);
        public override int GetHashCode() => addr.GetHashCode();
        public override string ToString() => (hostName ?? "") + "/" + addr;
    }

    public sealed partial class DatagramPacket
    {
        private sbyte[] buf;
        private int offset, length;
        private InetAddress address;
        private int port = -1;

        public DatagramPacket(sbyte[] buf, int length) : this(buf, 0, length) { }
        public DatagramPacket(sbyte[] buf, int offset, int length) { setData(buf, offset, length); }
        public DatagramPacket(sbyte[] buf, int length, InetAddress address, int port) : this(buf, 0, length) { this.address = address; this.port = port; }

        public sbyte[] getData() => buf;
        public int getOffset() => offset;
        public int getLength() => length;
        public InetAddress getAddress() => address;
        public int getPort() => port;
        public void setData(sbyte[] b, int off, int len)
        {
            if (b == null) throw new java.lang.NullPointerException();
            if (len < 0 || off < 0 || off + len > b.Length) throw new java.lang.IllegalArgumentException("illegal length or offset");
            buf = b; offset = off; length = len;
        }
        internal void Received(int n, IPEndPoint from) { length = n; address = new InetAddress(from.Address, null); port = from.Port; }
    }

    // UDP socket; a receive time-out throws java.io.InterruptedIOException as in Java 1.1.
    public partial class DatagramSocket
    {
        private readonly Socket s;

        public DatagramSocket() : this(0) { }
        public DatagramSocket(int port) : this(port, null) { }

        public DatagramSocket(int port, InetAddress laddr)
        {
            java.lang.System.getSecurityManager()?.checkListen(port);
            try
            {
                s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                s.Bind(new IPEndPoint(laddr?.addr ?? IPAddress.Any, port));
            }
            catch (global::System.Net.Sockets.SocketException e) { throw new SocketException(e.Message); }
        }

        public virtual void setSoTimeout(int ms) { s.ReceiveTimeout = ms; }

        public virtual void send(DatagramPacket p)
        {
            InetAddress a = p.getAddress() ?? throw new java.lang.IllegalArgumentException("Address not set");
            var sm = java.lang.System.getSecurityManager();
            if (sm != null)
            {
                if (a.isMulticastAddress()) sm.checkMulticast(a);
                else sm.checkConnect(a.getHostAddress(), p.getPort());
            }
            try { s.SendTo(java.io.Charsets.Bytes(p.getData(), p.getOffset(), p.getLength()), new IPEndPoint(a.addr, p.getPort())); }
            catch (global::System.Exception e) { throw java.io.IOErrors.Map(e); }
        }

        public virtual void receive(DatagramPacket p)
        {
            EndPoint from = new IPEndPoint(IPAddress.Any, 0);
            try
            {
                // This stub receives into the whole array from the offset to its end and ignores
                // the packet's length, unlike Java, which reads at most the length set on the
                // packet.
                int n = s.ReceiveFrom(java.io.Charsets.Bytes(p.getData()).Slice(p.getOffset(), p.getData().Length - p.getOffset()), SocketFlags.None, ref from);
                p.Received(n, (IPEndPoint)from);
            }
            catch (global::System.Net.Sockets.SocketException e) when (e.SocketErrorCode == SocketError.TimedOut || e.SocketErrorCode == SocketError.WouldBlock)
            {
                throw new java.io.InterruptedIOException("Receive timed out");
            }
            catch (global::System.Net.Sockets.SocketException e) when (e.SocketErrorCode == SocketError.MessageSize)
            {
                p.Received(p.getData().Length - p.getOffset(), (IPEndPoint)from);
            }
            catch (global::System.Exception e) { throw java.io.IOErrors.Map(e); }
            var sm = java.lang.System.getSecurityManager();
            sm?.checkAccept(p.getAddress().getHostAddress(), p.getPort());
        }

        public virtual void close() => s.Dispose();
    }
}
