/*
 * Result event for blocking an agent's properties, carrying the blocked properties as Property
 * objects instead of the names the request used.
 */
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
    public interface BlockedAgentPropertiesEvent : ResultEvent, SystemEvent
    {
        Property[] getProperties();
        void setProperties(Property[] parr);
    }
}
