using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	/// <summary>
	/// An agent joined the transition: the answer to a JoinTransitionEvent.
	/// </summary>
	public interface JoinedTransitionEvent : EnteredTransitionEvent
	{
	}
}
