/*
 * Agent interface event for a failed join. It holds the protocol node, the transition node, the
 * agents of the attempt and a Reason, each through a setter and a getter.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface JoinToTransitionFailedEvent : 
		AgentInterfaceEvent
	{
			void setProtocolNode(ConversationAttribute ca);

			void setTransitionNode(ConversationAttribute ca);

			void setAgents(AgentAttribute[] aaarr);
			
			void setReason(Reason r);

			ConversationAttribute getProtocolNode();

			ConversationAttribute getTransitionNode();

			AgentAttribute[] getAgents();
			
			Reason getReason();
	}
}
