/*
 * Buffers published events and hands them to subscribers only when step() is called, so delivery
 * follows the caller's stepping rather than the moment of publishing. publish() appends each
 * non-null event to the shared synchronized queue. step() drains the queue in arrival order, asks
 * the inherited subscriber lookup which subscribers apply to each event, and informs them one by
 * one. A failure from one subscriber is caught and reported, and delivery goes on to the rest.
 */
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.onevents.services;
using IKVM.Attributes;
using java.lang;
using java.util;
using org.apache.log4j;
namespace es.quatavan.welvinia.melbevan.oms.mas.melbevan
{
    /// <summary>
    /// This publish service is an event service that store incoming events
    /// in a queue until performing a step. Then it sends the events to the
    /// correspondig subscribers.
    /// </summary>
    [SourceFile("OMSQueuePublishService.java"), Implements(new string[] { "es.quatavan.welvinia.melbevan.oms.mas.melbevan.Stepable"
        })]
    public class OMSQueuePublishService : es.quatavan.welvinia.melbevan.ameli.onevents.services.DefaultEInstitutionEventService,
        Stepable
    {
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        [LineNumberTable(new byte[] { 26, 136, 184 })]
        public OMSQueuePublishService()
        {
            //
            // LOCALS
            //
            // this service
            this.queue = Collections.synchronizedList(new ArrayList(0));
            // Full fence right after the volatile queue field is assigned, so the new list is
            // published before the constructor returns.
            System.Threading.Thread.MemoryBarrier();
        }

        /// <param name="event">
        /// The event that will be published.
        /// </param>
        /// <summary>
        /// Publish the event indicated by the parameter in the public
        /// channel.
        /// </summary>
        [LineNumberTable(new byte[] { 47, 131, 141, 191, 17, 145, 141, 223, 17 })]
        public override void publish(EInstitutionEvent @event)
        {
            //
            // LOCALS
            //
            // this service
            // the event
            if (@event != null)
            {
                if (this.logger.isDebugEnabled())
                {
                    this.logger.debug(new StringBuilder().append(this.properties.getValue("PUBLISH")).
                        append(@event).toString());
                }
                // The event is only stored here; subscribers see it on the next step() call.
                this.queue.add(@event);
            }
            else if (this.logger.isDebugEnabled())
            {
                // A null event is dropped without being queued, and the drop is reported only at
                // debug level.
                this.logger.debug(new StringBuilder().append(this.properties.getValue("CAN_NOT_PUBLISH_NULL_EVENT")).
                    append(@event).toString());
            }
        }

        /// <summary>
        /// Informs all subscribers
        /// </summary>
        [LineNumberTable(new byte[] { 71, 110, 137, 116, 136, 134, 141, 255, 33, 69, 223, 3, 252, 80, 229, 50, 130, 146, 191, 35, 143, 130, 167, 199, 141, 255, 17, 24, 233, 109 })]
        public virtual void step()
        {
            // The size is read once, so events added during this step, for example by a
            // subscriber's inform, wait for the next step. With 3 queued events and one new event
            // published during delivery, 3 are delivered and 1 stays queued.
            int size = this.queue.size();
            for (int i = 0; i < size; i++)
            {
                // remove(0) takes the oldest event, so delivery keeps publish order, and the event
                // leaves the queue whether or not anyone receives it.
                EInstitutionEvent @event = (EInstitutionEvent)this.queue.remove(0);
                List subscribers = this.getApplicableSubscribers(@event);
                // A null list means nobody applies; the event is already removed, so it is lost.
                if (subscribers != null)
                {
                    if (this.logger.isDebugEnabled())
                    {
                        this.logger.debug(new StringBuilder().append(this.properties.getValue("INFORM")).append(@event).append
                            (",").append(subscribers).toString());
                    }
                    Iterator iterator = subscribers.iterator();
                    while (iterator.hasNext())
                    {
                        EInstitutionEventSubscriber sub = (EInstitutionEventSubscriber)iterator.next();
                        // Each inform call is guarded on its own, so one subscriber's exception
                        // does not stop delivery to the other subscribers or to later events.
                        try
                        {
                            sub.inform(@event);
                        }
                        catch (System.Exception ex)
                        {
                            // With WARN enabled the failure is logged together with the event and
                            // the subscriber; otherwise only the stack trace is printed.
                            if (this.logger.isEnabledFor(Level.WARN))
                            {
                                string message = new StringBuilder().append(this.properties.getValue("CAN_NOT_INFORM")).
                                    append(" Event=").append(@event).append(", subscriber=").append(sub).toString();
                                this.logger.fatal(message, ex);
                            }
                            else
                            {
                                Throwable.instancehelper_printStackTrace(ex);
                            }
                        }
                    }
                }
                else if (this.logger.isDebugEnabled())
                {
                    this.logger.debug(new StringBuilder().append(this.properties.getValue("NOT_SUBSCRIBERS")).append(@event
                        ).toString());
                }
            }
        }

        // the queue where events are stored
        [Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/kernel/EInstitutionEvent;>;")]
        protected internal volatile List queue;
    }
}
