/*
 * Federated institution event for an entry that adds an initial node, held as a
 * ConversationAttribute, and a String role to the inherited institution name.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface EnteredFederatedEInstitutionEvent : 
		FederatedEInstitutionEvent, FederationHelperEvent
	{
			void setInitialNode(ConversationAttribute ca);

			void setRole(String str);
			
			ConversationAttribute getInitialNode();
			
			String getRole();
	}
}
