/*
 * Institution event that is also a federation helper event and adds an institution name held as a
 * String.
 */
using es.quatavan.welvinia.melbevan.common.events;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface FederatedEInstitutionEvent : 
		EInstitutionEvent, FederationHelperEvent
	{
			void setEInstitution(String str);

			String getEInstitution();
	}
}
