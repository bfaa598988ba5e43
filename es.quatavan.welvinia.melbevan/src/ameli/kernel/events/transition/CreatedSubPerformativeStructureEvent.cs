/*
 * Result of creating a sub performative structure. Besides the scene and state inherited from
 * CreatedSceneEvent, it carries conversation attributes for the structure's initial and final node
 * instances, and each can be set separately.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
    /// <summary>
    ///  <p>Interface CreatedSubPerformativeStructureEvent.</p>
    /// </summary>
    public interface CreatedSubPerformativeStructureEvent : CreatedSceneEvent
    {
        ConversationAttribute getInitialNodeInstance();
        ConversationAttribute getFinalNodeInstance();
        void setInitialNodeInstance(ConversationAttribute ca);
        void setFinalNodeInstance(ConversationAttribute ca);
    }
}
