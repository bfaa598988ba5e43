/*
 * Base monitor event that pairs a timestamp, held by the parent class, with an optional
 * Performance; the started, finished and user-property events extend it. Equality, hashing and the
 * text dump each run the parent's version first and then fold in the performance, and subclasses
 * that add fields chain onto them the same way.
 */
using System;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.lang.reflect;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events
{
	public class PerformanceEvent : es.quatavan.welvinia.melbevan.ameli.monitors.DefaultMonitorEvent, PerformanceMonitorEvent, es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
	{
		protected internal Performance performance;

		public virtual Performance getPerformance()
		{
			return this.performance;
		}

		public PerformanceEvent()
		{
			this.performance = null;
		}

		public PerformanceEvent(long timeStamp, Performance performance) : 
			base(timeStamp)
		{
			this.performance = performance;
		}

		public PerformanceEvent(PerformanceEvent @event) : 
			base(@event)
		{
			// A null source is accepted and leaves the performance at its default, null.
			if (@event != null)
			{
				this.performance = @event.getPerformance();
			}
		}

		public virtual void setPerformance(Performance performance)
		{
			this.performance = performance;
		}

		public override bool equals(object @object)
		{
			if (base.equals(@object) && @object is PerformanceEvent)
			{
				PerformanceEvent performanceEvent = (PerformanceEvent)@object;
				// Two null performances count as equal; a null on only one side makes the events
				// unequal.
				if (this.performance == null)
				{
					return performanceEvent.getPerformance() == null;
				}
				return java.lang.Object.instancehelper_equals(this.performance, performanceEvent.getPerformance());
			}
			return false;
		}

		public override int hashCode()
		{
			// A null performance adds nothing, so such an event hashes to 31 times the parent's
			// hash.
			int hash = base.hashCode() * 31;
			if (this.performance != null)
			{
				hash += java.lang.Object.instancehelper_hashCode(this.performance);
			}
			return hash;
		}

		protected internal override void appendProperties(java.lang.StringBuffer buffer)
		{
			base.appendProperties(buffer);
			// Written after the parent's properties; a null performance is appended by
			// StringBuffer as the text null.
			buffer.append("\n  performance:\t");
			buffer.append(this.performance);
		}
	}
}
