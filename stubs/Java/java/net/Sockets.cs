// Stand-in for java.net.Socket/ServerSocket (Java class library) over System.Net.Sockets, written for 002's calls.
using NS = System.Net.Sockets;
using N = System.Net;

namespace java.net
{
    public class Socket : java.lang.Object, java.io.Closeable
    {
        internal NS.Socket s; bool closed; java.io.InputStream ins; java.io.OutputStream outs;
        public Socket() { }
        internal Socket(NS.Socket s) { this.s = s; }
        public Socket(string host, int port) : this(new InetSocketAddress(host, port)) { }
        Socket(InetSocketAddress remote) { connect(remote); }

        NS.Socket sock(N.Sockets.AddressFamily af = NS.AddressFamily.InterNetwork)
        {
            if (closed) throw new SocketException("Socket is closed");
            return s ?? (s = new NS.Socket(af, NS.SocketType.Stream, NS.ProtocolType.Tcp));
        }
        public virtual void connect(SocketAddress endpoint) => connect(endpoint, 0);
        public virtual void connect(SocketAddress endpoint, int timeout)
        {
            // A null or non-InetSocketAddress endpoint fails here with a .NET cast or
            // null-reference exception outside the mapping below, where Java's connect throws
            // IllegalArgumentException.
            var ep = ((InetSocketAddress)endpoint).endPoint();
            try
            {
                var so = sock(ep.AddressFamily);
                if (timeout <= 0) so.Connect(ep);
                else
                {
                    var ar = so.BeginConnect(ep, null, null);
                    if (!ar.AsyncWaitHandle.WaitOne(timeout)) { so.Close(); throw new SocketTimeoutException("connect timed out"); }
                    so.EndConnect(ar);
                }
            }
            catch (System.Exception e) { throw NetErr.map(e); }
        }
        public virtual java.io.InputStream getInputStream()
        {
            if (closed) throw new SocketException("Socket is closed");
            if (s == null || !s.Connected) throw new SocketException("Socket is not connected");
            return ins ?? (ins = new SockIn(this));
        }
        public virtual java.io.OutputStream getOutputStream()
        {
            if (closed) throw new SocketException("Socket is closed");
            if (s == null || !s.Connected) throw new SocketException("Socket is not connected");
            return outs ?? (outs = new SockOut(this));
        }
        public virtual void close() { lock (this) { if (closed) return; closed = true; try { s?.Shutdown(NS.SocketShutdown.Both); } catch (System.Exception) { } s?.Close(); } }
        public virtual InetAddress getInetAddress() => s?.RemoteEndPoint is N.IPEndPoint ep ? InetAddress.of(null, ep.Address) : null;
        public virtual int getPort() => s?.RemoteEndPoint is N.IPEndPoint ep ? ep.Port : 0;
        public virtual int getLocalPort() => s?.LocalEndPoint is N.IPEndPoint ep ? ep.Port : -1;
        public virtual SocketAddress getRemoteSocketAddress() => s?.RemoteEndPoint is N.IPEndPoint ep ? new InetSocketAddress(InetAddress.of(null, ep.Address), ep.Port) : null;
        public virtual SocketAddress getLocalSocketAddress() => s?.LocalEndPoint is N.IPEndPoint ep ? new InetSocketAddress(InetAddress.of(null, ep.Address), ep.Port) : null;
        public override string toString() => s != null && s.Connected ? "Socket[addr=" + getInetAddress() + ",port=" + getPort() + ",localport=" + getLocalPort() + "]" : "Socket[unconnected]";

        sealed class SockIn : java.io.InputStream
        {
            readonly Socket o; internal SockIn(Socket o) { this.o = o; }
            public override int read() { var b = new byte[1]; return read(b, 0, 1) <= 0 ? -1 : b[0]; }
            public override int read(byte[] b, int off, int len)
            {
                if (len == 0) return 0;
                if (o.closed) throw new SocketException("Socket closed");
                try { int n = o.s.Receive(b, off, len, NS.SocketFlags.None); return n == 0 ? -1 : n; }
                catch (System.Exception e) { throw NetErr.map(e); }
            }
            public override int available() { try { return o.closed ? 0 : o.s.Available; } catch (System.Exception e) { throw NetErr.map(e); } }
            public override void close() => o.close();
        }
        sealed class SockOut : java.io.OutputStream
        {
            readonly Socket o; internal SockOut(Socket o) { this.o = o; }
            public override void write(int b) => write(new[] { (byte)b }, 0, 1);
            public override void write(byte[] b, int off, int len)
            {
                if (o.closed) throw new SocketException("Socket closed");
                try { while (len > 0) { int n = o.s.Send(b, off, len, NS.SocketFlags.None); off += n; len -= n; } }
                catch (System.Exception e) { throw NetErr.map(e); }
            }
            public override void close() => o.close();
        }
    }

    public class ServerSocket : java.lang.Object, java.io.Closeable
    {
        internal NS.Socket s; bool closed;
        public ServerSocket() { }
        public ServerSocket(int port) : this(port, 50, null) { }
        public ServerSocket(int port, int backlog, InetAddress bindAddr)
        {
            if (port < 0 || port > 0xFFFF) throw new java.lang.IllegalArgumentException("Port value out of range: " + port);
            bind(new InetSocketAddress(bindAddr, port), backlog);
        }
        internal NS.Socket sock() { if (closed) throw new SocketException("Socket is closed"); return s ?? (s = newSocket()); }
        static NS.Socket newSocket()
        {
            // Always an IPv4 socket, so an IPv6 bind address fails and IPv6 clients cannot reach
            // it, where Java's ServerSocket uses a dual-stack socket when the host supports IPv6.
            var n = new NS.Socket(NS.AddressFamily.InterNetwork, NS.SocketType.Stream, NS.ProtocolType.Tcp);
            n.SetSocketOption(NS.SocketOptionLevel.Socket, NS.SocketOptionName.ReuseAddress, true);
            return n;
        }
        public virtual void bind(SocketAddress endpoint) => bind(endpoint, 50);
        public virtual void bind(SocketAddress endpoint, int backlog)
        {
            var a = (InetSocketAddress)endpoint ?? new InetSocketAddress(0);
            try { var so = sock(); so.Bind(a.endPoint()); so.Listen(backlog < 1 ? 50 : backlog); }
            catch (System.Exception e) { throw NetErr.map(e); }
        }
        public virtual Socket accept()
        {
            try
            {
                var so = sock();
                return new Socket(so.Accept());
            }
            catch (System.Exception e) { throw NetErr.map(e); }
        }
        public virtual void close() { lock (this) { if (closed) return; closed = true; s?.Close(); } }
        public virtual bool isBound() => s != null && s.IsBound;
        public virtual int getLocalPort() => s?.LocalEndPoint is N.IPEndPoint ep ? ep.Port : -1;
        public virtual InetAddress getInetAddress() => s?.LocalEndPoint is N.IPEndPoint ep ? InetAddress.of(null, ep.Address) : null;
        public virtual SocketAddress getLocalSocketAddress() => s?.LocalEndPoint is N.IPEndPoint ep ? new InetSocketAddress(InetAddress.of(null, ep.Address), ep.Port) : null;
        public override string toString() => isBound() ? "ServerSocket[addr=" + getInetAddress() + ",localport=" + getLocalPort() + "]" : "ServerSocket[unbound]";
    }
}
