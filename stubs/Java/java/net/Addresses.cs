// Stand-in for java.net addresses (InetAddress, Inet4Address, Inet6Address, SocketAddress, InetSocketAddress, NetworkInterface) and socket exceptions of the Java class library, over System.Net, written for 002's calls.
using SRS = System.Runtime.Serialization;
using N = System.Net;

namespace java.net
{
    [System.Serializable]
    public class MalformedURLException : java.io.IOException
    {
        public MalformedURLException(string msg) : base(msg) { }
    }
    [System.Serializable]
    public class URISyntaxException : java.lang.Exception
    {
        public URISyntaxException(string input, string reason) : base(reason + ": " + input) { }
    }
    [System.Serializable]
    public class UnknownHostException : java.io.IOException
    {
        public UnknownHostException(string host) : base(host) { }
    }
    [System.Serializable]
    public class SocketException : java.io.IOException
    {
        public SocketException(string msg) : base(msg) { }
    }
    [System.Serializable]
    public class ConnectException : SocketException
    {
        public ConnectException(string msg) : base(msg) { }
    }
    [System.Serializable]
    public class SocketTimeoutException : java.io.IOException
    {
        public SocketTimeoutException(string msg) : base(msg) { }
    }

    internal static class NetErr
    {
        // .NET socket failures surface as the Java exception a caller would catch.
        internal static System.Exception map(System.Exception e)
        {
            if (e is java.lang.Throwable) return e;
            var se = e as N.Sockets.SocketException ?? e.InnerException as N.Sockets.SocketException;
            if (se != null)
            {
                switch (se.SocketErrorCode)
                {
                    case N.Sockets.SocketError.TimedOut: case N.Sockets.SocketError.WouldBlock: return new SocketTimeoutException("Read timed out");
                    case N.Sockets.SocketError.ConnectionRefused: return new ConnectException("Connection refused");
                    case N.Sockets.SocketError.HostNotFound: case N.Sockets.SocketError.NoData: return new UnknownHostException(se.Message);
                    default: return new SocketException(se.Message);
                }
            }
            if (e is System.ObjectDisposedException) return new SocketException("Socket closed");
            return java.io.IOUtil.map(e);
        }
    }

    [System.Serializable]
    public class InetAddress : java.lang.Object, java.io.Serializable.__Interface, SRS.ISerializable
    {
        internal readonly N.IPAddress addr; internal string host;
        internal InetAddress(string host, N.IPAddress addr) { this.host = host; this.addr = addr; }
        // Serialized as Java does, as the host name and the address, naming no class of its own fields.
        protected InetAddress(SRS.SerializationInfo info, SRS.StreamingContext context)
        { host = info.GetString("hostName"); addr = new N.IPAddress((byte[])info.GetValue("address", typeof(byte[]))); }
        public virtual void GetObjectData(SRS.SerializationInfo info, SRS.StreamingContext context)
        { info.AddValue("hostName", host); info.AddValue("address", addr.GetAddressBytes()); }
        internal static InetAddress of(string host, N.IPAddress a) => a.AddressFamily == N.Sockets.AddressFamily.InterNetworkV6 ? new Inet6Address(host, a) : new Inet4Address(host, a);
        public static InetAddress getByName(string host)
        {
            if (string.IsNullOrEmpty(host) || host == "localhost") return getLoopbackAddress();
            if (N.IPAddress.TryParse(host.Trim('[', ']'), out var ip)) return of(null, ip);
            try
            {
                var all = N.Dns.GetHostAddresses(host);
                foreach (var a in all) if (a.AddressFamily == N.Sockets.AddressFamily.InterNetwork) return of(host, a);
                if (all.Length > 0) return of(host, all[0]);
            }
            catch (System.Exception) { }
            throw new UnknownHostException(host + ": Name or service not known");
        }
        public static InetAddress getLoopbackAddress() => of("localhost", N.IPAddress.Loopback);
        public virtual string getHostName()
        {
            if (host == null) { try { host = N.Dns.GetHostEntry(addr).HostName; } catch (System.Exception) { host = getHostAddress(); } }
            return host;
        }
        public virtual string getHostAddress() => addr.ToString();
        public virtual bool isLoopbackAddress() => N.IPAddress.IsLoopback(addr);
        public override bool equals(object o) => o is InetAddress i && i.addr.Equals(addr);
        /// <summary>
        /// Hash values here come from System.Net.IPAddress rather than Java's rule, which for an
        /// IPv4 address uses the address as a 32-bit int; equal addresses still hash alike.
        /// </summary>
        public override int hashCode() => addr.GetHashCode();
        public override string toString() => (host ?? "") + "/" + getHostAddress();
    }
    [System.Serializable]
    public sealed class Inet4Address : InetAddress
    {
        internal Inet4Address(string host, N.IPAddress a) : base(host, a) { }
        Inet4Address(SRS.SerializationInfo info, SRS.StreamingContext context) : base(info, context) { }
    }
    [System.Serializable]
    public sealed class Inet6Address : InetAddress
    {
        internal Inet6Address(string host, N.IPAddress a) : base(host, a) { }
        Inet6Address(SRS.SerializationInfo info, SRS.StreamingContext context) : base(info, context) { }
    }

