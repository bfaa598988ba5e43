/*
 * Extends MonitorEventListener with three lifecycle calls, active, inactive and kill, on top of
 * received. The contract fixes no order among them.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool
{
	
	
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventListener" })]
	public interface SimpleListener : global::es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventListener, global::java.util.EventListener
	{
		void active();

		void inactive();

		void kill();
	}
}
