/*
 * open connects to host:port and wraps the socket's output stream as the writer. close closes the
 * socket and drops both references, so open can connect afresh afterwards.
 */
using java.lang;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.writers
{
    using java.io;
    using java.net;
    using es.quatavan.welvinia.melbevan.ameli.monitors;

    /// <summary>
    /// Sends the formatted events to a server over TCP (e.g. "-xml -port 2435 -host localhost":
    /// one XML event per line).
    /// </summary>
    public class SocketWriterListener : WriterListener
    {
        protected internal string host;
        protected internal int port;
        protected internal Socket socket;

        public SocketWriterListener(MonitorEventFormatter formatter, string host, int port)
            : base(formatter)
        {
            this.host = host;
            this.port = port;
            // Null means not connected; close checks this field, not writer.
            socket = null;
        }

        public override bool open()
        {
            try
            {
                // The constructor connects at once; an unknown host raises UnknownHostException,
                // an IOException, so it lands in the catch below.
                socket = new Socket(host, port);
                writer = new OutputStreamWriter(socket.getOutputStream());
                return true;
            }
            catch (IOException e)
            {
                // The failure is only logged as a warning and reported through the false return.
                logger.warn("Can't connect to " + host + ":" + port + ".", e);
                socket = null;
                writer = null;
                return false;
            }
        }

        public override bool close()
        {
            if (socket == null)
            {
                return true;
            }
            try
            {
                // Closing the socket also closes its output stream, so the writer is not closed
                // separately.
                socket.close();
                return true;
            }
            catch (IOException e)
            {
                logger.warn("Can't close the connection to " + host + ":" + port + ".", e);
                return false;
            }
            finally
            {
                // Both references are cleared even when closing fails, leaving the listener ready
                // for a new open.
                socket = null;
                writer = null;
            }
        }
    }
}
