/*
 * Platform counterpart of EnteredFederatedEInstitutionEvent, with the same initial node and String
 * role accessors but the three platform-related parents.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface EnteredPlatformEInstitutionEvent : 
		PlatformEInstitutionEvent, RegisteredFederationEvent, PlatformHelperEvent
	{
			void setInitialNode(ConversationAttribute ca);

			void setRole(String str);
			
			ConversationAttribute getInitialNode();
			
			String getRole();
	}
}
