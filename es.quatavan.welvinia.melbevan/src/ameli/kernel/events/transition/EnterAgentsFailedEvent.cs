using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	/// <summary>
	/// Entering agents into a node failed.
	/// </summary>
	public interface EnterAgentsFailedEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.FailEvent, TransitionEvent
	{
	}
}
