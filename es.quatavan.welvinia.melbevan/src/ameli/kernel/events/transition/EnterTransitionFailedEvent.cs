using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	/// <summary>
	/// Entering the transition failed.
	/// </summary>
	public interface EnterTransitionFailedEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.FailEvent, TransitionEvent
	{
	}
}
