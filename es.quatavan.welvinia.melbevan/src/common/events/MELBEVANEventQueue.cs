/*
 * A queue contract with a settable int capacity. next, peek and poll each come in one form without
 * and one form with a MELBEVANEventFilter argument, while offer and addMELBEVANEvent both take an
 * event and return a bool. getEvents returns a raw java.util.List, so its elements need casting to
 * MELBEVANEvent.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.common.events
{
	
	
	public interface MELBEVANEventQueue
	{
		global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent nextMELBEVANEvent(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter eideef);

		global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent nextMELBEVANEvent();

		/// <summary>
		/// The capacity is an int; offer and addMELBEVANEvent report through their bool whether the
		/// event was taken.
		/// </summary>
		void setMaxCapacity(int i);

		int getMaxCapacity();

		global::java.util.List getEvents();

		void clear();

		bool isEmpty();

		bool offer(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent eidee);

		global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent peek();

		global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent peek(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter eideef);

		global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent poll();

		global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent poll(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter eideef);

		bool addMELBEVANEvent(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent eidee);
	}
}
