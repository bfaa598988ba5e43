using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	/// <summary>
	/// Moving from the transition to scenes failed.
	/// </summary>
	public interface MoveToScenesFailedEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.FailEvent, TransitionEvent
	{
	}
}
