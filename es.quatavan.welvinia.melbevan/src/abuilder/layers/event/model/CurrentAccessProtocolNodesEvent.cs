/*
 * Agent interface event that pairs a transition node with a WayAttribute array, each set and read
 * through its own setter and getter.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface CurrentAccessProtocolNodesEvent : 
		AgentInterfaceEvent
	{
			void setTransitionNode(ConversationAttribute ca);
			
			void setWays(WayAttribute[] waarr);

			ConversationAttribute getTransitionNode();
			
			WayAttribute[] getWays();
	}
}
