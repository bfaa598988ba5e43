// Stand-in for java.net addresses (InetAddress, Inet4Address, Inet6Address, SocketAddress, InetSocketAddress, NetworkInterface) and socket exceptions of the Java class library, over System.Net, written for 002's calls.
using SRS = System.Runtime.Serialization;
using N = System.Net;

namespace java.net
{
    [System.Serializable]
    public class MalformedURLException : java.io.IOException
    {
        public MalformedURLException() { }
        public MalformedURLException(string msg) : base(msg) { }
        protected MalformedURLException(SRS.SerializationInfo info, SRS.StreamingContext context) : base(info, context) { }
    }
    [System.Serializable]
    public class URISyntaxException : java.lang.Exception
    {
        public URISyntaxException(string input, string reason) : base(reason + ": " + input) { }
        protected URISyntaxException(SRS.SerializationInfo info, SRS.StreamingContext context) : base(info, context) { }
    }
    [System.Serializable]
    public class UnknownHostException : java.io.IOException
    {
        public UnknownHostException() { }
        public UnknownHostException(string host) : base(host) { }
        protected UnknownHostException(SRS.SerializationInfo info, SRS.StreamingContext context) : base(info, context) { }
    }
    [System.Serializable]
    public class SocketException : java.io.IOException
    {
        public SocketException() { }
        public SocketException(string msg) : base(msg) { }
        protected SocketException(SRS.SerializationInfo info, SRS.StreamingContext context) : base(info, context) { }
    }
    [System.Serializable]
    public class ConnectException : SocketException
    {
        public ConnectException() { }
        public ConnectException(string msg) : base(msg) { }
        protected ConnectException(SRS.SerializationInfo info, SRS.StreamingContext context) : base(info, context) { }
    }
    [System.Serializable]
    public class SocketTimeoutException : java.io.IOException
    {
        public SocketTimeoutException() { }
        public SocketTimeoutException(string msg) : base(msg) { }
        protected SocketTimeoutException(SRS.SerializationInfo info, SRS.StreamingContext context) : base(info, context) { }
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
    public class InetAddress : java.lang.Object, java.io.Serializable.__Interface
    {
        internal readonly N.IPAddress addr; internal string host;
        internal InetAddress(string host, N.IPAddress addr) { this.host = host; this.addr = addr; }
        protected InetAddress(SRS.SerializationInfo info, SRS.StreamingContext context) { }
        internal static InetAddress of(string host, N.IPAddress a) => a.AddressFamily == N.Sockets.AddressFamily.InterNetworkV6 ? (InetAddress)new Inet6Address(host, a) : new Inet4Address(host, a);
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
        public static InetAddress[] getAllByName(string host)
        {
            if (N.IPAddress.TryParse(host ?? "", out var ip)) return new[] { of(null, ip) };
            try { return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(N.Dns.GetHostAddresses(host), a => of(host, a))); }
            catch (System.Exception) { throw new UnknownHostException(host); }
        }
        public static InetAddress getLocalHost()
        {
            var name = N.Dns.GetHostName();
            try { return getByName(name); } catch (UnknownHostException) { return of(name, N.IPAddress.Loopback); }
        }
        public static InetAddress getLoopbackAddress() => of("localhost", N.IPAddress.Loopback);
        public static InetAddress getByAddress(byte[] addr) => of(null, new N.IPAddress(addr));
        public virtual string getHostName()
        {
            if (host == null) { try { host = N.Dns.GetHostEntry(addr).HostName; } catch (System.Exception) { host = getHostAddress(); } }
            return host;
        }
        public virtual string getCanonicalHostName() => getHostName();
        public virtual string getHostAddress() => addr.ToString();
        public virtual byte[] getAddress() => addr.GetAddressBytes();
        public virtual bool isLoopbackAddress() => N.IPAddress.IsLoopback(addr);
        public virtual bool isAnyLocalAddress() => addr.Equals(N.IPAddress.Any) || addr.Equals(N.IPAddress.IPv6Any);
        public virtual bool isLinkLocalAddress() => addr.IsIPv6LinkLocal || addr.ToString().StartsWith("169.254.");
        public override bool equals(object o) => o is InetAddress i && i.addr.Equals(addr);
        public override int hashCode() => addr.GetHashCode();
        public override string toString() => (host ?? "") + "/" + getHostAddress();
    }
    [System.Serializable]
    public sealed class Inet4Address : InetAddress { internal Inet4Address(string host, N.IPAddress a) : base(host, a) { } }
    [System.Serializable]
    public sealed class Inet6Address : InetAddress { internal Inet6Address(string host, N.IPAddress a) : base(host, a) { } }

    [System.Serializable]
    public abstract class SocketAddress : java.lang.Object, java.io.Serializable.__Interface
    {
        protected SocketAddress() { }
        protected SocketAddress(SRS.SerializationInfo info, SRS.StreamingContext context) { }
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
        protected InetSocketAddress(SRS.SerializationInfo info, SRS.StreamingContext context) : base(info, context) { }
        internal N.IPEndPoint endPoint() => addr == null ? throw new UnknownHostException(hostname) : new N.IPEndPoint(addr.addr, port);
        public int getPort() => port;
        public InetAddress getAddress() => addr;
        public string getHostName() => hostname ?? addr.getHostName();
        public string getHostString() => hostname ?? addr.host ?? addr.getHostAddress();
        public bool isUnresolved() => addr == null;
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
        public string getName() => ni.Name;
        public string getDisplayName() => ni.Description;
        public bool isUp() => ni.OperationalStatus == N.NetworkInformation.OperationalStatus.Up;
        public bool isLoopback() => ni.NetworkInterfaceType == N.NetworkInformation.NetworkInterfaceType.Loopback;
        public java.util.Enumeration getInetAddresses()
        {
            var l = new java.util.ArrayList();
            foreach (var u in ni.GetIPProperties().UnicastAddresses) l.add(InetAddress.of(null, u.Address));
            return java.util.Collections.enumeration(l);
        }
        public override string toString() => "name:" + ni.Name + " (" + ni.Description + ")";
    }

    public class Proxy : java.lang.Object
    {
        public static readonly Proxy NO_PROXY = new Proxy();
        Proxy() { }
        public override string toString() => "DIRECT";
    }
    public interface ProtocolFamily { string name(); }
    public abstract class SocketImpl : java.lang.Object { protected SocketImpl() { } }
}
