/*
 * Factory with one build method, taking no arguments, for each institution helper event: current
 * institution, enter, entered, enter failed and query.
 */
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface EInstitutionHelperEventFactory
	{
	    CurrentElectronicInstitutionEvent buildCurrentElectronicInstitutionEvent();

		EnteredEInstitutionEvent buildEnteredEInstitutionEvent();
		
		EnterEInstitutionFailedEvent buildEnterEInstitutionFailedEvent();

        EnterEInstitutionEvent buildEnterEInstitutionEvent();

        QueryElectronicInstitutionEvent buildQueryElectronicInstitutionEvent();
	}
}
