/*
 * Declares, over AgentAttribute keys, the agent operations that SynchronizedMoveToScenesEvent
 * declares over name strings: listing agents and pairing each with a long through getFrom,
 * putAgent and removeAgent. Unlike that event, it is also a transition action event, and it has no
 * synchronized ways.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	
	
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionActionEvent" })]
	public interface TransitionSynchronizedActionEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionActionEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ActionEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionEvent
	{
		global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] getAgents();

		// getFrom and removeAgent both return a long for the given agent. What that long denotes
		// is left to implementations.
		long getFrom(global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute aa);

		bool putAgent(long l, global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute aa);

		long removeAgent(global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute aa);
	}
}
