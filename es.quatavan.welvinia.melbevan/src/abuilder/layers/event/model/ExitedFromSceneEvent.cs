/*
 * Agent interface event whose only own data is the scene node that was left, held as a
 * ConversationAttribute.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface ExitedFromSceneEvent : 
		AgentInterfaceEvent
	{
			void setSceneNode(ConversationAttribute ca);
			
			ConversationAttribute getSceneNode();
	}
}
