/*
 * Describes a transition action event that names one agent by string and lists ways as a
 * WayAttribute array. It declares the same agent name accessors as ExitedTransitionEvent, but its
 * array accessors are getWays and setWays rather than the synchronized ways pair. Its base list
 * also makes it an action event, a conversation event and a timestamped MELBEVANEvent.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	
	
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionActionEvent" })]
	public interface MoveToScenesEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionActionEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ActionEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionEvent
	{
		global::es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] getWays();

		void setAgentName(string str);

		string getAgentName();

		void setWays(global::es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] waarr);
	}
}
