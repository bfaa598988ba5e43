/*
 * Institution interface event whose only own data is the scene node to leave, held as a
 * ConversationAttribute.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface ExitFromSceneEvent : 
		EInstitutionInterfaceEvent
	{
			ConversationAttribute getSceneNode();
			
			void setSceneNode(ConversationAttribute ca);
	}
}
