using IKVM.Attributes;
using System;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.filters
{
    /// <summary>
    /// Base of the filters that combine other filters (AND, OR), kept in order in a synchronized
    /// list.
    /// </summary>
    [Serializable]
    public abstract class MultipleFilter : DefaultMonitorEventFilter
    {
        protected internal java.util.List filters;

        protected internal MultipleFilter()
        {
            filters = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
        }

        /// <summary>
        /// Adds a filter; a null filter is not added.
        /// </summary>
        public virtual bool add(MonitorEventFilter filter)
        {
            return filter != null && filters.add(filter);
        }

        public virtual bool isEmpty()
        {
            return filters.isEmpty();
        }

        public override bool equals(object @object)
        {
            return base.equals(@object) && filters.equals(((MultipleFilter)@object).filters);
        }

        public override int hashCode()
        {
            return base.hashCode() * 31 + filters.hashCode();
        }
    }
}
