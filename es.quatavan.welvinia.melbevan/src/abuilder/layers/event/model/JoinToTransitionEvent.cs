/*
 * Institution interface event that names a protocol node, a transition node and an AgentAttribute
 * array of agents; JoinedToTransitionEvent and JoinToTransitionFailedEvent carry the same three
 * values.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface JoinToTransitionEvent : 
		EInstitutionInterfaceEvent
	{
		ConversationAttribute getProtocolNode();

		ConversationAttribute getTransitionNode();

		AgentAttribute[] getAgents();

		void setProtocolNode(ConversationAttribute ca);

		void setTransitionNode(ConversationAttribute ca);

		void setAgents(AgentAttribute[] aaarr);
	}
}
