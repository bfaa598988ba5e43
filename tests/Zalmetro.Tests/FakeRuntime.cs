/*
 * Plays the runtime's agent socket on loopback for the tests. The constructor starts a listener on
 * a port the OS chooses, which Port reads back, and a background thread accepts each client and
 * serves it on a thread of its own. Serve splits the incoming text at char 23, records each whole
 * request in Requests and writes back the reply for its root element. Requests is written by serve
 * threads and read by tests, so both sides lock it. WaitFor is a shared polling helper.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

// The project and the connection server keep their state in statics: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Zalmetro.Tests
{
    /// <summary>
    /// The runtime's agent socket on a free loopback port: keeps every rendered request (cut at
    /// char 23) and answers it with the reply given for its root element, else a refusal.
    /// </summary>
    internal sealed class FakeRuntime : IDisposable
    {
        /// <summary>
        /// Port 0 makes the OS pick a free port once Start is called.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Dictionary<string, string> _replies;
        public readonly List<string> Requests = new List<string>();

        public FakeRuntime(Dictionary<string, string> replies)
        {
            _replies = replies;
            _listener.Start();
            // A background thread does not keep the test process alive while blocked in
            // AcceptTcpClient.
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    // After Dispose stops the listener this throws, and the catches below end the
                    // loop.
                    var client = _listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Serve(TcpClient client)
        {
            var stream = client.GetStream();
            var text = new StringBuilder();
            var buffer = new byte[4096];
            int n;
            try
            {
                while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    text.Append(Encoding.ASCII.GetString(buffer, 0, n));
                    int end;
                    // One read can hold several requests or only part of one; each whole request
                    // is taken off the front, and a partial tail waits for the next read.
                    while ((end = text.ToString().IndexOf((char)23)) >= 0)
                    {
                        var request = text.ToString(0, end);
                        text.Remove(0, end + 1);
                        lock (Requests) Requests.Add(request);
                        // The root name runs from after '<' to the first '>', space or '/';
                        // "<SayMessageEvent>..." gives "SayMessageEvent".
                        var root = request.Substring(1, request.IndexOfAny(new[] { '>', ' ', '/' }) - 1);
                        string reply;
                        if (!_replies.TryGetValue(root, out reply))
                            reply = "<RequestRefused/>";
                        // A reply that itself holds char 23 reaches the client as two messages,
                        // which RefusedHelloTests relies on.
                        var bytes = Encoding.ASCII.GetBytes(reply + (char)23);
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            catch (Exception) { }
        }

        public static bool WaitFor(Func<bool> condition)
        {
            // At most 200 tries 50 ms apart; the last check's result is returned either way.
            for (int i = 0; i < 200 && !condition(); i++)
                Thread.Sleep(50);
            return condition();
        }

        public void Dispose()
        {
            // Only the listener stops; connections already accepted keep their serve threads.
            _listener.Stop();
        }
    }
}
