/*
 * Represents a completed exit from a registered federation as a thin subtype of
 * RegisteredFederationEventImpl with no state of its own. Its constructors forward the federation
 * name and optional time stamp to the base class. Equality requires this event interface before
 * deferring to the base comparison, and the text form prints only the label and time stamp.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

using ExitedRegisteredFederationEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.ExitedRegisteredFederationEvent;
using RegisteredFederationEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.RegisteredFederationEvent;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new System.String[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitedRegisteredFederationEvent" })]
	public class ExitedRegisteredFederationEventImpl:RegisteredFederationEventImpl, ExitedRegisteredFederationEvent
	{
		// Relies on the base class's parameterless constructor for the federation name and the
		// time stamp.
		[LineNumberTable(new byte[] { 19, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitedRegisteredFederationEventImpl()
		{
		}


		[LineNumberTable(new byte[] { 31, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitedRegisteredFederationEventImpl(System.String federation) : base(federation)
		{
		}


		[LineNumberTable(new byte[] { 46, 136 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitedRegisteredFederationEventImpl(long timeStamp, System.String federation) : base(timeStamp, federation)
		{
		}


		[LineNumberTable(new byte[] { 66, 132, 162 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(System.Object object_Renamed)
		{
			// The same reference returns true without running the type test or the base
			// comparison.
			if (((System.Object) this == object_Renamed))
			{
				return true;
			}
			// Returns true only when the other object implements this interface and the base
			// comparison matches. A null argument fails the type test.
			return ((object_Renamed is ExitedRegisteredFederationEvent) && base.equals(object_Renamed)?1:0) != 0;
		}



		[LineNumberTable(133), MethodImpl(MethodImplOptions.NoInlining)]
		public override System.String toString()
		{
			// The federation name is not printed. For time stamp 42 the result is
			// ExitedRegisteredFederationEvent(timeStamp:42).
			return new java.lang.StringBuilder().append("ExitedRegisteredFederationEvent").append("(timeStamp:").append(timeStamp).append(")").toString();
		}


	}
}
