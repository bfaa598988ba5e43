/*
 * Listens on a TCP port on a listening thread. Each accepted client gets its own background reader
 * thread, and the text it sends is split into newline-delimited messages raised through
 * EventReceived. ConnectionAccepted fires after each client's reader thread has started. Start
 * only launches the listening thread; Stop closes the listener, which makes the blocked accept
 * throw and ends the listening loop.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using SLog;

namespace Zalmetro.ConnectionServer
{
    public class TcpReceiver : TcpCommunicator
    {
        private static SLog.Logger Log = LogManager.GetCurrentClassLogger();
        private const String LogName = "AmeliReceiver";

        /// <summary>
        /// Static, so all TcpReceiver instances share the listener created by the most recent
        /// Start.
        /// </summary>
        private static TcpListener _tcpListener;
        private Thread _listenThread;
        private Thread _readerThread;
        private string _host;
        private int _port;

        public event Action<TcpReceiver> ConnectionAccepted;

        public TcpReceiver(String host, int port)
        {
            _host = host;
            _port = port;
        }

        public void Start()
        {
            Connected = false;
            try
            {
                Log.Info("Starting at {0}:{1}", _host, _port);
                // The listener binds to every local address on the port; _host is used only in log
                // text.
                _tcpListener = new TcpListener(IPAddress.Any, _port);
                _listenThread = new Thread(ListenForClients);
                _listenThread.Start();
                Log.Info("Accepting connections at {0}:{1}", _host, _port);
            }
            catch (Exception ex)
            {
                Log.Fatal("Initialization error: " + ex.Message);
                Connected = false;
            }
        }

        public void Stop()
        {
            if (_tcpListener != null) {
                _tcpListener.Stop();
            }
            Connected = false;
        }

        private void ListenForClients()
        {
            try
            {
                // The listener starts on this thread, so a bind failure is logged by the catch
                // below and not by the catch in Start.
                _tcpListener.Start();
                while (true)
                {
                    //blocks until a client has connected to the server
                    TcpClient client = _tcpListener.AcceptTcpClient();

                    Log.Info("Connection accepted at {0}:{1}", _host, _port);
                    // Connected is set for each client. Each accepted client replaces
                    // _readerThread, while earlier reader threads keep running until their stream
                    // ends or Connected turns false.
                    Connected = true;
                    //create a thread to handle communication 
                    //with connected client
                    NetworkStream clientStream = client.GetStream();

                    _readerThread = new Thread(() => ReadFromStream(clientStream));
                    // A connected runtime does not keep the process alive after quit.
                    _readerThread.IsBackground = true;
                    _readerThread.Start();

                    if (ConnectionAccepted != null)
                    {
                        ConnectionAccepted(this);
                    }
                }
            } catch ( Exception ex)
            {
                // Any exception, including the one raised when Stop closes the listener, ends the
                // loop, and no further clients are accepted.
                Log.WarnException(ex, "No connection received before shutdown ...");
            }
        }

        /// <summary>
        /// Messages from clients are split at newline characters.
        /// </summary>
        protected override void OnReceivedBlock(string message) {
            ParseResponse(message, '\n');
        }
    }
}
