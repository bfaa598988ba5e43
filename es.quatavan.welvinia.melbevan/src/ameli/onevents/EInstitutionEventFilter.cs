/*
 * A predicate over EInstitutionEvent, taken as the filter argument by
 * EInstitutionEventService.subscribe and unsubscribe.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.onevents
{
	
	
	public interface EInstitutionEventFilter
	{
		bool apply(global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent eie);
	}
}
