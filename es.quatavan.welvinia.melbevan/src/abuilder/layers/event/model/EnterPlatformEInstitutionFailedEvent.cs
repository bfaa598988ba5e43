/*
 * Failure counterpart of EnterPlatformEInstitutionEvent, declaring the same three parents and the
 * same String role accessors.
 */
using es.quatavan.welvinia.melbevan.common.events;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface EnterPlatformEInstitutionFailedEvent : 
		PlatformEInstitutionEvent, RegisteredFederationEvent, PlatformHelperEvent
	{
			void setRole(String str);
			
			String getRole();
	}
}
