/*
 * Federation helper event that carries institution names as a plain String array through a setter
 * and getter.
 */
using es.quatavan.welvinia.melbevan.common.events;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface CurrentFederatedEInstitutionsEvent : 
		FederationHelperEvent
	{
			void setEInstitutions(String[] strarr);
			
			String[] getEInstitutions();
	}
}
