/*
 * Institution interface event whose only own data is a transition node, held as a
 * ConversationAttribute with a getter and setter.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface AccessProtocolNodesEvent : 
		EInstitutionInterfaceEvent
	{
			ConversationAttribute getTransitionNode();
			
			void setTransitionNode(ConversationAttribute ca);
	}
}
