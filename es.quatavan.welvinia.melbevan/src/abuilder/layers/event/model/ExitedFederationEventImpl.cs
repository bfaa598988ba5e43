/*
 * Represents ExitedFederationEvent as a time-stamped subtype of FederationHelperEventImpl with no
 * fields of its own. The parameterless constructor stamps the current time. Equality adds only an
 * interface check in front of the base comparison, and the text form shows the class label and the
 * time stamp.
 */
using java.lang;
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

using ExitedFederationEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.ExitedFederationEvent;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new System.String[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitedFederationEvent" })]
	public class ExitedFederationEventImpl:FederationHelperEventImpl, ExitedFederationEvent
	{
		[LineNumberTable(new byte[] { 31, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitedFederationEventImpl(long timeStamp) : base(timeStamp)
		{
		}


		// Chains to the time-stamp constructor, passing the current time in milliseconds since the
		// Unix epoch.
		[LineNumberTable(new byte[] { 20, 139 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitedFederationEventImpl():this(java.lang.System.currentTimeMillis())
		{
		}


		[LineNumberTable(new byte[] { 51, 132, 162 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(System.Object object_Renamed)
		{
			if (((System.Object) this == object_Renamed))
			{
				return true;
			}
			// Another event type or a null argument fails the interface test, so the base
			// comparison is not reached.
			return ((object_Renamed is ExitedFederationEvent) && base.equals(object_Renamed)?1:0) != 0;
		}



		[LineNumberTable(118), MethodImpl(MethodImplOptions.NoInlining)]
		public override System.String toString()
		{
			// For time stamp 42 the result is ExitedFederationEvent(timeStamp:42).
			return new java.lang.StringBuilder().append("ExitedFederationEvent").append("(timeStamp:").append(timeStamp).append(")").toString();
		}


	}
}
