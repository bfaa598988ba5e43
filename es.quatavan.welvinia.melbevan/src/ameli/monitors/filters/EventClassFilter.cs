/*
 * Accepts any monitor event that is an instance of the given class, including instances of its
 * subclasses and implementations. A null class accepts nothing.
 */
using System;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.filters
{
    /// <summary>
    /// Accepts the events of a class (and of its subclasses).
    /// </summary>
    [Serializable]
    public class EventClassFilter : DefaultMonitorEventFilter
    {
        protected internal java.lang.Class eventClass;

        public EventClassFilter(java.lang.Class eventClass)
        {
            this.eventClass = eventClass;
        }

        public override bool apply(MonitorEvent @event)
        {
            // isInstance also accepts subclasses. For example, a filter on MovementEvent accepts a
            // SimpleMovementEvent.
            return eventClass != null && eventClass.isInstance(@event);
        }

        public override bool equals(object @object)
        {
            // Filters are equal when they are of the same filter class and have equal event
            // classes.
            return base.equals(@object) && java.lang.Object.instancehelper_equals(eventClass, ((EventClassFilter)@object).eventClass);
        }

        public override int hashCode()
        {
            // A null class contributes 0.
            return base.hashCode() * 31 + (eventClass == null ? 0 : java.lang.Object.instancehelper_hashCode(eventClass));
        }
    }
}
