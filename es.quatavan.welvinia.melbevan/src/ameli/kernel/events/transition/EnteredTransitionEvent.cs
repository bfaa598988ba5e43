using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	/// <summary>
	/// An agent entered the transition: the answer to an EnterTransitionEvent.
	/// </summary>
	public interface EnteredTransitionEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent, TransitionEvent
	{
	}
}
