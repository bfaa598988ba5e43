/*
 * Federation helper event that carries the platform and the federation as Strings, each through
 * its own setter and getter.
 */
using es.quatavan.welvinia.melbevan.common.events;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface EnteredFederationEvent : 
		FederationHelperEvent
	{
	    void setPlatform(String str);

        void setFederation(String str);

        String getPlatform();

        String getFederation();
	}
}
