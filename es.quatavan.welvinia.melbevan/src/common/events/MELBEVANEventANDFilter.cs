/*
 * Combines several event filters into a conjunction by extending MELBEVANEventMultipleFilter.
 * Every constructor hands its filters straight to that base class, and apply reads the inherited
 * filters list. apply walks the list in order under the list's own lock, and accepts only if the
 * list is non-empty and no filter rejects. equals adds a type check on top of the base comparison,
 * and toString prints the held filters.
 */
namespace es.quatavan.welvinia.melbevan.common.events {
	/// <summary>
	/// Matches an event only when every contained filter accepts it.
	/// </summary>
	public class MELBEVANEventANDFilter : global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventMultipleFilter
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				34,
				136
			})]
		public MELBEVANEventANDFilter(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter filter1, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter filter2) : base(filter1, filter2)
		{
		}
		
		/// <summary>
		/// Relies on the base class's parameterless constructor, so which filters apply sees
		/// depends wholly on how that base sets up the list.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				11,
				134
			})]
		public MELBEVANEventANDFilter()
		{
		}
		
		/// <summary>
		/// When the list holds only this filter, apply returns exactly that filter's own result.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				22,
				135
			})]
		public MELBEVANEventANDFilter(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter filter) : base(filter)
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				51,
				137
			})]
		public MELBEVANEventANDFilter(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter filter1, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter filter2, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter filter3) : base(filter1, filter2, filter3)
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				71,
				139
			})]
		public MELBEVANEventANDFilter(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter filter1, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter filter2, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter filter3, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter filter4) : base(filter1, filter2, filter3, filter4)
		{
		}
		
		/// <summary>
		/// Accepts any number of filters at once, letting callers build a conjunction wider than
		/// the four-argument overload allows.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				83,
				135
			})]
		public MELBEVANEventANDFilter(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter[] filters) : base(filters)
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				102,
				132,
				162
			})]
		public override bool equals(object @object)
		{
			// The identity shortcut returns true before the type check and base comparison run.
			if (this == @object)
			{
				return true;
			}
			// Type check keeps AND filters from equalling other multiple filters that hold the
			// same filters.
			return (@object is global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventANDFilter && base.equals(@object)) ? true : false;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(169)]
		public override string toString()
		{
			// StringBuilder.append(Object) uses the filters object's own string form, so the
			// output lists whatever that object prints for its entries.
			return new global::java.lang.StringBuilder().append("MELBEVANEventANDFilter(filters: ").append(filters).append(")").toString();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				160,
				72,
				141,
				162,
				98,
				141,
				108,
				137,
				26,
				230,
				70,
				175
			})]
		public override bool apply(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent @event)
		{
			// An empty AND filter matches nothing, rather than everything as an empty conjunction
			// would.
			if (this.filters.isEmpty())
			{
				// This check runs before the lock is taken.
				return false;
			}
			// Starting at true means a non-empty list in which every filter accepts returns true.
			bool accepted = true;
			// Locks filters so the size read and the indexed gets stay consistent while other
			// threads change the list.
			lock (filters)
			{
				// The size is read once, so the loop covers exactly the entries present when the
				// lock was taken.
				int size = this.filters.size();
				// Stops at the first rejection, so later filters are not run; for example with
				// three filters where the second fails, the third is never applied.
				for (int i = 0; i < size && accepted; i++)
				{
					// The loop only continues while accepted is true, so the &= simply stores the
					// latest filter's result. For example, with filters A accepting and B
					// rejecting, accepted is true after A and false after B, and the loop then
					// exits with false.
					accepted &= ((global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter) this.filters.get(i)).apply(@event);
				}
			}
			return accepted;
		}
	}
}
