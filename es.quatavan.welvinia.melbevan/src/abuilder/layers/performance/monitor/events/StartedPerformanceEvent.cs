/*
 * Marks that a performance began; it carries only the base timestamp and performance, and adds no
 * fields or overrides.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events
{
	public class StartedPerformanceEvent : PerformanceEvent
	{
		public StartedPerformanceEvent(long timeStamp, Performance performance) : 
			base(timeStamp, performance)
		{
		}

		public StartedPerformanceEvent()
		{
		}

		public StartedPerformanceEvent(StartedPerformanceEvent @event) : 
			base(@event)
		{
		}
	}
}
