/*
 * Factory with one build method, taking no arguments, per federation helper event. The events
 * cover entering and exiting the federation, listing, accessing and entering federated
 * institutions, and the two wrapper events. Callers fill in each returned event through its
 * setters.
 */
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface FederationHelperEventFactory
	{
	    /// <summary>
	    /// The returned event wraps an AgentInterfaceEvent that the caller sets through
	    /// setAgentInterfaceEvent.
	    /// </summary>
	    FederatedAgentInterfaceEvent buildFederatedAgentInterfaceEvent();

		EnteredFederationEvent buildEnteredFederationEvent();
		
		EnterFederationFailedEvent buildEnterFederationFailedEvent();

		ExitedFederationEvent buildExitedFederationEvent();

		ExitFederationFailedEvent buildExitFederationFailedEvent();

		CurrentFederatedEInstitutionsEvent buildCurrentFederatedEInstitutionsEvent();

		EnteredFederatedEInstitutionEvent buildEnteredFederatedEInstitutionEvent();

		EnterFederatedEInstitutionFailedEvent buildEnterFederatedEInstitutionFailedEvent();
        
		FederatedEInstitutionInterfaceEvent buildFederatedEInstitutionInterfaceEvent();

		EnterFederationEvent buildEnterFederationEvent();

		ExitFederationEvent buildExitFederationEvent();

		AccessFederatedEInstitutionsEvent buildAccessFederatedEInstitutionsEvent();

		EnterFederatedEInstitutionEvent buildEnterFederatedEInstitutionEvent();
	}
}
