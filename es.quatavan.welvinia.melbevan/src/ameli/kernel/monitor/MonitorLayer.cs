/*
 * Sits between an institution and one monitor: most callbacks become informer objects appended to
 * a shared linked list, and a daemon LayerThread removes them one at a time and hands each to
 * deliver(), which calls inform() and logs any exception. The list is also the lock and the
 * wait/notify object for the running flag, so start(), stop() and queue() all synchronize on it.
 * Nothing queued reaches the monitor until start() is called. stop() lets the thread drain what is
 * queued and then end. started() and finished() skip the queue and run on the caller's thread.
 */
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.norms;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.monitor
{
    /// <summary>
    /// Marker type of the second constructor of MonitorLayer.EventInformer (always passed as
    /// null).
    /// </summary>
    internal sealed class EventInformerMarker
    {
    }

    /// <summary>
    /// Stands between the institution and one of its monitors: each callback is queued as an
    /// informer and a thread of the layer delivers the queue, in order, to the monitor held in
    /// eInstitutionMonitor. The institution is so never held up by a slow monitor.
    /// </summary>
    public class MonitorLayer : java.lang.Object, EInstitutionMonitor
    {
        /// <summary>
        /// An event waiting in the queue of a layer: inform() passes it to the layer's monitor.
        /// </summary>
        public abstract class EventInformer : java.lang.Object
        {
            protected internal EventInformer(MonitorLayer layer)
            {
            }

            /// <summary>
            /// Chains to the protected constructor; the marker argument only makes this signature
            /// distinct and is never read.
            /// </summary>
            internal EventInformer(MonitorLayer layer, EventInformerMarker marker) : this(layer)
            {
            }

            /// <summary>
            /// Called from deliver(), which the layer thread runs outside the queue lock, so an
            /// implementation may block or throw without stalling queue().
            /// </summary>
            protected internal abstract void inform();

            /// <summary>
            /// The callback and its arguments, for the log.
            /// </summary>
            protected internal virtual string getDebugMessage()
            {
                // deliver() calls this both for the debug log and inside its catch block, so an
                // exception thrown here from the catch would leave deliver() and end the layer
                // thread.
                return toString();
            }
        }

        /// <summary>
        /// Delivers the queue of its layer until the layer stops.
        /// </summary>
        internal sealed class LayerThread : java.lang.Thread
        {
            internal MonitorLayer layer;

            /// <summary>
            /// The thread name embeds the monitor's string form: a monitor whose toString() gives
            /// "Log" yields a thread named MonitorLayer(Log).
            /// </summary>
            internal LayerThread(MonitorLayer layer) : base("MonitorLayer(" + layer.eInstitutionMonitor + ")")
            {
                this.layer = layer;
            }

            public override void run()
            {
                // The only exit is the return below, reached only when the layer is stopped and
                // the list is empty, so events still queued at stop() are delivered first.
                while (true)
                {
                    EventInformer informer;
                    lock (layer.informers)
                    {
                        // A loop rather than a single wait, so a spurious wakeup or a notifyAll
                        // from stop() or queue() re-checks both conditions before going on.
                        while (layer.running && layer.informers.isEmpty())
                        {
                            java.lang.Object.instancehelper_wait(layer.informers);
                        }
                        // Past the wait, either an event is waiting or running is false; only the
                        // second case with an empty list ends the thread.
                        if (layer.informers.isEmpty())
                        {
                            return;
                        }
                        // removeFirst() here and add() in queue() make the list first-in,
                        // first-out, so the monitor sees events in the order they were called.
                        informer = (EventInformer)layer.informers.removeFirst();
                    }
                    // Delivered after releasing the lock, so callers of queue() and stop() are not
                    // held up while the monitor runs.
                    layer.deliver(informer);
                }
            }
        }

        /// <summary>the monitor informed.</summary>
        internal EInstitutionMonitor eInstitutionMonitor;

        /// <summary>
        /// Pending informers, oldest first. Every lock, wait and notifyAll in the layer uses this
        /// object, and it guards running as well.
        /// </summary>
        protected internal java.util.LinkedList informers;

        /// <summary>
        /// True from start() until stop(); after construction it is read and written only while
        /// holding the informers lock.
        /// </summary>
        protected internal bool running;

        protected internal org.apache.log4j.Logger logger;

        /// <summary>
        /// Set by start(); a start() after stop() replaces it with a new thread.
        /// </summary>
        private LayerThread thread;

        public MonitorLayer(EInstitutionMonitor monitor)
        {
            eInstitutionMonitor = monitor;
            informers = new java.util.LinkedList();
            // Until start(), callbacks only accumulate in informers.
            running = false;
            logger = org.apache.log4j.Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
        }

        /// <summary>
        /// Starts delivering; events queued before are delivered first.
        /// </summary>
        public virtual void start()
        {
            lock (informers)
            {
                // A second start() while running returns here, so only one thread is created per
                // running period.
                if (running)
                {
                    return;
                }
                running = true;
                thread = new LayerThread(this);
                // As a daemon the thread does not keep the process alive, so events still queued
                // when the process exits may never reach the monitor.
                thread.setDaemon(true);
                thread.start();
            }
        }

        /// <summary>
        /// Stops delivering once the events already queued are delivered.
        /// </summary>
        public virtual void stop()
        {
            lock (informers)
            {
                running = false;
                // Wakes the layer thread if it is waiting on an empty list, so it sees running
                // false and returns; if events remain, it keeps delivering them first.
                java.lang.Object.instancehelper_notifyAll(informers);
            }
        }

        protected internal virtual void queue(EventInformer informer)
        {
            lock (informers)
            {
                // Events queued after stop() are still delivered if the thread has not yet drained
                // the list and returned; otherwise they wait for the next start().
                informers.add(informer);
                // Wakes the thread blocked in wait() in LayerThread.run().
                java.lang.Object.instancehelper_notifyAll(informers);
            }
        }

        /// <summary>
        /// Informs the monitor; what it throws is logged, so one failing callback does not stop
        /// the others.
        /// </summary>
        protected internal virtual void deliver(EventInformer informer)
        {
            try
            {
                // The check avoids building the debug message when debug logging is off.
                if (logger.isDebugEnabled())
                {
                    logger.debug(informer.getDebugMessage());
                }
                informer.inform();
            }
            catch (global::System.Exception e)
            {
                // Catching here keeps the loop in run() going; the failed informer is dropped, not
                // retried.
                logger.warn("Can't inform the monitor '" + eInstitutionMonitor + "' of " + informer.getDebugMessage(), e);
            }
        }

        /// <summary>
        /// Calls the monitor at once on the caller's thread, so this call can reach the monitor
        /// before earlier events that the layer thread has not yet delivered.
        /// </summary>
        public virtual void started(string name, long timeStamp)
        {
            // The start and finish of the institution reach the monitor through the element
            // itself, not through the layer.
            eInstitutionMonitor.started(name, timeStamp);
        }

        /// <summary>
        /// Direct like started(): an exception from the monitor reaches the caller rather than the
        /// log.
        /// </summary>
        public virtual void finished(string name, long timeStamp)
        {
            eInstitutionMonitor.finished(name, timeStamp);
        }

        /// <summary>
        /// From here on, each callback only records its arguments in an informer and appends it. It
        /// returns without waiting for the monitor, and the layer thread delivers it later in call
        /// order.
        /// </summary>
        public virtual void entered(string agent, long timeStamp)
        {
            queue(new EnteredInformer(this, agent, timeStamp));
        }

        public virtual void exited(string agent, long timeStamp)
        {
            queue(new ExitedInformer(this, agent, timeStamp));
        }

        public virtual void startedPerformativeStructure(ConversationAttribute performativeStructure, long timeStamp)
        {
            queue(new StartedPerformativeStructureInformer(this, performativeStructure, timeStamp));
        }

        public virtual void finishedPerformativeStructure(ConversationAttribute performativeStructure, long timeStamp)
        {
            queue(new FinishedPerformativeStructureInformer(this, performativeStructure, timeStamp));
        }

        public virtual void enteredPerformativeStructure(ConversationAttribute performativeStructure, AgentAttribute agent, long timeStamp)
        {
            queue(new EnteredPerformativeStructureInformer(this, performativeStructure, agent, timeStamp));
        }

        public virtual void exitedPerformativeStructure(ConversationAttribute performativeStructure, AgentAttribute agent, long timeStamp)
        {
            queue(new ExitedPerformativeStructureInformer(this, performativeStructure, agent, timeStamp));
        }

        public virtual void createdScene(ConversationAttribute scene, string state, long timeStamp)
        {
            queue(new CreatedSceneInformer(this, scene, state, timeStamp));
        }

        public virtual void destroyedScene(ConversationAttribute scene, long timeStamp)
        {
            queue(new DestroyedSceneInformer(this, scene, timeStamp));
        }

        public virtual void createdTransition(ConversationAttribute transition, long timeStamp)
        {
            queue(new CreatedTransitionInformer(this, transition, timeStamp));
        }

        public virtual void destroyedTransition(ConversationAttribute transition, long timeStamp)
        {
            queue(new DestroyedTransitionInformer(this, transition, timeStamp));
        }

        public virtual void enteredScene(ConversationAttribute performativeStructure, ConversationAttribute scene, AgentAttribute agent, long timeStamp)
        {
            queue(new EnteredSceneInformer(this, performativeStructure, scene, agent, timeStamp));
        }

        public virtual void exitedScene(ConversationAttribute scene, string agent, long timeStamp)
        {
            queue(new ExitedSceneInformer(this, scene, agent, timeStamp));
        }

        public virtual void enteredTransition(ConversationAttribute performativeStructure, ConversationAttribute transition, string agent, long timeStamp)
        {
            queue(new EnteredTransitionInformer(this, performativeStructure, transition, agent, timeStamp));
        }

        public virtual void exitedTransition(ConversationAttribute transition, string agent, long timeStamp)
        {
            queue(new ExitedTransitionInformer(this, transition, agent, timeStamp));
        }

        public virtual void saidMessage(ConversationAttribute scene, SceneMessage message, string state, long timeStamp)
        {
            queue(new SaidMessageInformer(this, scene, message, state, timeStamp));
        }

        /// <summary>
        /// Failures are queued like successes; the Reason is passed into the informer with the
        /// other arguments.
        /// </summary>
        public virtual void sayMessageFailed(ConversationAttribute scene, SceneMessage message, string state, Reason reason, long timeStamp)
        {
            queue(new SayMessageFailedInformer(this, scene, message, state, reason, timeStamp));
        }

        public virtual void moveToScenes(ConversationAttribute transition, WayAttribute[] ways, string agent, long timeStamp)
        {
            queue(new MoveToScenesInformer(this, transition, ways, agent, timeStamp));
        }

        public virtual void synchronizedMoveToScenes(ConversationAttribute transition, WayAttribute[] ways, string agent, long timeStamp)
        {
            queue(new SynchronizedMoveToScenesInformer(this, transition, ways, agent, timeStamp));
        }

        public virtual void moveToScenesFailed(ConversationAttribute transition, WayAttribute[] ways, string agent, Reason reason, long timeStamp)
        {
            queue(new MoveToScenesFailedInformer(this, transition, ways, agent, reason, timeStamp));
        }

        public virtual void moveToTransitionFailed(ConversationAttribute scene, ConversationAttribute transition, string agent, Reason reason, long timeStamp)
        {
            queue(new MoveToTransitionFailedInformer(this, scene, transition, agent, reason, timeStamp));
        }

        public virtual void stayedAndGone(ConversationAttribute scene, ConversationAttribute goneScene, string agent, long timeStamp)
        {
            queue(new StayedAndGoneInformer(this, scene, goneScene, agent, timeStamp));
        }

        public virtual void timeout(ConversationAttribute scene, string state, long timeStamp)
        {
            queue(new TimeoutInformer(this, scene, state, timeStamp));
        }

        public virtual void sceneNodeTimeout(ConversationAttribute scene, AgentAttribute agent, long timeStamp)
        {
            queue(new SceneNodeTimeoutInformer(this, scene, agent, timeStamp));
        }

        public virtual void finishedSubPerformativeStructureNodeByTimeout(ConversationAttribute performativeStructure, string[] nodeNames, long timeStamp)
        {
            queue(new SubPerformativeStructureTimeoutInformer(this, performativeStructure, nodeNames, timeStamp));
        }

        /// <summary>
        /// The changedPropertyValue overloads are chosen at compile time by the first argument's
        /// static type: a string name queues PropertyChangedInformer, an AgentAttribute queues
        /// AgentPropertyChangedInformer and a ConversationAttribute queues
        /// ConversationPropertyChangedInformer.
        /// </summary>
        public virtual void changedPropertyValue(string propertyName, object propertyValue, long timeStamp)
        {
            queue(new PropertyChangedInformer(this, propertyName, propertyValue, timeStamp));
        }

        public virtual void changedPropertyValue(AgentAttribute agent, string propertyName, object propertyValue, long timeStamp)
        {
            queue(new AgentPropertyChangedInformer(this, agent, propertyName, propertyValue, timeStamp));
        }

        public virtual void changedPropertyValue(ConversationAttribute conversation, string propertyName, object propertyValue, long timeStamp)
        {
            queue(new ConversationPropertyChangedInformer(this, conversation, propertyName, propertyValue, timeStamp));
        }

        /// <summary>
        /// A separate name is needed here, because an overload of changedPropertyValue with these
        /// parameter types would clash with the string overload above.
        /// </summary>
        public virtual void changedWorldPropertyValue(string propertyName, object propertyValue, long timeStamp)
        {
            queue(new WorldPropertyChangedInformer(this, propertyName, propertyValue, timeStamp));
        }

        /// <summary>
        /// Normative position callbacks carry no timestamp; they share the one queue and are
        /// delivered in call order with the other events.
        /// </summary>
        public virtual void normativePositionAdded(NormativePosition position)
        {
            queue(new NormativePositionAddedInformer(this, position));
        }

        public virtual void normativePositionRemoved(NormativePosition position)
        {
            queue(new NormativePositionRemovedInformer(this, position));
        }
    }
}
