using es.quatavan.welvinia.melbevan.ameli.kernel;
using java.lang;
using java.util;
namespace es.quatavan.welvinia.melbevan.ameli.onevents.services
{
    /// <summary>
    /// The default event service of an institution: a published event is queued and a delivery
    /// thread of the service hands the queue, in order, to the subscribers; publishing so never
    /// waits for a subscriber.
    /// </summary>
    public class QueuePublishService : DefaultEInstitutionEventService
    {
        /// <summary>
        /// Delivers the queue of its service, for as long as the program runs.
        /// </summary>
        internal sealed class Deliverer : java.lang.Thread
        {
            internal QueuePublishService service;

            internal Deliverer(QueuePublishService service) : base("QueuePublishService")
            {
                this.service = service;
            }

            public override void run()
            {
                while (true)
                {
                    EInstitutionEvent @event;
                    lock (service.queue)
                    {
                        while (service.queue.isEmpty())
                        {
                            java.lang.Object.instancehelper_wait(service.queue);
                        }
                        @event = (EInstitutionEvent)service.queue.removeFirst();
                    }
                    service.deliver(@event);
                }
            }
        }

        protected internal LinkedList queue;

        public QueuePublishService()
        {
            queue = new LinkedList();
            Deliverer deliverer = new Deliverer(this);
            deliverer.setDaemon(true);
            deliverer.start();
        }

        public override void publish(EInstitutionEvent @event)
        {
            if (@event == null)
            {
                base.publish(@event);
                return;
            }
            if (logger.isDebugEnabled())
            {
                logger.debug(new StringBuilder().append(properties.getValue("PUBLISH")).append(@event).toString());
            }
            lock (queue)
            {
                queue.add(@event);
                java.lang.Object.instancehelper_notifyAll(queue);
            }
        }
    }
}
