using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.common.events
{
	/// <summary>
	/// Marks an event that reports an action the institution refused or that could not be done.
	/// </summary>
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent" })]
	public interface MELBEVANFailedEvent : MELBEVANEvent
	{
	}
}
