// Stand-in for java.nio.channels (Selector, SelectionKey, SelectableChannel, SocketChannel, ServerSocketChannel) and java.nio.channels.spi of the Java class library, over System.Net.Sockets (Socket.Select for readiness), written for 002's calls.
using G = System.Collections.Generic;
using NS = System.Net.Sockets;

namespace java.nio.channels
{
    public interface Channel : java.io.Closeable { }

    [System.Serializable]
    public class ClosedChannelException : java.io.IOException
    {
        public ClosedChannelException() { }
    }
    [System.Serializable]
    public class IllegalBlockingModeException : java.lang.IllegalStateException
    {
        public IllegalBlockingModeException() { }
    }
    [System.Serializable]
    public class CancelledKeyException : java.lang.IllegalStateException
    {
        public CancelledKeyException() { }
    }

    public abstract class SelectableChannel : spi.AbstractInterruptibleChannel
    {
        protected SelectableChannel() { }
        public abstract SelectableChannel configureBlocking(bool block);
        public abstract bool isBlocking();
        public abstract int validOps();
        public abstract SelectionKey register(Selector sel, int ops, object att);
        public SelectionKey register(Selector sel, int ops) => register(sel, ops, null);
        internal abstract NS.Socket netSocket { get; }
    }

    public abstract class SelectionKey : java.lang.Object
    {
        public const int OP_READ = 1, OP_WRITE = 4, OP_CONNECT = 8, OP_ACCEPT = 16;
        object attachment_;
        protected SelectionKey() { }
        public abstract SelectableChannel channel();
        public abstract void cancel();
        public abstract SelectionKey interestOps(int ops);
        public abstract int readyOps();
        public object attach(object ob) { var o = attachment_; attachment_ = ob; return o; }
    }

    internal sealed class KeyImpl : SelectionKey
    {
        internal readonly SelectableChannel ch; internal readonly Selector sel; internal volatile int interest, ready; internal volatile bool valid = true;
        internal KeyImpl(SelectableChannel ch, Selector sel, int ops) { this.ch = ch; this.sel = sel; interest = ops; }
        public override SelectableChannel channel() => ch;
        /// <summary>
        /// The key leaves its selector at once, while in Java a cancelled key stays registered
        /// until that selector's next selection operation.
        /// </summary>
        public override void cancel() { if (!valid) return; valid = false; sel.deregister(this); }
        public override SelectionKey interestOps(int ops) { if (!valid) throw new CancelledKeyException(); interest = ops; return this; }
        public override int readyOps() { if (!valid) throw new CancelledKeyException(); return ready; }
    }

    public abstract class Selector : java.lang.Object, java.io.Closeable
    {
        internal readonly G.List<KeyImpl> keys_ = new G.List<KeyImpl>();
        readonly java.util.HashSet selected = new java.util.HashSet();
        protected Selector() { }
        public static Selector open() => new Impl();
        sealed class Impl : Selector { }
        public virtual java.util.Set selectedKeys() => selected;
        public virtual int select() => doSelect(-1);
        internal KeyImpl add(SelectableChannel ch, int ops) { var k = new KeyImpl(ch, this, ops); lock (keys_) keys_.Add(k); return k; }
        internal void deregister(KeyImpl k) { lock (keys_) keys_.Remove(k); }

