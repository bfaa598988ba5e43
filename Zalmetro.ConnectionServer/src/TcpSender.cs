/*
 * Client-side TCP link that connects to a host and port, writes ASCII messages ending in a
 * block-end character, and collects the replies read by a background thread. Send(string) can
 * block for up to ReadTimeout. Meanwhile the reader thread fills _returnData in OnReceivedMessage
 * and sets _timerHandle to release the waiting sender. Send(MessageBase) transforms a message to
 * text and records how many replies it expects and which count as answers. It then parses the
 * returned strings as XML and checks that each is positive. _sync, _currentMessage, _returnData
 * and _reponseCount are shared between the sending thread and the reader thread.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using SLog;

namespace Zalmetro.ConnectionServer {
    public class TcpSender : TcpCommunicator
    {
        private const char BlockEnd = (char) 23;
        private TcpClient _tcpClient;
        private NetworkStream _stream;
        private BinaryWriter _writer;
        /// <summary>
        /// Time in milliseconds the sender waits for replies. After it passes, Send returns
        /// whatever _returnData holds.
        /// </summary>
        private const int ReadTimeout = 10000;
        private SLog.Logger Log;
        private const string LogName = "AmeliMonitor";
        public delegate void ReplyReceivedHandler(TcpSender sender, long id, XmlDocument message);
        private readonly String _host;
        private readonly int _port;
        /// <summary>
        /// When true and no message is tracked, any incoming message is taken as the reply to the
        /// last send.
        /// </summary>
        private bool _sync;
        private readonly EventWaitHandle _timerHandle;
        private Thread _readerThread;
        private const char EndOfBlock = (char) 23;

        public delegate void EventSentHandler(TcpSender sender, string message);

        public event EventSentHandler EventSent;

        /// <summary>
        /// Reply slots filled by the reader thread, sized from the message's CheckResponses when a
        /// MessageBase is sent.
        /// </summary>
        private string[] _returnData;
        private int _returnDataIndex;
        private Zalmetro.ConnectionServer.AmeliMessages.MessageBase _currentMessage;
        /// <summary>
        /// Number of messages still expected for the current send. It is decremented for every
        /// received message, whether or not the message matches.
        /// </summary>
        private int _reponseCount;

        private byte[] _dataR = new byte[4096];

        public TcpSender(string agentName, String host, int port)
        {
            Log = LogManager.GetCurrentClassLogger(agentName);
            _host = host;
            _port = port;
            _timerHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
        }

        public bool Start()
        {
            try {
                Log.Info("Starting at {0}:{1}", _host, _port);
                _tcpClient = new TcpClient(_host, _port);
                _stream = _tcpClient.GetStream();
                _writer = new BinaryWriter(_stream);
                Connected = true;
                _readerThread = new System.Threading.Thread(() => ReadFromStream(_stream));
                _readerThread.IsBackground = true;
                _readerThread.Start();
                Log.Info("Accepting connections at {0}:{1}", _host, _port);
            } catch (Exception ex) {
                Log.Fatal("Initialization error: " + ex.Message);
                Connected = false;
                return false;
            }

            Connected = true;
            return true;
        }

        public void Stop()
        {
            if (_tcpClient != null && Connected) {
                _tcpClient.Close();
            }
            Connected = false;
        }


        /// <summary>
        /// The connection is opened on demand. If there is no client, the client has dropped, or
        /// Connected is false, Start is tried first, and null is returned if it fails.
        /// </summary>
        public String[] Send(String message, char eotChar = BlockEnd)
        {
            if ( _tcpClient == null || !_tcpClient.Connected || !Connected){
                if (!Start()) {    
                    return null;
                }
            }
            try
            {
                var bytes = Encoding.ASCII.GetBytes(message + eotChar);
                // The handle is reset before the write, so a reply that arrives at once still
                // releases the wait.
                _timerHandle.Reset();
                _writer.Write(bytes);
                _writer.Flush();
                OnSent(message);
                // Only a synchronous send or a tracked MessageBase waits. An asynchronous send
                // returns _returnData at once, and that may still hold an earlier reply.
                if(_sync || _currentMessage != null)
                { 
                    // The wait's result is not checked, so after a timeout _returnData is returned
                    // as it is, possibly with null slots.
                    _timerHandle.WaitOne(ReadTimeout);
                }
                return _returnData;
            }
            catch (ArgumentNullException e)
            {
                Log.Error($"ArgumentNullException: {e}" );
            }
            catch (SocketException e)
            {
                Log.Error($"SocketException: {e}");
            }
            catch (Exception e)
            {
                Log.Error($"Exception: {e}");
            }

            return null;
        }

        public bool Send(Zalmetro.ConnectionServer.AmeliMessages.MessageBase message)
        {
            try
            {
                var transformer = TransformationManager.GetTransform(message);
                message.InitStandardArguments();

                // ToFileTime gives the current time as a Windows file time, a count of
                // 100-nanosecond ticks.
                var ticks = DateTime.Now.ToFileTime();

                message.SetTimeStamp(ticks);

                var sb = new StringBuilder();
                var target = new StringWriter(sb);

                if (message.Document == null)
                    return false;

                transformer.Transform(message.Document, message.Arguments, target);

                var content = sb.ToString();

                // The expected state is set before the write so that replies arriving during Send
                // are counted. Example with TotalResponses 2 and CheckResponses 1: a first,
                // non-matching message drops the count to 1. A second message containing the
                // positive or negative response fills the one slot, the count reaches 0, and the
                // waiter is released.
                _reponseCount = message.TotalResponses;
                _returnData = new string[message.CheckResponses];
                _returnDataIndex = 0;
                _currentMessage = message;
                bool correct = true;

                var responses = Send(content, BlockEnd);
                // Whether the replies came, timed out or the write failed, later sends are not
                // tracked against this message.
                _currentMessage = null;

                if (responses == null)
                    return false;

                var responseDocuments = new XmlDocument[responses.Length];
                // Any null slot, meaning a reply that did not arrive before the timeout, fails the
                // whole send.
                for (int i = 0; i < responses.Length; i++)
                {
                    if (responses[i] == null) {
                        Log.Warn("Obtained empty response for: " + content);
                        return false;
                    } 

                    var responseDocument = new XmlDocument();
                    // With no resolver, external entities and DTD references in a reply are not
                    // fetched.
                    responseDocument.XmlResolver = null;

                    // Block-end characters at either end are removed before parsing. Malformed XML
                    // throws and is caught below, and the send returns false.
                    responseDocument.LoadXml(responses[i].Trim(BlockEnd));

                    responseDocuments[i] = responseDocument;

                    // Checking stops at the first non-positive reply, so Response then holds only
                    // the documents parsed up to that point, with later entries null.
                    correct = correct && message.IsPosititveResponse(responseDocument);

                    if (!correct) {
                        Log.Warn($"Failed executing message '{message.Name}' received '{responseDocument.SelectSingleNode("/*").Name}'");
                        break;
                    }
                }

                message.Response = responseDocuments;

                return correct;
            }
            catch (Exception e)
            {
                _currentMessage = null;
                Log.ErrorException(e, $"Error sending message '{message}': '{e.Message}'");
            }
            return false;
        }

        /// <summary>
        /// SendAsync and SendSync only set _sync before calling Send. The flag stays set for later
        /// sends and for how the reader treats incoming messages.
        /// </summary>
        public void SendAsync(String message, char eotChar = BlockEnd)
        {
            _sync = false;
            Send(message, eotChar);
        }

        public String[] SendSync(String message, char eotChar = BlockEnd)
        {
            _sync = true;
            return Send(message, eotChar);
        }


        protected void OnSent(string message) {
            if (EventSent != null) {
                EventSent(this, message);
            }
        }

        /// <summary>
        /// Runs on the reader thread for every complete message. With a tracked message, a message
        /// is stored only when its positive or negative response text is found after the first
        /// character. The waiter is released once the count reaches zero and the last slot is
        /// filled. In plain sync mode, any message becomes the single reply.
        /// </summary>
        protected override void OnReceivedMessage(string message) {
            _reponseCount--;
            if (_sync || _currentMessage != null) {
                if (_currentMessage != null) {
                    if (message.IndexOf(_currentMessage.PositiveResponse) > 0 || message.IndexOf(_currentMessage.NegativeResponse) > 0) {
                        _returnData[_returnDataIndex++] = message;
                    }

                    if (_reponseCount <= 0 && _returnData[_returnData.Length - 1] != null)
                    {
                        _currentMessage = null;
                        _timerHandle.Set();
                    }
                }
                else {
                    _returnData = new[] { message };
                    _timerHandle.Set();
                }
            }
            // EventReceived is raised for every message, whether or not it was taken as a reply.
            base.OnReceivedMessage(message);
        }

        protected override void OnReceivedBlock(string message)
        {
            // Incoming text is split at the same block-end character that Send appends.
            ParseResponse(message, BlockEnd);
        }
    }
}
