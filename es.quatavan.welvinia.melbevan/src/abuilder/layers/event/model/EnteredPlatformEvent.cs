/*
 * Platform helper event that carries the platform as a String through a setter and getter.
 */
using es.quatavan.welvinia.melbevan.common.events;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface EnteredPlatformEvent : 
		PlatformHelperEvent
	{
			void setPlatform(String str);
			
			String getPlatform();
	}
}
