using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
    /// <summary>
    /// Base of the managers of an institution: the events it is informed of are queued and its
    /// informer thread hands them, in order, to informed(); what it sends goes to the publisher.
    /// </summary>
    public abstract class Manager : java.lang.Object, EInstitutionEventSubscriber
    {
        /// <summary>
        /// Hands the queued events of its manager to informed() until the manager shuts down.
        /// </summary>
        internal sealed class Informer : java.lang.Thread
        {
            internal Manager manager;

            internal Informer(Manager manager)
            {
                this.manager = manager;
            }

            public override void run()
            {
                while (true)
                {
                    EInstitutionEvent @event;
                    lock (manager.events)
                    {
                        while (manager.informing && manager.events.isEmpty())
                        {
                            java.lang.Object.instancehelper_wait(manager.events);
                        }
                        if (!manager.informing)
                        {
                            return;
                        }
                        @event = (EInstitutionEvent)manager.events.removeFirst();
                    }
                    try
                    {
                        manager.informed(@event);
                    }
                    catch (global::System.Exception e)
                    {
                        manager.logger.error("Can't manage the event " + @event, e);
                    }
                }
            }
        }

        protected internal EInstitutionEventPublisher publisher;

        protected internal org.apache.log4j.Logger logger;

        protected internal java.util.LinkedList events;

        protected internal bool informing;

        public Manager(EInstitutionEventPublisher publisher)
        {
            this.publisher = publisher;
            logger = org.apache.log4j.Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
            events = new java.util.LinkedList();
            informing = false;
        }

        /// <summary>
        /// Queues the event for informed().
        /// </summary>
        public virtual void inform(EInstitutionEvent @event)
        {
            add(@event);
        }

        protected internal virtual void add(EInstitutionEvent @event)
        {
            lock (events)
            {
                events.add(@event);
                java.lang.Object.instancehelper_notifyAll(events);
            }
        }

        /// <summary>
        /// Manages an event, on the informer thread.
        /// </summary>
        protected internal abstract void informed(EInstitutionEvent @event);

        /// <summary>
        /// Starts the informer thread (once).
        /// </summary>
        public virtual void startInformer()
        {
            lock (events)
            {
                if (informing)
                {
                    return;
                }
                informing = true;
                Informer informer = new Informer(this);
                informer.setDaemon(true);
                informer.start();
            }
        }

        /// <summary>
        /// Stops the informer thread; the events still queued are dropped.
        /// </summary>
        public virtual bool shutDown()
        {
            lock (events)
            {
                informing = false;
                events.clear();
                java.lang.Object.instancehelper_notifyAll(events);
            }
            return true;
        }
    }
}
