/*
 * Institution interface event that pairs a transition node with an array of WayAttribute values,
 * the same data that CurrentAccessProtocolNodesEvent holds.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface MoveToProtocolNodesEvent : 
		EInstitutionInterfaceEvent
	{
			ConversationAttribute getTransitionNode();
			
			WayAttribute[] getWays();

			void setTransitionNode(ConversationAttribute ca);
			
			void setWays(WayAttribute[] waarr);
	}
}
