/*
 * Keeps a synchronized list of subscriptions, each pairing an event class, an optional filter and
 * a subscriber, and hands every published event to the subscribers it applies to, on the
 * publishing thread. Subscribing refuses an exact duplicate; unsubscribing removes by the same
 * match, or every subscription of one subscriber. publish drops a null event and passes the rest
 * to deliver, which gathers the subscribers under the list's lock and informs them after releasing
 * it. QueuePublishService overrides publish to queue events and calls deliver from its own thread.
 */
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.renvilor.properties;
using IKVM.Attributes;
using java.lang;
using java.util;
using org.apache.log4j;
namespace es.quatavan.welvinia.melbevan.ameli.onevents.services
{
    /// <summary>
    /// The event service of an institution: subscribers take the events of a class (and its
    /// subclasses), optionally through a filter; a published event is delivered at once to every
    /// subscriber it applies to.
    /// </summary>
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.onevents.EInstitutionEventService" })]
    public class DefaultEInstitutionEventService : java.lang.Object, EInstitutionEventService
    {
        /// <summary>
        /// One subscription: the class of the events, the filter (null for all) and the
        /// subscriber.
        /// </summary>
        protected internal sealed class Subscription : java.lang.Object
        {
            internal Class eventClass;
            internal EInstitutionEventFilter filter;
            internal EInstitutionEventSubscriber subscriber;

            internal Subscription(Class eventClass, EInstitutionEventFilter filter, EInstitutionEventSubscriber subscriber)
            {
                this.eventClass = eventClass;
                this.filter = filter;
                this.subscriber = subscriber;
            }

            /// <summary>
            /// The subscriber is compared by identity, the class and the filter by equals, so two
            /// separate ActionResultsFilter objects for the same action match each other; a null
            /// filter matches only a null filter.
            /// </summary>
            internal bool matches(Class eventClass, EInstitutionEventFilter filter, EInstitutionEventSubscriber subscriber)
            {
                return this.subscriber == subscriber && java.lang.Object.instancehelper_equals(this.eventClass, eventClass)
                    && (this.filter == null ? filter == null : java.lang.Object.instancehelper_equals(this.filter, filter));
            }

            internal bool appliesTo(EInstitutionEvent @event)
            {
                // isInstance also accepts subclasses, so a subscription to a base event class
                // receives every derived event; a null filter accepts all of them.
                return eventClass.isInstance(@event) && (filter == null || filter.apply(@event));
            }
        }

        protected internal Logger logger;

        /// <summary>the texts of the log (keys PUBLISH, INFORM, CAN_NOT_INFORM, NOT_SUBSCRIBERS, CAN_NOT_PUBLISH_NULL_EVENT).</summary>
        protected internal DoubleResourceBundle properties;

        // A synchronized list makes only single calls atomic, so every scan-then-change below also
        // locks the list itself to keep the check and the change together.
        protected internal List subscriptions;

        public DefaultEInstitutionEventService()
        {
            logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
            subscriptions = Collections.synchronizedList(new ArrayList());
            // If the bundle is missing the service is still built, with properties left null.
            try
            {
                properties = new DoubleResourceBundle(ikvm.@internal.ClassLiteral<DefaultEInstitutionEventService>.Value);
            }
            catch (MissingResourceException e)
            {
                logger.error("It can't loaded the properties file.", e);
            }
        }

        public virtual bool subscribe(Class eventClass, EInstitutionEventSubscriber subscriber)
        {
            return subscribe(eventClass, null, subscriber);
        }

        /// <summary>
        /// False when the subscription exists already.
        /// </summary>
        public virtual bool subscribe(Class eventClass, EInstitutionEventFilter filter, EInstitutionEventSubscriber subscriber)
        {
            // The duplicate check and the add share one lock, so two identical concurrent
            // subscribe calls cannot both add an entry.
            lock (subscriptions)
            {
                for (int i = 0; i < subscriptions.size(); i++)
                {
                    if (((Subscription)subscriptions.get(i)).matches(eventClass, filter, subscriber))
                    {
                        return false;
                    }
                }
                return subscriptions.add(new Subscription(eventClass, filter, subscriber));
            }
        }

