using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.monitors
{
	/// <summary>
	/// An event seen by a monitor (platform, federation, institution, scene, agent…); it carries
	/// the time stamp of its MELBEVAN event. Implemented by DefaultMonitorEvent.
	/// </summary>
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent" })]
	public interface MonitorEvent : global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
	{
	}
}
