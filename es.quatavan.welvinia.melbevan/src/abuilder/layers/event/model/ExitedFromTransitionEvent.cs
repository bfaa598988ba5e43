/*
 * Agent interface event whose only own data is the transition node that was left, held as a
 * ConversationAttribute.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface ExitedFromTransitionEvent : 
		AgentInterfaceEvent
	{
			void setTransitionNode(ConversationAttribute ca);
			
			ConversationAttribute getTransitionNode();
	}
}
