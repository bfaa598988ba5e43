/*
 * A java.util.EventListener with a single callback, received, that is called with a monitor event.
 * SimpleListener extends it.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.monitors
{
	
	
	[Implements(new string[] { "java.util.EventListener" })]
	public interface MonitorEventListener : global::java.util.EventListener
	{
		void received(global::es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent me);
	}
}
