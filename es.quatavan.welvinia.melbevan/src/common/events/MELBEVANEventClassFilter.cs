/*
 * Filters events by runtime type. apply tests each event against one stored java.lang.Class with
 * isInstance, so a filter for a base type also accepts derived events. The class is set at
 * construction or replaced later through setEventsClass. equals and hashCode both derive from that
 * single field, so changing it while the filter sits in a hash-based collection changes its hash.
 */
using System;

namespace es.quatavan.welvinia.melbevan.common.events {
	/// <summary>
	/// Matches events that are instances of a given class, including subclasses.
	/// </summary>
	[global::IKVM.Attributes.ImplementsAttribute(new string[] {
		"es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter"})]
	public class MELBEVANEventClassFilter : global::java.lang.Object, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter
	{
		// The only state of the filter; it may be null, and apply, equals and hashCode all branch
		// on that case.
		protected internal global::java.lang.Class clazz;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				38,
				136,
				135
			})]
		public MELBEVANEventClassFilter(global::java.lang.Class clazz)
		{
			// Routes through the virtual setter, so a subclass override of setEventsClass runs
			// during construction.
			setEventsClass(clazz);
		}
		
		public virtual void setEventsClass(global::java.lang.Class clazz)
		{
			this.clazz = clazz;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				112,
				131,
				130,
				136,
				205
			})]
		public virtual bool equalsEventsClass(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventClassFilter filter)
		{
			// A null argument never equals a filter, even one whose class is null.
			if (filter == null)
			{
				return false;
			}
			// A null class equals only another null class, keeping equals symmetric with hashCode.
			if (clazz == null)
			{
				return (filter.getEventsClass() == null) ? true : false;
			}
			return global::java.lang.Object.instancehelper_equals(clazz, filter.getEventsClass());
		}
		
		public virtual global::java.lang.Class getEventsClass()
		{
			return clazz;
		}
		
		// Passing null gives a filter that rejects every event until setEventsClass supplies a
		// class.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				28,
				135
			})]
		public MELBEVANEventClassFilter() : this(null)
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				83,
				132,
				130,
				136,
				135,
				202
			})]
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			// Because the test is an is-check, a subclass instance holding the same class compares
			// equal to a base instance.
			if (@object is global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventClassFilter)
			{
				global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventClassFilter classFilter = (global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventClassFilter) @object;
				return this.equalsEventsClass(classFilter);
			}
			return false;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				160,
				74,
				130,
				101,
				136,
				174
			})]
		public override int hashCode()
		{
			int hash = 1;
			// 1 * 31 gives 31; with a class set the result is 31 plus that class's hash, so a
			// class hashing to h yields 31 + h.
			hash *= 31;
			// A null class hashes to 31, matching equal null-class filters.
			if (clazz != null)
			{
				hash += global::java.lang.Object.instancehelper_hashCode(clazz);
			}
			return hash;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				160,
				99,
				139,
				194
			})]
		public virtual bool apply(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent @event)
		{
			// With no class set the filter matches nothing, so the no-argument constructor gives a
			// filter that rejects every event.
			if (clazz == null || @event == null)
			{
				return false;
			}
			// isInstance is true for the class itself and any subclass or implementing type, and
			// the earlier null check keeps a null event from reaching it.
			return clazz.isInstance(@event);
		}
	}
}
