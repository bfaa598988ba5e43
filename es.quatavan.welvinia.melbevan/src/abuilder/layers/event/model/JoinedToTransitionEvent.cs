/*
 * Agent interface event for a completed join. It holds the protocol node, the transition node and
 * the AgentAttribute array of the agents, each through a setter and a getter.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface JoinedToTransitionEvent : 
		AgentInterfaceEvent
	{
			void setProtocolNode(ConversationAttribute ca); 

			void setTransitionNode(ConversationAttribute ca);

			void setAgents(AgentAttribute[] aaarr);

			ConversationAttribute getProtocolNode();

			ConversationAttribute getTransitionNode();

			AgentAttribute[] getAgents();
	}
}
