/*
 * Reports a MAS property value; it adds no state, and its shorter constructors pass the current
 * wall-clock time and, where none is given, a null source.
 */
using System;
using java.lang;

namespace es.quatavan.welvinia.melbevan.oms.@event
{
	public class MASPropertyValueEvent : PropertyValueEvent
	{
		public MASPropertyValueEvent(object source, System.String propertyName, object value) : base(global::java.lang.System.currentTimeMillis(), source, propertyName, value)
		{
		}
		
		public MASPropertyValueEvent(System.String propertyName, object value) : base(global::java.lang.System.currentTimeMillis(), null, propertyName, value)
		{
		}
		
		public MASPropertyValueEvent(long timeStamp, object source, System.String propertyName, object value) : base(timeStamp, source, propertyName, value)
		{
		}
	}
}
