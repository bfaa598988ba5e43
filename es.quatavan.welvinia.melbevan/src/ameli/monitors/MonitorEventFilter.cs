using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.monitors
{
	
	
	/// <summary>
	/// Filter narrowed to monitor events; it also inherits apply for plain MELBEVANEvent.
	/// </summary>
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter" })]
	public interface MonitorEventFilter : global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter
	{
		// Returns true when the event should be kept.
		bool apply(global::es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent me);
	}
}
