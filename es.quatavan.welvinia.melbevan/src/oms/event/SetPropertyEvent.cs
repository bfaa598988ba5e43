/*
 * Base for requests to assign a value to a named property; it holds the same name and value pair
 * as PropertyValueEvent but is a separate type, so handlers can tell the two kinds apart by class.
 */
using System;
using java.lang;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.oms.@event
{
	public abstract class SetPropertyEvent : OMSEvent
	{
		public virtual object getValue()
		{
			return this.value;
		}
		
		public virtual System.String getPropertyName()
		{
			return this.propertyName;
		}
		
		/// <summary>
		/// Every other constructor ends here; the shorter ones supply the current wall-clock time
		/// and, when none is passed, a null source.
		/// </summary>
		public SetPropertyEvent(long timeStamp, object source, System.String propertyName, object value):base(timeStamp, source)
		{
			this.propertyName = propertyName;
			this.value = value;
		}
		
		public SetPropertyEvent(System.String propertyName, object value):this(global::java.lang.System.currentTimeMillis(), null, propertyName, value)
		{
		}
		
		public SetPropertyEvent(object source, System.String propertyName, object value):this(global::java.lang.System.currentTimeMillis(), source, propertyName, value)
		{
		}
		
		/// <summary>
		/// Name and value can both be replaced after construction, so a handler may see different
		/// values than the sender set.
		/// </summary>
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
