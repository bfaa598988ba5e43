/*
 * Federated institution event that wraps a whole AgentInterfaceEvent together with the inherited
 * institution name.
 */
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
    public interface FederatedAgentInterfaceEvent : 
        FederatedEInstitutionEvent
    {
        void setAgentInterfaceEvent(AgentInterfaceEvent aie);

        AgentInterfaceEvent getAgentInterfaceEvent();
    }
}