        // Polls the registered sockets in short slices so that new registrations and interrupts are seen.
        int doSelect(long timeoutMs)
        {
            var deadline = timeoutMs < 0 ? long.MaxValue : java.lang.System.currentTimeMillis() + timeoutMs;
            while (true)
            {
                KeyImpl[] ks; lock (keys_) ks = keys_.ToArray();
                var bySock = new G.Dictionary<NS.Socket, KeyImpl>(); var rd = new G.List<NS.Socket>(); var wr = new G.List<NS.Socket>();
                foreach (var k in ks)
                {
                    if (!k.ch.isOpen()) { k.cancel(); continue; }
                    var s = k.ch.netSocket; if (s == null) continue;
                    bySock[s] = k;
                    if ((k.interest & (SelectionKey.OP_READ | SelectionKey.OP_ACCEPT)) != 0) rd.Add(s);
                    if ((k.interest & (SelectionKey.OP_WRITE | SelectionKey.OP_CONNECT)) != 0) wr.Add(s);
                }
                long left = deadline - java.lang.System.currentTimeMillis();
                // An interrupt ends select only after the current slice of up to 100 ms, and
                // select then returns 0, while Java's select returns as soon as the thread is
                // interrupted.
                int slice = (int)System.Math.Max(0, System.Math.Min(left, 100)) * 1000;
                int n = 0; bool any = false;
                if (rd.Count + wr.Count == 0) { if (slice > 0) System.Threading.Thread.Sleep(slice / 1000); }
                else
                {
                    try { NS.Socket.Select(rd.Count > 0 ? rd : null, wr.Count > 0 ? wr : null, null, slice); }
                    catch (System.ObjectDisposedException) { continue; }
                    catch (NS.SocketException e) { throw java.io.IOUtil.map(e); }
                    var now = new G.Dictionary<KeyImpl, int>();
                    foreach (var s in rd) { var k = bySock[s]; now[k] = k.interest & (SelectionKey.OP_READ | SelectionKey.OP_ACCEPT); }
                    // OP_CONNECT is reported whenever the socket is writable and the interest set
                    // holds it, while Java reports OP_CONNECT only while a connection is pending.
                    foreach (var s in wr) { var k = bySock[s]; now.TryGetValue(k, out int r); now[k] = r | (k.interest & (SelectionKey.OP_WRITE | SelectionKey.OP_CONNECT)); }
                    // As in Java: a key already selected gains the new ready ops, another one gets them afresh and is added.
                    foreach (var e in now)
                    {
                        if (e.Value == 0 || !e.Key.valid) continue;
                        any = true;
                        if (selected.contains(e.Key)) { if ((e.Key.ready | e.Value) != e.Key.ready) { e.Key.ready |= e.Value; n++; } }
                        else { e.Key.ready = e.Value; selected.add(e.Key); n++; }
                    }
                }
                if (any) return n;
                if (java.lang.Thread.currentThread().isInterrupted()) return 0;
                if (java.lang.System.currentTimeMillis() >= deadline) return 0;
            }
        }
    }

    public abstract class SocketChannel : spi.AbstractSelectableChannel
    {
        readonly java.net.Socket sock;
        protected SocketChannel() : this(new NS.Socket(NS.AddressFamily.InterNetwork, NS.SocketType.Stream, NS.ProtocolType.Tcp)) { }
        internal SocketChannel(NS.Socket s) { sock = new java.net.Socket(s); }
        sealed class Impl : SocketChannel { internal Impl() { } internal Impl(NS.Socket s) : base(s) { } }
        internal static SocketChannel wrap(NS.Socket s) => new Impl(s);
        internal override NS.Socket netSocket => sock.s;
        public static SocketChannel open() => new Impl();
        public override int validOps() => SelectionKey.OP_READ | SelectionKey.OP_WRITE | SelectionKey.OP_CONNECT;
        public virtual java.net.Socket socket() => sock;
        public virtual bool isConnected() => sock.s.Connected;
        protected override void implConfigureBlocking(bool block) => sock.s.Blocking = block;
        // The connection is made at once (blocking briefly in non-blocking mode); finishConnect then reports it done.
        public virtual bool connect(java.net.SocketAddress remote)
        {
            ensureOpen();
            var s = sock.s; bool b = s.Blocking;
            try { s.Blocking = true; sock.connect(remote); } finally { if (isOpen()) s.Blocking = b; }
            // True is returned in both modes, while Java's non-blocking connect usually returns
            // false and leaves completion to finishConnect.
            return true;
        }
        /// <summary>
        /// If no connection was made, this throws NotYetConnectedException, while Java throws
        /// NoConnectionPendingException when connect was never called.
        /// </summary>
        public virtual bool finishConnect() { ensureOpen(); if (!sock.s.Connected) throw new NotYetConnectedException(); return true; }
        public virtual int read(ByteBuffer dst)
        {
            ensureOpen();
            int len = dst.remaining(); if (len == 0) return 0;
            int n;
            try { n = sock.s.Receive(dst.hb, dst.offset + dst.pos, len, NS.SocketFlags.None); }
            catch (NS.SocketException e) when (e.SocketErrorCode == NS.SocketError.WouldBlock) { return 0; }
            catch (System.Exception e) { throw java.net.NetErr.map(e); }
            if (n == 0) return -1;
            dst.pos += n; return n;
        }
        public virtual int write(ByteBuffer src)
        {
            ensureOpen();
            int total = 0;
            // The loop runs until the buffer is empty even in non-blocking mode, waiting for
            // writability on WouldBlock, while Java's non-blocking write returns after whatever
            // the socket took, possibly 0 bytes.
            while (src.hasRemaining())
            {
                try { int n = sock.s.Send(src.hb, src.offset + src.pos, src.remaining(), NS.SocketFlags.None); src.pos += n; total += n; }
                catch (NS.SocketException e) when (e.SocketErrorCode == NS.SocketError.WouldBlock) { sock.s.Poll(100000, NS.SelectMode.SelectWrite); }
                catch (System.Exception e) { throw java.net.NetErr.map(e); }
            }
            return total;
        }
        public override string toString() => getClass().getName() + "[" + (isOpen() ? (isConnected() ? "connected local=" + sock.getLocalSocketAddress() + " remote=" + sock.getRemoteSocketAddress() : "unconnected") : "closed") + "]";
    }

