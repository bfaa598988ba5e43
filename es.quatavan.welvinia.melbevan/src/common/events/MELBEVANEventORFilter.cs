/*
 * Accepts an event when at least one child filter accepts it. Children are tested in list order,
 * and testing stops at the first acceptance. The constructors only forward to the base, which
 * drops null children.
 */
using System.Threading;

namespace es.quatavan.welvinia.melbevan.common.events
{
	public class MELBEVANEventORFilter : MELBEVANEventMultipleFilter
	{
		public MELBEVANEventORFilter(MELBEVANEventFilter filter1, MELBEVANEventFilter filter2)
			: base(filter1, filter2)
		{
		}

		public MELBEVANEventORFilter()
		{
		}

		public MELBEVANEventORFilter(MELBEVANEventFilter filter)
			: base(filter)
		{
		}

		public MELBEVANEventORFilter(MELBEVANEventFilter filter1, MELBEVANEventFilter filter2, MELBEVANEventFilter filter3)
			: base(filter1, filter2, filter3)
		{
		}

		public MELBEVANEventORFilter(MELBEVANEventFilter filter1, MELBEVANEventFilter filter2, MELBEVANEventFilter filter3, MELBEVANEventFilter filter4)
			: base(filter1, filter2, filter3, filter4)
		{
		}

		public MELBEVANEventORFilter(MELBEVANEventFilter[] filters)
			: base(filters)
		{
		}

		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			// Only another OR filter with equal child lists matches, so a different combiner
			// holding the same children is not equal.
			if (obj is MELBEVANEventORFilter && base.equals(obj))
			{
				return true;
			}
			return false;
		}

		public override string toString()
		{
			return new java.lang.StringBuilder().append("MELBEVANEventORFilter(filters: ").append(this.filters).append(")")
				.toString();
		}

		public override bool apply(MELBEVANEvent @event)
		{
			// With no children nothing can accept, so the result is false.
			if (this.filters.isEmpty())
			{
				return false;
			}
			int accepted = 0;
			java.util.List list;
			// Holding the list's own lock keeps the size and get calls consistent while other
			// threads change the children.
			Monitor.Enter(list = this.filters);
			try
			{
				int size = this.filters.size();
				int i = 0;
				while (true)
				{
					// For children answering false, true, false, only the first two are asked.
					if (i >= size || accepted != 0)
					{
						break;
					}
					accepted |= (((MELBEVANEventFilter)this.filters.get(i)).apply(@event) ? 1 : 0);
					i++;
				}
			}
			finally
			{
				Monitor.Exit(list);
			}
			return accepted != 0;
		}
	}
}
