/*
 * Base for events that carry a property name together with a value of any type; null is accepted
 * for the source, name and value, since nothing here checks them.
 */
using System;
using java.lang;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.oms.@event
{
	public abstract class PropertyValueEvent : OMSEvent
	{
		public virtual System.String getPropertyName()
		{
			return this.propertyName;
		}
		
		public virtual object getValue()
		{
			return this.value;
		}
		
		/// <summary>
		/// The other constructors funnel into this one, filling in the current time and, when it is
		/// not given, a null source.
		/// </summary>
		public PropertyValueEvent(long timeStamp, object source, System.String propertyName, object value):base(timeStamp, source)
		{
			this.propertyName = propertyName;
			this.value = value;
		}
		
		/// <summary>
		/// With no source given, getSource later returns null.
		/// </summary>
		public PropertyValueEvent(System.String propertyName, object value):this(global::java.lang.System.currentTimeMillis(), null, propertyName, value)
		{
		}
		
		public PropertyValueEvent(object source, System.String propertyName, object value):this(global::java.lang.System.currentTimeMillis(), source, propertyName, value)
		{
		}
		
		public virtual void  setPropertyName(System.String propertyName)
		{
			this.propertyName = propertyName;
		}
		
		public virtual void  setValue(object value)
		{
			this.value = value;
		}

		protected internal System.String propertyName;

		protected internal object value;
	}
}
