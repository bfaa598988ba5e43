/*
 * Federation helper event that carries the agent as a plain String rather than an AgentAttribute.
 */
using es.quatavan.welvinia.melbevan.common.events;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface EnterFederationEvent : 
		FederationHelperEvent
	{
			String getAgent();
			
			void setAgent(String str);
	}
}
