/*
 * A java.util.EventListener with the single callback eventInformed. MELBEVANEventListenerQueue
 * adds and removes such listeners, with or without a MELBEVANEventFilter.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.common.events
{
	
	
	/// <summary>
	/// Receives events from an MELBEVANEventListenerQueue.
	/// </summary>
	[Implements(new string[] { "java.util.EventListener" })]
	public interface MELBEVANEventListener : global::java.util.EventListener
	{
		void eventInformed(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent eidee);
	}
}
