/*
 * Carries two times: the inherited time stamp, which is the wall-clock time of creation, and
 * timerTimeStamp, the simulated clock value, which TimerController sets to currentTime after each
 * step.
 */
using java.lang;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.oms.@event
{
	public class TimerEvent : OMSEvent
	{
		public virtual void  setTimerTimeStamp(long timerTimeStamp)
		{
			this.timerTimeStamp = timerTimeStamp;
		}
		
		public virtual long getTimerTimeStamp()
		{
			return this.timerTimeStamp;
		}
		
		/// <summary>
		/// For example, a step from 1000 to 2000 gives timerTimeStamp 2000, while the time stamp is
		/// the current milliseconds.
		/// </summary>
		public TimerEvent(object source, long timerTimeStamp):this(global::java.lang.System.currentTimeMillis(), source, timerTimeStamp)
		{
		}
		
		public TimerEvent(long timeStamp, object source, long timerTimeStamp):base(timeStamp, source)
		{
			this.timerTimeStamp = timerTimeStamp;
		}
		
		public TimerEvent(long timerTimeStamp):this(global::java.lang.System.currentTimeMillis(), null, timerTimeStamp)
		{
		}

		protected internal long timerTimeStamp;
	}
}
