/*
 * Describes a conversation event on a transition that names one agent by a plain string and
 * carries the synchronized ways as a WayAttribute array.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	
	
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent",
		"es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionEvent"
	})]
	public interface ExitedTransitionEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionEvent
	{
		global::es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] getSynchronizedWays();

		// The agent is identified by name here, whereas EnterTransitionEvent holds agents as
		// AgentAttribute objects.
		string getAgentName();

		void setAgentName(string str);

		void setSynchronizedWays(global::es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] waarr);
	}
}
