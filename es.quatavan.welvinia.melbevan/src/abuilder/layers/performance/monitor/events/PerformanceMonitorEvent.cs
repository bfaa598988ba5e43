namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events
{
	/// <summary>
	/// Marks the monitor events that come from the performance layer (performance started or
	/// finished, user properties, scene state changes and failures), which the performance
	/// monitor formats and draws with icons of their own.
	/// </summary>
	public interface PerformanceMonitorEvent
	{
	}
}