        public virtual bool unsubscribe(Class eventClass, EInstitutionEventSubscriber subscriber)
        {
            return unsubscribe(eventClass, null, subscriber);
        }

        public virtual bool unsubscribe(Class eventClass, EInstitutionEventFilter filter, EInstitutionEventSubscriber subscriber)
        {
            lock (subscriptions)
            {
                for (int i = 0; i < subscriptions.size(); i++)
                {
                    if (((Subscription)subscriptions.get(i)).matches(eventClass, filter, subscriber))
                    {
                        // Only the first match is removed; subscribe never stores a duplicate, so
                        // there is at most one.
                        subscriptions.remove(i);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Removes every subscription of the subscriber.
        /// </summary>
        public virtual bool unsubscribe(EInstitutionEventSubscriber subscriber)
        {
            bool removed = false;
            lock (subscriptions)
            {
                // Walking backwards means a removal never shifts entries that have not been
                // visited yet. With [A, B, A] and subscriber A: i=2 removes, i=1 is kept, i=0
                // removes, leaving [B].
                for (int i = subscriptions.size() - 1; i >= 0; i--)
                {
                    if (((Subscription)subscriptions.get(i)).subscriber == subscriber)
                    {
                        subscriptions.remove(i);
                        removed = true;
                    }
                }
            }
            return removed;
        }

        /// <summary>
        /// The subscribers the event applies to (each once, in the order they subscribed), or
        /// null when there are none.
        /// </summary>
        public virtual List getApplicableSubscribers(EInstitutionEvent @event)
        {
            ArrayList subscribers = new ArrayList();
            lock (subscriptions)
            {
                for (int i = 0; i < subscriptions.size(); i++)
                {
                    Subscription subscription = (Subscription)subscriptions.get(i);
                    // A subscriber with several applicable subscriptions, for example to an event
                    // class and to its subclass, is added only once; contains compares with
                    // equals, and the first matching subscription fixes its position.
                    if (subscription.appliesTo(@event) && !subscribers.contains(subscription.subscriber))
                    {
                        subscribers.add(subscription.subscriber);
                    }
                }
            }
            // Returning null instead of an empty list is what deliver tests for.
            return subscribers.isEmpty() ? null : subscribers;
        }

        /// <summary>
        /// Delivers the event now to its subscribers; what a subscriber throws is logged.
        /// </summary>
        public virtual void publish(EInstitutionEvent @event)
        {
            if (@event == null)
            {
                if (logger.isDebugEnabled())
                {
                    logger.debug(new StringBuilder().append(properties.getValue("CAN_NOT_PUBLISH_NULL_EVENT")).toString());
                }
                return;
            }
            if (logger.isDebugEnabled())
            {
                logger.debug(new StringBuilder().append(properties.getValue("PUBLISH")).append(@event).toString());
            }
            deliver(@event);
        }

        protected internal virtual void deliver(EInstitutionEvent @event)
        {
            // The list is built under the lock but informing happens after it is released, so a
            // subscriber can subscribe or unsubscribe from inside inform; such changes do not
            // affect the event being delivered.
            List subscribers = getApplicableSubscribers(@event);
            if (subscribers == null)
            {
                if (logger.isDebugEnabled())
                {
                    logger.debug(new StringBuilder().append(properties.getValue("NOT_SUBSCRIBERS")).append(@event).toString());
                }
                return;
            }
            for (Iterator iterator = subscribers.iterator(); iterator.hasNext(); )
            {
                EInstitutionEventSubscriber subscriber = (EInstitutionEventSubscriber)iterator.next();
                try
                {
                    subscriber.inform(@event);
                }
                catch (global::System.Exception e)
                {
                    // The fixed text is used when the properties bundle could not be loaded.
                    logger.error(new StringBuilder().append(properties == null ? "Can't inform" : properties.getValue("CAN_NOT_INFORM")).append(" Event=").append(@event).append(", subscriber=").append(subscriber).toString(), e);
                }
            }
        }
    }
}