    [System.Serializable]
    public abstract class SocketAddress : java.lang.Object, java.io.Serializable.__Interface
    {
        protected SocketAddress() { }
    }

    [System.Serializable]
    public class InetSocketAddress : SocketAddress
    {
        readonly string hostname; readonly InetAddress addr; readonly int port;
        public InetSocketAddress(int port) : this(InetAddress.of("0.0.0.0", N.IPAddress.Any), port) { }
        public InetSocketAddress(InetAddress addr, int port)
        {
            if (port < 0 || port > 0xFFFF) throw new java.lang.IllegalArgumentException("port out of range:" + port);
            this.addr = addr ?? InetAddress.of("0.0.0.0", N.IPAddress.Any); this.port = port;
        }
        public InetSocketAddress(string hostname, int port)
        {
            if (port < 0 || port > 0xFFFF) throw new java.lang.IllegalArgumentException("port out of range:" + port);
            this.hostname = hostname ?? throw new java.lang.IllegalArgumentException("hostname can't be null"); this.port = port;
            try { addr = InetAddress.getByName(hostname); } catch (UnknownHostException) { addr = null; }
        }
        internal N.IPEndPoint endPoint() => addr == null ? throw new UnknownHostException(hostname) : new N.IPEndPoint(addr.addr, port);
        public int getPort() => port;
        public string getHostName() => hostname ?? addr.getHostName();
        /// <summary>
        /// Two unresolved addresses match here only when their host names agree in case, whereas
        /// Java compares unresolved host names ignoring case.
        /// </summary>
        public override bool equals(object o) => o is InetSocketAddress s && s.port == port && (addr != null ? addr.equals(s.addr) : s.addr == null && s.hostname == hostname);
        public override int hashCode() => (addr != null ? addr.hashCode() : java.lang.String.instancehelper_hashCode(hostname.ToLowerInvariant())) + port;
        public override string toString() => (addr != null ? addr.toString() : hostname + "/<unresolved>") + ":" + port;
    }

    public sealed class NetworkInterface : java.lang.Object
    {
        readonly N.NetworkInformation.NetworkInterface ni;
        NetworkInterface(N.NetworkInformation.NetworkInterface ni) { this.ni = ni; }
        public static java.util.Enumeration getNetworkInterfaces()
        {
            var l = new java.util.ArrayList();
            foreach (var n in N.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()) l.add(new NetworkInterface(n));
            return java.util.Collections.enumeration(l);
        }
        public java.util.Enumeration getInetAddresses()
        {
            var l = new java.util.ArrayList();
            foreach (var u in ni.GetIPProperties().UnicastAddresses) l.add(InetAddress.of(null, u.Address));
            return java.util.Collections.enumeration(l);
        }
        public override string toString() => "name:" + ni.Name + " (" + ni.Description + ")";
    }
}
