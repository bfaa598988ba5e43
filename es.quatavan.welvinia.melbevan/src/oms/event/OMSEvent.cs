/*
 * Common root of these events, holding a creation time stamp in milliseconds and the object that
 * raised the event, both changeable after construction.
 */
using System;
using java.lang;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.oms.@event
{
	public abstract class OMSEvent : java.lang.Object
	{
		public virtual void  setTimeStamp(long timeStamp)
		{
			this.timeStamp = timeStamp;
		}
		
		public virtual long getTimeStamp()
		{
			return this.timeStamp;
		}
		
		public virtual void  setSource(object source)
		{
			this.source = source;
		}
		
		public virtual object getSource()
		{
			return this.source;
		}
		
		public OMSEvent(object source):this(global::java.lang.System.currentTimeMillis(), source)
		{
		}
		
		public OMSEvent(long timeStamp, object source)
		{
			this.timeStamp = timeStamp;
			this.source = source;
		}
		
		/// <summary>
		/// Chains through the one-argument constructor, giving a null source and the current
		/// wall-clock time.
		/// </summary>
		public OMSEvent():this(null)
		{
		}

		protected internal long timeStamp;

		protected internal object source;
	}
}
