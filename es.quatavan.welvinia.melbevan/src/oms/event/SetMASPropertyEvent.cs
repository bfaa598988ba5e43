/*
 * A SetPropertyEvent that adds no state, so a request to change a MAS property is distinguished
 * only by its class.
 */
using System;
using java.lang;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.oms.@event
{
	public class SetMASPropertyEvent : SetPropertyEvent
	{
		public SetMASPropertyEvent(object source, System.String propertyName, object value) : base(source, propertyName, value)
		{
		}
		
		public SetMASPropertyEvent(System.String propertyName, object value) : base(propertyName, value)
		{
		}
		
		public SetMASPropertyEvent(long timeStamp, object source, System.String propertyName, object value) : base(timeStamp, source, propertyName, value)
		{
		}
	}
}