    public abstract class ServerSocketChannel : spi.AbstractSelectableChannel
    {
        readonly java.net.ServerSocket ss = new java.net.ServerSocket();
        protected ServerSocketChannel() { ss.sock(); }
        sealed class Impl : ServerSocketChannel { }
        public static ServerSocketChannel open() => new Impl();
        internal override NS.Socket netSocket => ss.s;
        public override int validOps() => SelectionKey.OP_ACCEPT;
        public virtual java.net.ServerSocket socket() => ss;
        protected override void implConfigureBlocking(bool block) => ss.s.Blocking = block;
        public virtual SocketChannel accept()
        {
            ensureOpen();
            try
            {
                if (!isBlocking() && !ss.s.Poll(0, NS.SelectMode.SelectRead)) return null;
                var a = ss.s.Accept(); a.Blocking = true;
                return SocketChannel.wrap(a);
            }
            catch (NS.SocketException e) when (e.SocketErrorCode == NS.SocketError.WouldBlock) { return null; }
            catch (System.Exception e) { throw java.net.NetErr.map(e); }
        }
        public override string toString() => getClass().getName() + "[" + (isOpen() ? Jtext(ss.getLocalSocketAddress()) : "closed") + "]";
        static string Jtext(object o) => o == null ? "unbound" : java.lang.Object.instancehelper_toString(o);
    }

    [System.Serializable]
    public class NotYetConnectedException : java.lang.IllegalStateException
    {
        public NotYetConnectedException() { }
    }
}

namespace java.nio.channels.spi
{
    /// <summary>
    /// Interrupting a thread never closes this channel, while Java closes an interruptible channel
    /// and throws ClosedByInterruptException when a thread blocked in its I/O is interrupted.
    /// </summary>
    public abstract class AbstractInterruptibleChannel : java.lang.Object, Channel
    {
        volatile bool open = true;
        protected AbstractInterruptibleChannel() { }
        public bool isOpen() => open;
        internal void ensureOpen() { if (!open) throw new ClosedChannelException(); }
        // Closing twice does nothing.
        public void close()
        {
            lock (this) { if (!open) return; open = false; }
            implCloseChannel();
        }
        protected abstract void implCloseChannel();
    }

    public abstract class AbstractSelectableChannel : SelectableChannel
    {
        readonly G.List<KeyImpl> keys = new G.List<KeyImpl>(); bool blocking = true;
        protected AbstractSelectableChannel() { }
        public override bool isBlocking() => blocking;
        public override SelectableChannel configureBlocking(bool block)
        {
            lock (keys)
            {
                ensureOpen();
                if (block && keys.Exists(k => k.valid)) throw new IllegalBlockingModeException();
                implConfigureBlocking(block); blocking = block; return this;
            }
        }
        protected abstract void implConfigureBlocking(bool block);
        // The channel's keys are cancelled and its socket closed.
        protected override void implCloseChannel()
        {
            lock (keys) foreach (var k in keys.ToArray()) k.cancel();
            netSocket.Close();
        }
        public override SelectionKey register(Selector sel, int ops, object att)
        {
            lock (keys)
            {
                ensureOpen();
                if ((ops & ~validOps()) != 0) throw new java.lang.IllegalArgumentException();
                if (blocking) throw new IllegalBlockingModeException();
                var k = keys.Find(x => x.sel == sel && x.valid);
                if (k == null) { k = sel.add(this, ops); keys.Add(k); } else k.interestOps(ops);
                k.attach(att); return k;
            }
        }
    }
}
