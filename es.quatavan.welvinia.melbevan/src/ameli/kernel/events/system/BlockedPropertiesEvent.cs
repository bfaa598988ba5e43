/*
 * Result counterpart of BlockPropertiesEvent that returns Property objects, the same type
 * UnblockPropertiesEvent takes.
 */
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
    public interface BlockedPropertiesEvent : ResultEvent, SystemEvent
    {
        Property[] getProperties();
        void setProperties(Property[] parr);
    }
}
