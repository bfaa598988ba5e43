// Stand-in for javax.net.SocketFactory (Java class library): makes connected client sockets.
namespace javax.net
{
    public abstract class SocketFactory : java.lang.Object
    {
        protected SocketFactory() { }

        public abstract java.net.Socket createSocket(string host, int port);
    }
}
