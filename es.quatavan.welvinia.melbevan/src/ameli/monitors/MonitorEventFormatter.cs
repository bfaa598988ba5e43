/*
 * Turns a monitor event into an untyped object, so each caller must know which type a given
 * implementation returns.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.monitors
{
	
	
	public interface MonitorEventFormatter
	{
		object format(global::es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent me);
	}
}
