/*
 * A MELBEVANEventQueue that also keeps listeners, each added with or without a MELBEVANEventFilter
 * and removed either by listener alone or by listener and filter together.
 * getMELBEVANEventListeners returns a typed array, while getFilteredMELBEVANEventListeners returns
 * a jagged object array, so callers must cast what they read from it.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.common.events
{
	
	
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.common.events.MELBEVANEventQueue" })]
	public interface MELBEVANEventListenerQueue : global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventQueue
	{
		void addMELBEVANEventListener(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventListener eideel, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter eideef);

		void removeMELBEVANEventListener(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventListener eideel);

		void removeMELBEVANEventListener(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventListener eideel, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter eideef);

		void addMELBEVANEventListener(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventListener eideel);

		global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventListener[] getMELBEVANEventListeners();

		object[][] getFilteredMELBEVANEventListeners();
	}
}
