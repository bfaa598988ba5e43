/*
 * Agent interface event that pairs a scene node with its state, holding the state as a plain
 * String rather than a typed value.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface CurrentSceneStateEvent : 
		AgentInterfaceEvent
	{
			void setSceneNode(ConversationAttribute ca);

		    void setState(String str);
			
			ConversationAttribute getSceneNode();
			
			String getState();
	}
}
