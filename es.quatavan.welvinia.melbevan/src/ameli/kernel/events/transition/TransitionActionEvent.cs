using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	/// <summary>
	/// An action performed in a transition.
	/// </summary>
	public interface TransitionActionEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ActionEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent, TransitionEvent
	{
	}
}
