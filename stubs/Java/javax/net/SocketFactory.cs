// Stand-in for javax.net.SocketFactory (Java class library): makes connected client sockets.
namespace javax.net
{
    public abstract class SocketFactory : java.lang.Object
    {
        protected SocketFactory() { }

        public static SocketFactory getDefault() => new PlainFactory();

        public abstract java.net.Socket createSocket(string host, int port);

        sealed class PlainFactory : SocketFactory
        {
            public override java.net.Socket createSocket(string host, int port) => new java.net.Socket(host, port);
        }
    }
}
