/*
 * One callback, eventDispatched, which receives an OMSEvent.
 */
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.oms.@event {
	public interface OMSEventListener {
		void eventDispatched(OMSEvent omse);
	}
}
