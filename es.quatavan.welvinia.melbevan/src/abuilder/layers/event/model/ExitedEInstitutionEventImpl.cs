/*
 * Represents ExitedEInstitutionEvent with no data beyond the time stamp kept by
 * AgentInterfaceEventImpl. The parameterless constructor stamps the current time. Equality and the
 * text form add only an interface check and a class label to what the base provides.
 */
using java.lang;
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

using ExitedEInstitutionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.ExitedEInstitutionEvent;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new System.String[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitedEInstitutionEvent" })]
	public class ExitedEInstitutionEventImpl:AgentInterfaceEventImpl, ExitedEInstitutionEvent
	{
		// Uses the current wall-clock time, in milliseconds since the Unix epoch, as the time
		// stamp.
		[LineNumberTable(new byte[] { 20, 139 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitedEInstitutionEventImpl():this(java.lang.System.currentTimeMillis())
		{
		}


		[LineNumberTable(new byte[] { 31, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitedEInstitutionEventImpl(long timeStamp) : base(timeStamp)
		{
		}


		[LineNumberTable(new byte[] { 51, 132, 162 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(System.Object object_Renamed)
		{
			if (((System.Object) this == object_Renamed))
			{
				return true;
			}
			// Requires the matching event interface before deferring to the base comparison, so a
			// null argument or another event type yields false.
			return ((object_Renamed is ExitedEInstitutionEvent) && base.equals(object_Renamed)?1:0) != 0;
		}



		[LineNumberTable(118), MethodImpl(MethodImplOptions.NoInlining)]
		public override System.String toString()
		{
			// For time stamp 42 the result is ExitedEInstitutionEvent(timeStamp:42).
			return new java.lang.StringBuilder().append("ExitedEInstitutionEvent").append("(timeStamp:").append(timeStamp).append(")").toString();
		}


	}
}
