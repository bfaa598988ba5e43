// Stand-in for javax.net.ssl (Java class library), written for 002's calls: SSLContext with key and trust managers
// built from a KeyStore, and SSL client sockets that run TLS (System.Net.Security.SslStream) over a plain socket's
// streams, checking the server chain with the context's trust managers.
using System.IO;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using JX509 = java.security.cert.X509Certificate;

namespace javax.net.ssl
{
    public interface KeyManager { }
    public interface TrustManager { }

    public interface X509TrustManager : TrustManager
    {
        void checkServerTrusted(JX509[] chain, string authType);
    }

    [global::System.Serializable]
    public class SSLException : java.io.IOException
    {
        public SSLException(string message) : base(message) { }
        public SSLException(string message, global::System.Exception cause) : base(message, cause) { }
    }

    public class KeyManagerFactory : java.lang.Object
    {
        KeyManager[] managers;

        protected KeyManagerFactory() { }

        /// <summary>
        /// Any algorithm name is accepted, whereas Java throws NoSuchAlgorithmException for an
        /// unknown one; the other getInstance methods here do the same.
        /// </summary>
        public static KeyManagerFactory getInstance(string algorithm) => algorithm == null ? throw new java.lang.NullPointerException() : new KeyManagerFactory();

        public void init(java.security.KeyStore ks, char[] password)
        {
            var keys = new X509CertificateCollection();
            // password is ignored, so a wrong one does not fail as in Java; only entries holding a
            // private key become client keys.
            if (ks != null) foreach (var c in ks.checkLoaded()) if (c.HasPrivateKey) keys.Add(c);
            managers = new KeyManager[] { new StoreKeyManager(keys) };
        }

        public KeyManager[] getKeyManagers() => managers ?? throw new java.lang.IllegalStateException("KeyManagerFactory is not initialized");

        internal sealed class StoreKeyManager : java.lang.Object, KeyManager
        {
            internal readonly X509CertificateCollection keys;
            internal StoreKeyManager(X509CertificateCollection keys) { this.keys = keys; }
        }
    }

    public class TrustManagerFactory : java.lang.Object
    {
        TrustManager[] managers;

        protected TrustManagerFactory() { }

        public static string getDefaultAlgorithm() => "PKIX";
        public static TrustManagerFactory getInstance(string algorithm) => algorithm == null ? throw new java.lang.NullPointerException() : new TrustManagerFactory();

        public void init(java.security.KeyStore ks) => managers = new TrustManager[] { new StoreTrustManager(ks?.checkLoaded()) };

        public TrustManager[] getTrustManagers() => managers ?? throw new java.lang.IllegalStateException("TrustManagerFactory is not initialized");

        // Trusts a chain holding one of the store's certificates; without a store, the system's verdict.
        internal sealed class StoreTrustManager : java.lang.Object, X509TrustManager
        {
            readonly X509Certificate2Collection trusted;
            internal SslPolicyErrors systemVerdict;

            internal StoreTrustManager(X509Certificate2Collection trusted) { this.trusted = trusted; }

            void check(JX509[] chain)
            {
                if (chain == null || chain.Length == 0) throw new java.lang.IllegalArgumentException("empty certificate chain");
                if (trusted == null)
                {
                    if (systemVerdict != SslPolicyErrors.None) throw new SSLException("server certificate rejected: " + systemVerdict);
                    return;
                }
                foreach (var c in chain) foreach (var t in trusted) if (c.equals(JX509.of(t))) return;
                throw new SSLException("no certificate of the chain is in the trust store");
            }

            /// <summary>
            /// authType is ignored, whereas Java's trust manager throws IllegalArgumentException
            /// for a null or empty one.
            /// </summary>
            public void checkServerTrusted(JX509[] chain, string authType) => check(chain);
        }
    }

    public class SSLContext : java.lang.Object
    {
        internal X509CertificateCollection clientKeys = new X509CertificateCollection();
        internal TrustManager[] trust;
        bool initialized;

        protected SSLContext() { }

        public static SSLContext getInstance(string protocol) => protocol == null ? throw new java.lang.NullPointerException() : new SSLContext();

        public void init(KeyManager[] km, TrustManager[] tm, java.security.SecureRandom random)
        {
            clientKeys = new X509CertificateCollection();
            // random is ignored, and any KeyManager not made by KeyManagerFactory above is
            // skipped, whereas Java uses the first X509KeyManager it is given.
            if (km != null) foreach (var k in km) if (k is KeyManagerFactory.StoreKeyManager s) clientKeys.AddRange(s.keys);
            trust = tm;
            initialized = true;
        }

