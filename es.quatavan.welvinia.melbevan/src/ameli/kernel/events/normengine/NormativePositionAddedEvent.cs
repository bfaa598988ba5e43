/*
 * Monitor event announcing that a normative position was added, holding the position and a
 * timestamp. Constructors chain down to the two-argument form, which passes position first and
 * time second to its base. That order is the reverse of the conversation-based actions beside it.
 * equals adds a type test to the base comparison and hashCode is inherited.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using java.io;
using java.util;
using java.lang;
using Debug = System.Diagnostics.Debug;
using es.quatavan.welvinia.melbevan.ameli.norms;
using es.quatavan.welvinia.melbevan.ameli.monitors;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent" })]
	public class NormativePositionAddedEvent : DefaultNormativePositionEvent, MonitorEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NormativePositionAddedEvent(NormativePosition position)
			: this(position, java.lang.System.currentTimeMillis())
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NormativePositionAddedEvent(NormativePosition position, long time)
			: base(position, time)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NormativePositionAddedEvent()
			: this(null)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			// A removed event for the same position and time is not equal, because the type test
			// fails.
			return @object is NormativePositionAddedEvent && base.equals(@object) ? true : false;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return $"NormativePositionAddedEvent [normativePosition={(object) normativePosition ?? "null"}, timeStamp={this.timeStamp}]";
		}
	}
}
