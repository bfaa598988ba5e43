using System;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
    /// <summary>
    /// A thread of a group that hands the events it is informed of, in order, to informed(); it
    /// runs until it is shut down. Subclasses decide what an event does.
    /// </summary>
    public abstract class EInstitutionEventInformer : java.lang.Thread
    {
        protected internal org.apache.log4j.Logger logger;
        protected internal java.util.LinkedList events;
        protected internal bool informing;

        protected internal EInstitutionEventInformer(java.lang.ThreadGroup group)
            : base(group, null)
        {
            logger = org.apache.log4j.Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
            events = new java.util.LinkedList();
            informing = true;
            setName(buildInformerName());
            setDaemon(true);
        }

        protected internal virtual string buildInformerName()
        {
            return (java.lang.Object.instancehelper_getClass(this).getName());
        }

        /// <summary>
        /// Queues the event for informed().
        /// </summary>
        public virtual void inform(EInstitutionEvent @event)
        {
            lock (events)
            {
                events.add(@event);
                java.lang.Object.instancehelper_notifyAll(events);
            }
        }

        /// <summary>
        /// Manages an event, on this thread.
        /// </summary>
        protected internal abstract void informed(EInstitutionEvent @event);

        /// <summary>
        /// Stops the thread; the events still queued are dropped.
        /// </summary>
        public virtual void shutDown()
        {
            lock (events)
            {
                informing = false;
                events.clear();
                java.lang.Object.instancehelper_notifyAll(events);
            }
        }

        public override void run()
        {
            while (true)
            {
                EInstitutionEvent @event;
                lock (events)
                {
                    while (informing && events.isEmpty())
                        java.lang.Object.instancehelper_wait(events);

                    if (!informing)
                        return;

                    @event = (EInstitutionEvent) events.removeFirst();
                }
                try
                {
                    informed(@event);
                }
                catch (System.Exception e)
                {
                    logger.error("Can't manage the event " + @event, e);
                }
            }
        }

        public override string toString()
        {
            return (getName());
        }
    }
}
