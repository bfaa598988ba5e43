/*
 * Agent interface event that pairs a scene node with the AgentAttribute of an agent entering it;
 * its members match those of ExitedAgentFromSceneEvent.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface EnteredAgentInSceneEvent : 
		AgentInterfaceEvent
	{
			void setSceneNode(ConversationAttribute ca);
			
			void setAgent(AgentAttribute aa);
			
			ConversationAttribute getSceneNode();
			
			AgentAttribute getAgent();
	}
}
