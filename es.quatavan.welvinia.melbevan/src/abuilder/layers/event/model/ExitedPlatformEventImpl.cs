/*
 * Represents ExitedPlatformEvent as a time-stamped subtype of PlatformHelperEventImpl with no
 * fields of its own. The parameterless constructor stamps the current time. Equality adds only an
 * interface check in front of the base comparison, and the text form shows the class label with
 * the time stamp.
 */
using java.lang;
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

using ExitedPlatformEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.ExitedPlatformEvent;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new System.String[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitedPlatformEvent" })]
	public class ExitedPlatformEventImpl:PlatformHelperEventImpl, ExitedPlatformEvent
	{
		[LineNumberTable(new byte[] { 31, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitedPlatformEventImpl(long timeStamp) : base(timeStamp)
		{
		}


		// Chains to the time-stamp constructor, using the current time in milliseconds since the
		// Unix epoch.
		[LineNumberTable(new byte[] { 20, 139 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitedPlatformEventImpl():this(java.lang.System.currentTimeMillis())
		{
		}


		[LineNumberTable(new byte[] { 51, 132, 162 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(System.Object object_Renamed)
		{
			if (((System.Object) this == object_Renamed))
			{
				return true;
			}
			// A null argument or another event type fails the interface test before the base
			// comparison runs.
			return ((object_Renamed is ExitedPlatformEvent) && base.equals(object_Renamed)?1:0) != 0;
		}



		[LineNumberTable(118), MethodImpl(MethodImplOptions.NoInlining)]
		public override System.String toString()
		{
			// For time stamp 42 the result is ExitedPlatformEvent(timeStamp:42).
			return new java.lang.StringBuilder().append("ExitedPlatformEvent").append("(timeStamp:").append(timeStamp).append(")").toString();
		}


	}
}
