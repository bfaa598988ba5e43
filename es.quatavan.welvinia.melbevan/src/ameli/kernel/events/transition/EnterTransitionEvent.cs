/*
 * Describes an event carrying a source conversation, an array of agents and protocol properties,
 * each through a getter and setter. Its base list makes it at once an agent event, an action
 * event, a conversation event and a transition event. Because it extends MELBEVANEvent, every
 * implementation also carries a timestamp.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.ameli.kernel.events.AgentEvent",
		"es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionActionEvent"
	})]
	public interface EnterTransitionEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.AgentEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionActionEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ActionEvent, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionEvent
	{
		global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getFrom();

		global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] getAgents();

		// Protocol properties travel here as a Property array. ExitedSubPerformativeStructureEvent
		// uses the same accessor names over a java.util.List, so code that moves values between
		// the two has to convert.
		void setProtocolProperties(global::es.quatavan.welvinia.melbevan.common.model.Property[] parr);

		void setFrom(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute ca);

		void setAgents(global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] aaarr);

		global::es.quatavan.welvinia.melbevan.common.model.Property[] getProtocolProperties();
	}
}
