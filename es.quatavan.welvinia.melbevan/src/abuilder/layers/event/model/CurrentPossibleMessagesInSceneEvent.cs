/*
 * Agent interface event that pairs a scene node, held as a ConversationAttribute, with an array of
 * SceneMessage values, each written and read through its own accessor.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface CurrentPossibleMessagesInSceneEvent : 
		AgentInterfaceEvent
	{
			void setSceneNode(ConversationAttribute ca);
			
			void setMessages(SceneMessage[] smarr);
			
			ConversationAttribute getSceneNode();
			
			SceneMessage[] getMessages();
	}
}
