/*
 * Extends the institution event with a settable AgentAttribute, so the event names the agent it
 * concerns.
 */
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events
{
    /// <summary>
    ///  <p>Interface AgentEvent.</p>
    /// </summary>
    public interface AgentEvent : EInstitutionEvent
    {
        AgentAttribute getAgent();
        void setAgent(AgentAttribute aa);
    }
}