        public SSLSocketFactory getSocketFactory()
        {
            if (!initialized) throw new java.lang.IllegalStateException("SSLContext is not initialized");
            return new TlsSocketFactory(this);
        }

        internal bool validate(X509Certificate cert, X509Chain chain, SslPolicyErrors errors)
        {
            // The .NET verdict also flags a host name mismatch, which Java's default trust
            // managers do not check on a plain SSLSocket.
            if (trust == null || trust.Length == 0) return errors == SslPolicyErrors.None;
            var certs = new System.Collections.Generic.List<JX509>();
            if (chain != null) foreach (var e in chain.ChainElements) certs.Add(JX509.of(e.Certificate));
            if (certs.Count == 0 && cert != null) certs.Add(JX509.of(new X509Certificate2(cert)));
            foreach (var t in trust)
            {
                if (!(t is X509TrustManager x)) continue;
                if (x is TrustManagerFactory.StoreTrustManager s) s.systemVerdict = errors;
                // authType is always RSA here; Java passes the key exchange of the negotiated
                // cipher suite.
                try { x.checkServerTrusted(certs.ToArray(), "RSA"); return true; }
                catch (global::System.Exception) { return false; }
            }
            return errors == SslPolicyErrors.None;
        }
    }

    public abstract class SSLSocketFactory : SocketFactory
    {
        protected SSLSocketFactory() { }
    }

    public abstract class SSLSocket : java.net.Socket
    {
        protected SSLSocket() { }
        public abstract void startHandshake();
    }

    internal sealed class TlsSocketFactory : SSLSocketFactory
    {
        readonly SSLContext ctx;
        internal TlsSocketFactory(SSLContext ctx) { this.ctx = ctx; }

        public override java.net.Socket createSocket(string host, int port) => new TlsSocket(ctx, new java.net.Socket(host, port), host, true);
    }

    internal sealed class TlsSocket : SSLSocket
    {
        readonly SSLContext ctx;
        readonly java.net.Socket plain;
        readonly string host;
        readonly bool autoClose;
        SslStream tls;
        java.io.InputStream @in;
        java.io.OutputStream @out;

        internal TlsSocket(SSLContext ctx, java.net.Socket plain, string host, bool autoClose)
        {
            this.ctx = ctx; this.plain = plain; this.host = host; this.autoClose = autoClose;
        }

        public override void startHandshake()
        {
            lock (this)
            {
                if (tls != null) return;
                var duplex = new Duplex(java.io.IOUtil.toStream(plain.getInputStream()), java.io.IOUtil.toStream(plain.getOutputStream()));
                var s = new SslStream(duplex, false, (o, c, ch, e) => ctx.validate(c, ch, e), null);
                try { s.AuthenticateAsClient(host, ctx.clientKeys, SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12, false); }
                catch (global::System.Exception e) { throw new SSLException(e.Message, e); }
                tls = s;
                @in = java.io.IOUtil.fromStream(s);
                @out = java.io.IOUtil.fromStream(s, true);
            }
        }

        /// <summary>
        /// Fetching a stream runs the handshake, so its failures surface here, whereas Java starts
        /// it at the first read or write.
        /// </summary>
        public override java.io.InputStream getInputStream() { startHandshake(); return @in; }
        public override java.io.OutputStream getOutputStream() { startHandshake(); return @out; }
        public override java.net.InetAddress getInetAddress() => plain.getInetAddress();
        public override java.net.SocketAddress getRemoteSocketAddress() => plain.getRemoteSocketAddress();

        public override void close()
        {
            lock (this)
            {
                try { tls?.Dispose(); } catch (global::System.Exception) { }
                if (autoClose || tls == null) plain.close();
            }
        }

        sealed class Duplex : Stream
        {
            readonly Stream r, w;
            internal Duplex(Stream r, Stream w) { this.r = r; this.w = w; }
            public override bool CanRead => true;
            public override bool CanWrite => true;
            public override bool CanSeek => false;
            public override long Length => throw new global::System.NotSupportedException();
            public override long Position { get => throw new global::System.NotSupportedException(); set => throw new global::System.NotSupportedException(); }
            public override int Read(byte[] buffer, int offset, int count) => r.Read(buffer, offset, count);
            public override void Write(byte[] buffer, int offset, int count) => w.Write(buffer, offset, count);
            public override void Flush() => w.Flush();
            public override long Seek(long offset, SeekOrigin origin) => throw new global::System.NotSupportedException();
            public override void SetLength(long value) => throw new global::System.NotSupportedException();
        }
    }
}
