/*
 * Shared base for the TCP endpoints. ReadFromStream reads ASCII text from a network stream in
 * chunks of up to 4096 bytes and hands each chunk to the subclass's OnReceivedBlock, which calls
 * ParseResponse to split the text into messages at a delimiter character. Text after the last
 * delimiter is kept in restLine and joined with the next chunk, so a message split across reads is
 * rebuilt. Each complete message goes to OnReceivedMessage, which raises EventReceived.
 */
using System;
using System.Net.Sockets;
using System.Text;
using SLog;

namespace Zalmetro.ConnectionServer {
    public abstract class TcpCommunicator {
        private static SLog.Logger Log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Characters stripped from the start of messages: space, character 23, newline and
        /// carriage return.
        /// </summary>
        private static readonly char[] TrimChars = {' ', (char)23, '\n', '\r'};


        public event Action<TcpCommunicator, string> EventReceived;

        public bool Connected { get; set; }
        public string Name {
            get;
            set;
        }

        /// <summary>
        /// Holds the unfinished tail after the last delimiter between chunks. It is reset to empty
        /// each time ReadFromStream starts.
        /// </summary>
        private string restLine;

        #region network

        protected void ReadFromStream(NetworkStream clientStream)
        {
            var buffer = new byte[4096];
            restLine = String.Empty;
            int bytesRead;
            ASCIIEncoding encoder = new ASCIIEncoding();
            // The loop ends when Connected turns false, when a read throws, or when Read returns
            // 0, which means the peer closed the connection.
            while (Connected)
            {
                try
                {
                    bytesRead = clientStream.Read(buffer, 0, 4096);
                }

                catch (Exception)
                {
                    Log.Warn("Error in reading from stream.");
                    break;
                }


                if (bytesRead == 0)
                    break;

                var response = encoder.GetString(buffer, 0, bytesRead);
                OnReceivedBlock(response);
            }
        }

        protected abstract void OnReceivedBlock(string message);

        protected void ParseResponse(string response, char endOfBlock)
        {
            response = response.TrimStart(TrimChars);
            // Concatenate previous lines
            restLine = restLine.Trim(endOfBlock);
            // Example with '\n': the chunk "a\nb" fires "a" and leaves restLine as "\nb". The next
            // chunk "c\n" has the leading delimiter trimmed, is joined as "bc\n", fires "bc" and
            // leaves restLine as "\n".
            response = (restLine + response).TrimStart(TrimChars);
            int pos = response.IndexOf(endOfBlock);
            if (pos == -1)
                restLine = response;
            while (pos != -1)
            {
                response = response.TrimStart(TrimChars);

                // When text follows the delimiter, the message is cut just before it and the tail,
                // still starting with the delimiter, becomes restLine. The later trims remove that
                // delimiter.
                if (pos != response.Length)
                {
                    restLine = response.Substring(pos);
                    response = response.Substring(0, pos);
                }
                else
                {
                    restLine = String.Empty;
                }

                OnReceivedMessage(response);

                response = restLine.TrimStart(TrimChars);
                pos = response.IndexOf(endOfBlock);
            }
        }
        #endregion

        protected virtual void OnReceivedMessage(string message)
        {
            if (EventReceived != null) {
                EventReceived(this, message);
            }
        }
    }
}
