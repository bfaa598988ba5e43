/*
 * Base for event filters that combine several child filters. It keeps the children in a
 * synchronized list, lets callers add or remove them, and leaves apply to subclasses, which decide
 * how the children's results combine. Every constructor starts from an empty list and passes its
 * arguments through add, so null filters are dropped the same way everywhere.
 */
using System;

namespace es.quatavan.welvinia.melbevan.common.events
{
	public abstract class MELBEVANEventMultipleFilter
		: java.lang.Object, MELBEVANEventFilter
	{
		/// <summary>
		/// Wrapped as a synchronized list, so single calls are thread-safe but iteration must hold
		/// the list's own lock. getFilters hands out this same live list.
		/// </summary>
		protected internal java.util.List filters;

		public abstract bool apply(MELBEVANEvent @event);

		protected internal MELBEVANEventMultipleFilter()
		{
			this.filters = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
		}

		/// <summary>
		/// Null is refused with false. Duplicates are kept, since the list does not check for them.
		/// </summary>
		public virtual bool add(MELBEVANEventFilter filter)
		{
			if (filter == null)
			{
				return false;
			}
			return this.filters.add(filter);
		}

		public virtual java.util.List getFilters()
		{
			return this.filters;
		}

		protected internal MELBEVANEventMultipleFilter(MELBEVANEventFilter filter)
			: this()
		{
			this.add(filter);
		}

		protected internal MELBEVANEventMultipleFilter(MELBEVANEventFilter filter1, MELBEVANEventFilter filter2)
			: this()
		{
			this.add(filter1);
			this.add(filter2);
		}

		protected internal MELBEVANEventMultipleFilter(MELBEVANEventFilter filter1, MELBEVANEventFilter filter2, MELBEVANEventFilter filter3)
			: this()
		{
			this.add(filter1);
			this.add(filter2);
			this.add(filter3);
		}

		protected internal MELBEVANEventMultipleFilter(MELBEVANEventFilter filter1, MELBEVANEventFilter filter2, MELBEVANEventFilter filter3, MELBEVANEventFilter filter4)
			: this()
		{
			this.add(filter1);
			this.add(filter2);
			this.add(filter3);
			this.add(filter4);
		}

		protected internal MELBEVANEventMultipleFilter(MELBEVANEventFilter[] filters)
			: this()
		{
			// A null array gives an empty filter, and add skips null entries.
			if (filters != null)
			{
				int length = filters.Length;
				int i = 0;
				while (true)
				{
					if (i >= length)
					{
						break;
					}
					this.add(filters[i]);
					i++;
				}
			}
		}

		public virtual bool remove(MELBEVANEventFilter filter)
		{
			if (filter == null)
			{
				return false;
			}
			return this.filters.remove(filter);
		}

		public virtual void clear()
		{
			this.filters.clear();
		}

		public virtual bool isEmpty()
		{
			return this.filters.isEmpty();
		}

		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj is MELBEVANEventMultipleFilter)
			{
				MELBEVANEventMultipleFilter melbeVanEventMultipleFilter = (MELBEVANEventMultipleFilter)obj;
				if (this.filters == null)
				{
					return melbeVanEventMultipleFilter.getFilters() == null;
				}
				// Uses Java list equality: the same children, compared pairwise in the same order.
				return java.lang.Object.instancehelper_equals(this.filters, melbeVanEventMultipleFilter.getFilters());
			}
			return false;
		}

		public override int hashCode()
		{
			int hash = 1;
			// For an empty list, whose hash is 1, the result is 31 + 1 = 32.
			hash *= 31;
			if (this.filters != null)
			{
				hash += java.lang.Object.instancehelper_hashCode(this.filters);
			}
			return hash;
		}
	}
}
