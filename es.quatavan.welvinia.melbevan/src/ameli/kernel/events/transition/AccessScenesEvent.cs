using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	/// <summary>
	/// An agent asks which scenes it can reach from the transition.
	/// </summary>
	public interface AccessScenesEvent : TransitionEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.QueryEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent
	{
	}
}
