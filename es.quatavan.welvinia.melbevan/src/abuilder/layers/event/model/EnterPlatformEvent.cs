/*
 * Platform helper event that carries the agent as a plain String through a getter and setter.
 */
using es.quatavan.welvinia.melbevan.common.events;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface EnterPlatformEvent : 
		PlatformHelperEvent
	{
			String getAgent();
			
			void setAgent(String str);
	}
}
