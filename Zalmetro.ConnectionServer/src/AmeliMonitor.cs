/*
 * Receives text messages from a local TCP receiver, turns each into an AmeliEvent and forwards it.
 * The receiver callback only queues the message and signals an AutoResetEvent. A dedicated thread
 * drains the queue. For each message it parses the XML, picks an event class by the root element
 * name, plays the event, hands it to the script director if one is set, and passes it with the
 * director's result to the matching agent. Stop ends that loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using SLog;
using Zalmetro.ConnectionServer.AmeliEvents;
using Zalmetro.Ei;
using System.Xml;
using System.Xml.Serialization;


namespace Zalmetro.ConnectionServer
{
    // CONNECTS to Ameli, disconnects are not handled
    public class AmeliMonitor
    {
        private const string LogName = "AmeliMonitor";
        private readonly TcpReceiver _receiver;
        /// <summary>
        /// False until the first message after construction or Init has been dropped;
        /// ProcessMessage sets it on that message.
        /// </summary>
        private bool _init;
        private Queue<String> _messageQueue;
        /// <summary>
        /// Signalled by EventReceived and Stop to wake the worker. Being auto-reset, a signal
        /// raised while the worker is draining stays set, so the next WaitOne returns at once and
        /// no queued message is left waiting.
        /// </summary>
        private AutoResetEvent _waitEvent;
        
        private bool _runMessageQueue;
        private static Thread _messageThread;
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();


        // INITIALIZE
        public AmeliMonitor()
        {
            _receiver = new TcpReceiver("localhost", 2435);
            _messageQueue = new Queue<String>();
            _waitEvent = new AutoResetEvent(false);
            
            _receiver.Start();
            _receiver.EventReceived += EventReceived;
            
            _messageThread = new Thread(MessageThread);
            _messageThread.Name = "MessageThread";
            _runMessageQueue = true;
            _messageThread.Start();
        }
        

        public TcpReceiver TcpReceiver
        {

            get { return _receiver; }
        }

        public void Start()
        {
            
        }

        public void Stop()
        {
            if (_receiver != null)
                _receiver.Stop();

            // Clearing the flag alone would leave the worker blocked in WaitOne; the Set below
            // wakes it so the loop condition is rechecked and the thread ends.
            _runMessageQueue = false;
            _waitEvent.Set();
        }

        private void MessageThread()
        {
                while (_runMessageQueue)
                {
                    while (true)
                    {
                        string message;
                        // Only the dequeue is under the lock, so the receiver can keep enqueuing
                        // while a message is being processed.
                        lock (_messageQueue)
                        {
                            if (_messageQueue.Count == 0)
                                break;
                            message = _messageQueue.Dequeue();
                        }
                        ProcessMessage(message);
                    }
                    _waitEvent.WaitOne();
                }
        }

        private void ProcessMessage(String message)
        {
         // The first message after construction or Init is discarded unparsed.
         if (!_init)
            {
                _init = true;
                return;
            }

            Log.Debug("Received: " + message);

            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(message);
            }
            catch (Exception e)
            {
                // Parse errors are only logged; the root check below then stops any message that
                // left the document without a root element.
                Log.Fatal("While loading xml: Fatal Monitor Error '{0}' when receiving message '{1}'", e.Message,message);
            }

            if (doc.DocumentElement == null)
                return;

            AmeliEvent ameliEvent = null;
            // The root element name picks the event class, e.g. an EnteredAgentEInstitutionEvent
            // root becomes an EnteredInstitutionEvent; unrecognised names fall back to a plain
            // AmeliEvent.
            switch (doc.DocumentElement.Name)
            {
                case "StartedEInstitutionEvent":
                   
                    ameliEvent = new StartedEInstitutionEvent(doc);
                    break;
                case "EnteredAgentEInstitutionEvent":
                    ameliEvent = new EnteredInstitutionEvent(doc);
                    break;
                case "ChangedAgentPropertyValueEvent":
                    ameliEvent = new ChangedAgentPropertyValueEvent(doc);
                    break;
                case "ChangedScenePropertyValueEvent":
                    ameliEvent = new ChangedScenePropertyValueEvent(doc);
                    break;
                case "ChangedConversationPropertyValueEvent":
                    ameliEvent = new ChangedConversationPropertyValueEvent(doc);
                    break;
                case "StartedSceneEvent":
                    ameliEvent = new StartedSceneEvent(doc);
                    break;
                case "EnteredSceneEvent":
                    ameliEvent = new EnteredSceneEvent(doc);
                    break;
                case "ExitedSceneEvent":
                    ameliEvent = new ExitedSceneEvent(doc);
                    break;
                case "EnteredTransitionEvent":
                    ameliEvent = new EnteredTransitionEvent(doc);
                    break;
                case "ExitedTransitionEvent":
                    ameliEvent = new ExitedTransitionEvent(doc);
                    break;
                case "SynchronizedMovementEvent":
                    ameliEvent = new SynchronizedMovementEvent(doc);
                    break;
                case "FinishedSceneEvent":
                    ameliEvent = new FinishedSceneEvent(doc);
                    break;
                case "SaidMessageEvent":
                    ameliEvent = new SaidMessageEvent(doc);
                    break;
                case "StayedAndGoneEvent":
                    ameliEvent = new StayedAndGoneEvent(doc);
                    break;
                default:
                    ameliEvent = new AmeliEvent(doc);
                    break;
            }

            // Play runs before dispatch so state it sets, such as an agent created by
            // EnteredInstitutionEvent, exists when the director and the agent see the event.
            ameliEvent.Play();
            
            
            // Stays OK when no script director is set. The result then goes to the agent named by
            // the event, which is notified only if that name is non-empty and present in the
            // server's agent table.
            ActionResult actionResult = ActionResult.OK;
            // Pass to Ameli Script Player
            if (CausalConnectionServer.AmeliScriptDirector != null)
            {
                actionResult = CausalConnectionServer.AmeliScriptDirector.Dispatch(ameliEvent);
            }

            // pass event to the existing agents
            if (!String.IsNullOrEmpty(ameliEvent.Agent) && CausalConnectionServer.Agents.ContainsKey(ameliEvent.Agent))
                CausalConnectionServer.Agents[ameliEvent.Agent].AmeliEventObserved(ameliEvent, actionResult);

        }
        private void EventReceived(TcpCommunicator sender, string message)
        {
            lock (_messageQueue)
            {
                _messageQueue.Enqueue(message);
            }
            _waitEvent.Set();
        }


        public void Init()
        {
            // Re-arms the skip so the next received message is dropped too.
            _init = false;
        }
    }
}
