/*
 * System action releasing an agent's properties by passing the Property objects themselves, unlike
 * the name array used to block them.
 */
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
    public interface UnblockAgentPropertiesEvent : SystemActionEvent, AgentEvent
    {
        Property[] getProperties();
        void setProperties(Property[] parr);
    }
}
