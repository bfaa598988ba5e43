/*
 * Base for requests naming a property whose value is wanted; it keeps only the name, while
 * OMSEvent holds the time stamp and source.
 */
using System;
using java.lang;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.oms.@event
{
	public abstract class GetPropertyEvent : OMSEvent
	{
		public virtual System.String getPropertyName()
		{
			return this.propertyName;
		}
		
		public GetPropertyEvent(long timeStamp, object source, System.String propertyName):base(timeStamp, source)
		{
			this.propertyName = propertyName;
		}
		
		/// <summary>
		/// Source is null and the time stamp is the current wall-clock time in milliseconds since
		/// the epoch.
		/// </summary>
		public GetPropertyEvent(System.String propertyName):this(global::java.lang.System.currentTimeMillis(), null, propertyName)
		{
		}
		
		public GetPropertyEvent(object source, System.String propertyName):this(global::java.lang.System.currentTimeMillis(), source, propertyName)
		{
		}
		
		public virtual void  setPropertyName(System.String propertyName)
		{
			this.propertyName = propertyName;
		}
		
		protected internal System.String propertyName;
	}
}
