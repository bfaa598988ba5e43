/*
 * Federated institution event that wraps a whole EInstitutionInterfaceEvent, so the wrapped event
 * travels together with the inherited institution name.
 */
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
    public interface FederatedEInstitutionInterfaceEvent : 
        FederatedEInstitutionEvent
    {
        EInstitutionInterfaceEvent getEInstitutionInterfaceEvent();

        void setEInstitutionInterfaceEvent(EInstitutionInterfaceEvent eiie);
    }
}
