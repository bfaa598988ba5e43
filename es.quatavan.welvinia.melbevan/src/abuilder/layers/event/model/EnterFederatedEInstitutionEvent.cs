/*
 * Federated institution event that adds a role, held as a String, to the institution name
 * inherited from FederatedEInstitutionEvent.
 */
using es.quatavan.welvinia.melbevan.common.events;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface EnterFederatedEInstitutionEvent : 
		FederatedEInstitutionEvent, FederationHelperEvent
	{
			String getRole();
			
			void setRole(String str);
	}
}
