/*
 * A GetPropertyEvent that adds no state, so a simulator property request is recognised by its
 * class rather than by any field.
 */
using System;
using java.lang;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.oms.@event
{
	public class GetSimulatorPropertyEvent : GetPropertyEvent
	{
		public GetSimulatorPropertyEvent(object source, System.String propertyName) : base(source, propertyName)
		{
		}
		
		public GetSimulatorPropertyEvent(System.String propertyName) : base(propertyName)
		{
		}
		
		public GetSimulatorPropertyEvent(long timeStamp, object source, System.String propertyName) : base(timeStamp, source, propertyName)
		{
		}
	}
}
