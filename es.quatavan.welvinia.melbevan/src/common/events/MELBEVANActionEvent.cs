using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.common.events
{
	/// <summary>
	/// Marks an event that reports an action an agent did (entering, leaving, moving, saying);
	/// the time stamp comes from MELBEVANEvent.
	/// </summary>
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent" })]
	public interface MELBEVANActionEvent : MELBEVANEvent
	{
	}
}
