/*
 * Institution interface event whose only own data is a protocol node, held as a
 * ConversationAttribute with a getter and setter.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface AccessTransitionNodesEvent : 
		EInstitutionInterfaceEvent
	{
			ConversationAttribute getProtocolNode();
			
			void setProtocolNode(ConversationAttribute ca);
	}
}
