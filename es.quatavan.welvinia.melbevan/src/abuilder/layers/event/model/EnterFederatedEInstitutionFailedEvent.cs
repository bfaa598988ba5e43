/*
 * Failure counterpart of EnterFederatedEInstitutionEvent, with the same inherited institution name
 * and the same String role accessors.
 */
using es.quatavan.welvinia.melbevan.common.events;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface EnterFederatedEInstitutionFailedEvent : 
		FederatedEInstitutionEvent, FederationHelperEvent
	{
			void setRole(String str);

			String getRole();
	}
}
