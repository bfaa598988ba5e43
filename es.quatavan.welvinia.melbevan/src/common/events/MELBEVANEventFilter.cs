/*
 * A predicate over MELBEVANEvent, accepted by the filtered next, peek and poll methods of
 * MELBEVANEventQueue.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.common.events
{
	
	
	public interface MELBEVANEventFilter
	{
		bool apply(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent eidee);
	}
}
