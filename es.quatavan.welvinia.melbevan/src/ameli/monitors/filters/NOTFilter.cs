/*
 * Negates a wrapped monitor event filter: apply accepts an event exactly when the inner filter
 * rejects it, and rejects every event while no inner filter is set. The inner filter is given at
 * construction or replaced later through setFilter. Once the base comparison succeeds, equals and
 * hashCode also compare the wrapped filter.
 */
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.filters
{
    public class NOTFilter : DefaultMonitorEventFilter
    {
        protected internal MonitorEventFilter filter;
        public virtual MonitorEventFilter getFilter()
        {
            return filter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 36, 168, 135 })]
        public NOTFilter()
        {
            filter = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 51, 168, 135 })]
        public NOTFilter(MonitorEventFilter filter)
        {
            this.filter = filter;
        }

		public virtual void setFilter(MonitorEventFilter filter)
        {
            this.filter = filter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 91, 136, 194 })]
        public override bool apply(MonitorEvent @event)
        {
            // With no inner filter the result is false rather than true, so an empty NOTFilter
            // matches nothing.
            if (filter == null)
            {
                return false;
            }
            return (filter.apply(@event) ? 0 : 1) != 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 115, 137, 104, 178, 249, 69 })]
        public override bool equals(object @object)
        {
            if (base.equals(@object))
            {
                if (filter == null)
                {
                    // Two NOTFilters with no inner filter count as equal when the base comparison
                    // holds.
                    return (((NOTFilter)@object).getFilter() != null ? 0 : 1) != 0;
                }
                return java.lang.Object.instancehelper_equals(filter, ((NOTFilter)@object).getFilter());
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 72, 135, 101, 104, 174 })]
        public override int hashCode()
        {
            int result = base.hashCode();
            // The base hash is scaled before the filter's hash is added, e.g. base 7 gives 217
            // plus the inner hash, or just 217 with no inner filter.
            result *= 31;
            if (filter != null)
            {
                result += java.lang.Object.instancehelper_hashCode(filter);
            }
            return result;
        }
    }
}
