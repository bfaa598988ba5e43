/*
 * A SetPropertyEvent that adds no state, so a request to change a simulator property is recognised
 * only by its class.
 */
using System;
using java.lang;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.oms.@event
{
	public class SetSimulatorPropertyEvent : SetPropertyEvent
	{
		public SetSimulatorPropertyEvent(object source, System.String propertyName, object value) : base(source, propertyName, value)
		{
		}
		
		public SetSimulatorPropertyEvent(System.String propertyName, object value) : base(propertyName, value)
		{
		}
		
		public SetSimulatorPropertyEvent(long timeStamp, object source, System.String propertyName, object value) : base(timeStamp, source, propertyName, value)
		{
		}
	}
}
