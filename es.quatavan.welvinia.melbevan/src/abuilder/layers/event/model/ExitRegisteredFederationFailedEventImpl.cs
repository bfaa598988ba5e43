/*
 * Represents a failed exit from a registered federation as a thin subtype of
 * RegisteredFederationEventImpl that adds no state of its own. Its constructors hand the
 * federation name and optional time stamp straight to the base class. Equality narrows the base
 * comparison to objects of this event interface, and the text form reports only the time stamp.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

using ExitRegisteredFederationFailedEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.ExitRegisteredFederationFailedEvent;
using RegisteredFederationEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.RegisteredFederationEvent;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new System.String[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitRegisteredFederationFailedEvent" })]
	public class ExitRegisteredFederationFailedEventImpl:RegisteredFederationEventImpl, ExitRegisteredFederationFailedEvent
	{
		[LineNumberTable(new byte[] { 19, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitRegisteredFederationFailedEventImpl()
		{
		}


		[LineNumberTable(new byte[] { 31, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitRegisteredFederationFailedEventImpl(System.String federation) : base(federation)
		{
		}


		[LineNumberTable(new byte[] { 46, 136 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitRegisteredFederationFailedEventImpl(long timeStamp, System.String federation) : base(timeStamp, federation)
		{
		}


		[LineNumberTable(new byte[] { 66, 132, 162 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(System.Object object_Renamed)
		{
			// The same reference returns true at once, before any type test or base comparison.
			if (((System.Object) this == object_Renamed))
			{
				return true;
			}
			// Returns true only when the other object implements this event interface and the base
			// comparison also matches. A null argument fails the type test, and the base
			// comparison is never reached.
			return ((object_Renamed is ExitRegisteredFederationFailedEvent) && base.equals(object_Renamed)?1:0) != 0;
		}



		[LineNumberTable(133), MethodImpl(MethodImplOptions.NoInlining)]
		public override System.String toString()
		{
			// The federation name is left out of the text. For time stamp 42 the result is
			// ExitRegisteredFederationFailedEvent(timeStamp:42).
			return new java.lang.StringBuilder().append("ExitRegisteredFederationFailedEvent").append("(timeStamp:").append(timeStamp).append(")").toString();
		}


	}
}
