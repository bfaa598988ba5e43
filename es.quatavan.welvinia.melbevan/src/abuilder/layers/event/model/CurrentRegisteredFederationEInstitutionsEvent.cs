/*
 * Event that is both a platform helper event and a registered federation event, carrying
 * institution names as a String array.
 */
using es.quatavan.welvinia.melbevan.common.events;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface CurrentRegisteredFederationEInstitutionsEvent : 
		PlatformHelperEvent, RegisteredFederationEvent
	{
			void setEInstitutions(String[] strarr);
			
			String[] getEInstitutions();
	}
}
