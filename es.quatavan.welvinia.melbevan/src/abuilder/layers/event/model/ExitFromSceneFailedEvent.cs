/*
 * Agent interface event for a failed scene exit, which pairs the scene node with a Reason for the
 * failure.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface ExitFromSceneFailedEvent : 
		AgentInterfaceEvent
	{
			void setSceneNode(ConversationAttribute ca);
			
			void setReason(Reason r);
			
			ConversationAttribute getSceneNode();
			
			Reason getReason();
	}
}
