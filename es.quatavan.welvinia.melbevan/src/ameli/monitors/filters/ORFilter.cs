/*
 * Accepts an event when at least one filter in the inherited filters list accepts it, and rejects
 * everything when the list is empty. The two-argument constructor adds both filters in the order
 * given. apply holds the list's monitor while it walks the list and stops at the first filter that
 * matches.
 */
using java.util;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.filters
{
    public class ORFilter : MultipleFilter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 27, 134 })]
        public ORFilter()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 40, 168, 104, 136 })]
        public ORFilter(MonitorEventFilter filter, MonitorEventFilter filter2)
        {
            @add(filter);
            @add(filter2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 67, 141, 162, 98, 141, 108, 105, 58, 198, 175 })]
        public override bool apply(MonitorEvent @event)
        {
            if (filters.isEmpty())
            {
                return false;
            }
            int matched = 0;
            List lockObject;
            // The lock keeps the size read below and the indexed reads in step with any other code
            // that synchronizes on the same list.
            System.Threading.Monitor.Enter(lockObject = filters);
            try
            {
                int count = filters.size();
                int index = 0;
                while (true)
                {
                    // The loop stops at the first match: with three filters where the second
                    // accepts, matched becomes 1 at index 1 and the third is never called.
                    if (index >= count || matched != 0)
                    {
                        break;
                    }
                    matched |= ((MonitorEventFilter)filters.@get(index)).apply(@event) ? 1 : 0;
                    index = index + 1;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObject);
            }
            return matched != 0;
        }
    }
}
