/*
 * Accepts any ChangedPropertyEvent whose property name equals the one given at construction. A
 * null name accepts no event.
 */
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using System;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.filters
{
    /// <summary>
    /// Accepts the changes of a property of a name.
    /// </summary>
    [Serializable]
    public class ChangedPropertyNameEventFilter : DefaultMonitorEventFilter
    {
        protected internal string property;

        public ChangedPropertyNameEventFilter(string property)
        {
            this.property = property;
        }

        public override bool apply(MonitorEvent @event)
        {
            // The configured name is the receiver of Equals, so an event with a null property name
            // simply fails to match.
            return @event is ChangedPropertyEvent && property != null && property.Equals(((ChangedPropertyEvent)@event).getPropertyName());
        }

        public override bool equals(object @object)
        {
            // base.equals has already required the same class before the cast, and null names are
            // compared as equal.
            return base.equals(@object) && java.lang.Object.instancehelper_equals(property, ((ChangedPropertyNameEventFilter)@object).property);
        }

        public override int hashCode()
        {
            // A null name contributes 0.
            return base.hashCode() * 31 + (property == null ? 0 : java.lang.String.instancehelper_hashCode(property));
        }
    }
}
