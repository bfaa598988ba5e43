using System;
using monitors = es.quatavan.welvinia.melbevan.ameli.monitors;
using monitorsSm = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool;
using System.Threading;
using SLog;
using Zalmetro.ConnectionServer.AmeliEvents;
using System.Xml;
using System.Collections.Generic;

namespace Zalmetro.ConnectionServer
{
    /// <summary>
    /// Receives monitor events in-process and replays them one at a time on a single background
    /// thread, in arrival order.
    /// </summary>
    public class AmeliMonitorInternal : monitors.MonitorEventListener
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        #region Private Members

        Queue<monitors.MonitorEvent> _messageQueue;
        AutoResetEvent _waitEvent;
        bool _runMessageQueue;
        /// <summary>
        /// The thread field is static, so creating a second monitor overwrites the reference to the
        /// first thread.
        /// </summary>
        static System.Threading.Thread _messageThread;
        #endregion

        public AmeliMonitorInternal()
        {
            // Prepare message queue and a wait event (making it wait is faster than
            // creating and destroying threads)
            _messageQueue = new Queue<monitors.MonitorEvent>();
            _waitEvent = new AutoResetEvent(false);

            // Create the thread which will process the message queue
            _messageThread = new System.Threading.Thread(MessageThread);
            // Background thread, so it does not keep the process alive after shutdown.
            _messageThread.IsBackground = true;
            _messageThread.Name = "MessageThread";
            _runMessageQueue = true;
            _messageThread.Start();

            // 'Link' Ameli monitor with this one
            monitorsSm.NetBridgeMonitor.setNetEventListener(this);
        }

        public void Start()
        {
        }

        public void Stop()
        {
            // Clearing the flag alone would leave the thread blocked in WaitOne; the Set wakes it
            // so the loop condition is checked again.
            _runMessageQueue = false;
            _waitEvent.Set();
        }

        #region MonitorEventListener Members

        // From here, Ameli events arrive
        public void received(monitors.MonitorEvent me)
        {
            // Add ameli event to our message queue
            lock (_messageQueue) _messageQueue.Enqueue(me);
            // Signal the event λ
            _waitEvent.Set();
        }

        #endregion

        #region Processing

        // Thread that processes messages in the message queue
        void MessageThread()
        {
            // Loop until the service stops => thread dies
            while (_runMessageQueue)
            {
                // Process all elements in queue (they can be added while looping)
                while (_messageQueue.Count > 0)
                {
                    // Queue is shared with the receiving thread, under a lock.
                    monitors.MonitorEvent message;
                    lock (_messageQueue) message = _messageQueue.Dequeue();
                    ProcessMessage(message);
                }

                // Wait here until there is something to process
                _waitEvent.WaitOne();
            }
        }

        /// <summary>
        /// Order matters: the event updates state first, then scripts react to the updated state,
        /// then the sender agent and finally all listeners are told.
        /// </summary>
        private void ProcessMessage(monitors.MonitorEvent message)
        {
            var ameliEvent = AmeliEventFactory.Create(message);

            ameliEvent.Play();

            var retVal = ActionResult.OK;
            if (CausalConnectionServer.AmeliScriptDirector != null)
            {
                // Without a script director the result passed to the agent stays OK.
                retVal = CausalConnectionServer.AmeliScriptDirector.Dispatch(ameliEvent);
            }

            if (!string.IsNullOrEmpty(ameliEvent.Sender) && 
                CausalConnectionServer.Agents.ContainsKey(ameliEvent.Sender)) 
            {
                CausalConnectionServer.Agents[ameliEvent.Sender].AmeliEventObserved(ameliEvent, retVal);
            }

            CausalConnectionServer.AnounceEvent(ameliEvent);
        }
        #endregion
    }

    /// <summary>
    /// Same processing as the internal monitor, but events arrive as XML strings over a TCP
    /// connection on localhost port 2435.
    /// </summary>
    public class AmeliMonitorExternal
    {
        private TcpReceiver _receiver = null;

        public TcpReceiver TcpReceiver { get { return _receiver; } }
        private const string LogName = "AmeliMonitor";
      
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        #region Control message atributes
        private bool _init;
        #endregion

        #region Private Members
        
        Queue<string> _messageQueue;
        AutoResetEvent _waitEvent;
        bool _runMessageQueue;
        static Thread _messageThread;

        #endregion
        
        #region Constructor

        public AmeliMonitorExternal()
        {
            // Ameli TCP communication
            _receiver = new TcpReceiver("localhost", 2435);
            _messageQueue = new Queue<string>();
            _waitEvent = new AutoResetEvent(false);

            _receiver.Start();
            // The receiver is started before the handler is attached, so a message arriving in
            // between is not queued.
            _receiver.EventReceived += EventReceived;

            _messageThread = new Thread(MessageThread);
            _messageThread.Name = "MessageThread";
            _runMessageQueue = true;
            _messageThread.Start();
        }

        public void Start()
        {
        }

        public void Stop()
        {
            if (_receiver != null)
            {
                _receiver.Stop();
            }
            _runMessageQueue = false;
            _waitEvent.Set();
        }

        #endregion

        #region Processing

        // Thread that processes messages in the message queue
        void MessageThread()
        {
            // Loop until the service stops => thread dies
            while (_runMessageQueue)
            {
                // Process all elements in queue (they can be added while looping)
                while (_messageQueue.Count > 0)
                {
                    string message;
                    lock (_messageQueue) message = _messageQueue.Dequeue();
                    ProcessMessage(message);
                }

                // Wait here until there is something to process
                _waitEvent.WaitOne();
            }
        }

        private void ProcessMessage(string message)  // message as XmlDocument
        {
            // The first message after construction or Init is dropped unprocessed; Init re-arms
            // this so the next message is skipped again.
            if (!_init)
            {
                _init = true;
                return;
            }
            
            Log.Debug(message);
            
            var doc = new XmlDocument();
            try
            {
                doc.LoadXml(message);
                // An empty document yields no event and is skipped silently.
                if (doc.DocumentElement == null)
                    return;
            }
            catch (Exception ex)
            {
                Log.Fatal("While loading xml: Fatal Monitor Error '{0}' when receiving message '{1}'", ex.Message, message);
                return;
            }

            // The factory falls back to a plain AmeliEvent for unknown root names, so no message
            // that parsed is dropped here.
            var ameliEvent = AmeliEventFactory.Create(doc);
         
            ameliEvent.Play();

            var retVal = ActionResult.OK;
            if (CausalConnectionServer.AmeliScriptDirector != null)
            {
                retVal = CausalConnectionServer.AmeliScriptDirector.Dispatch(ameliEvent);
            }

            if (!string.IsNullOrEmpty(ameliEvent.Sender) &&
                CausalConnectionServer.Agents.ContainsKey(ameliEvent.Sender))
                CausalConnectionServer.Agents[ameliEvent.Sender].AmeliEventObserved(ameliEvent, retVal);

            CausalConnectionServer.AnounceEvent(ameliEvent);
        }
        #endregion

        #region XML Communications

        void EventReceived(TcpCommunicator sender, string message)
        {
            // Add MiddlwareEvent to our dispatch queue
            lock (_messageQueue) _messageQueue.Enqueue(message);
            // Signal the event λ
            _waitEvent.Set();
        }

        #endregion
        
        /// <summary>
        /// Makes the next received message be discarded by ProcessMessage.
        /// </summary>
        public void Init()
        {
            _init = false;
        }
    }
}
