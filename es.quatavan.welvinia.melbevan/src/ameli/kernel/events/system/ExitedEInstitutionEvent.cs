/*
 * System event for an agent leaving the institution, identified only by its name string rather
 * than an AgentAttribute.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
    /// <summary>
    ///  <p>Interface ExitedEInstitutionEvent.</p>
    /// </summary>
    public interface ExitedEInstitutionEvent : SystemEvent
    {
        string getAgentName();
        void setAgentName(string s);
    }
}
