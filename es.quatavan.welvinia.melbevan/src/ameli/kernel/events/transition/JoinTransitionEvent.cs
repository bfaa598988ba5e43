using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	/// <summary>
	/// An agent asks to join the transition (and wait there for the others).
	/// </summary>
	public interface JoinTransitionEvent : EnterTransitionEvent
	{
	}
}
