/*
 * Institution helper event that carries a whole ElectronicInstitution model object, set through
 * setElectronicInstitution and read back through getElectronicInstitution.
 */
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.common.model;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface CurrentElectronicInstitutionEvent : 
		EInstitutionHelperEvent
	{
			void setElectronicInstitution(ElectronicInstitution ei);

			ElectronicInstitution getElectronicInstitution();
	}
}
