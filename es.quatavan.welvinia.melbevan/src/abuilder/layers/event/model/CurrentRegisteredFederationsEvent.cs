/*
 * Platform helper event that carries federation names as a String array through a setter and
 * getter.
 */
using es.quatavan.welvinia.melbevan.common.events;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface CurrentRegisteredFederationsEvent : 
		PlatformHelperEvent
	{
			void setFederations(String[] strarr);
			
			String[] getFederations();
	}
}
