using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using IKVM.Attributes;
using System;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.filters
{
    /// <summary>
    /// Base of the monitor event filters: a MELBEVAN event passes when it is a monitor event the
    /// filter accepts. Two filters are equal when they are of the same class; subclasses add
    /// their fields.
    /// </summary>
    [Serializable]
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventFilter" })]
    public abstract class DefaultMonitorEventFilter : java.lang.Object, MonitorEventFilter
    {
        public abstract bool apply(MonitorEvent @event);

        public virtual bool apply(es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent @event)
        {
            return @event is MonitorEvent && apply((MonitorEvent)@event);
        }

        public override bool equals(object @object)
        {
            return @object != null && @object.GetType() == GetType();
        }

        public override int hashCode()
        {
            return java.lang.String.instancehelper_hashCode(java.lang.Object.instancehelper_getClass(this).getName());
        }
    }
}
