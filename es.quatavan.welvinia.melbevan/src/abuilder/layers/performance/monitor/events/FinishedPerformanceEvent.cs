/*
 * Marks that a performance ended; it adds no state, so equality, hashing and text output all come
 * from PerformanceEvent.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events
{
	public class FinishedPerformanceEvent : PerformanceEvent
	{
		public FinishedPerformanceEvent(long timeStamp, Performance performance) : 
			base(timeStamp, performance)
		{
		}

		public FinishedPerformanceEvent()
		{
		}

		public FinishedPerformanceEvent(FinishedPerformanceEvent @event) : 
			base(@event)
		{
		}
	}
}
