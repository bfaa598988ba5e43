/*
 * Agent interface event that pairs one protocol node with an array of transition nodes, all held
 * as ConversationAttribute values with paired setters and getters.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface CurrentAccessTransitionNodesEvent : 
		AgentInterfaceEvent
	{
			void setProtocolNode(ConversationAttribute ca);
			
			void setTransitions(ConversationAttribute[] caarr);

			ConversationAttribute getProtocolNode();
			
			ConversationAttribute[] getTransitions();
	}
}
