/*
 * Event that is at once a platform institution, registered federation and platform helper event,
 * whose only own data is a String role.
 */
using es.quatavan.welvinia.melbevan.common.events;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface EnterPlatformEInstitutionEvent : 
		PlatformEInstitutionEvent, RegisteredFederationEvent, PlatformHelperEvent
	{
			String getRole();
			
			void setRole(String str);
	}
}
