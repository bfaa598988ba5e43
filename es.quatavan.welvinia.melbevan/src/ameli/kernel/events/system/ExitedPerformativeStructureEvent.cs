/*
 * System event for an agent leaving a performative structure. The agent is named by a string, and
 * the structure instance comes from the conversation attribute of ConversationEvent.
 */
using System;

using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
    /// <summary>
    ///  <p>Interface ExitedPerformativeStructureEvent.</p>
    /// </summary>
    public interface ExitedPerformativeStructureEvent : SystemEvent, ConversationEvent
    {
        String getAgentName();
        void setAgentName(String s);
    }
}
