/*
 * System action to block properties of one agent, given as a string array of names.
 * BlockedAgentPropertiesEvent returns Property objects instead.
 */
using System;

using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
    public interface BlockAgentPropertiesEvent : SystemActionEvent, AgentEvent
    {
        String[] getPropertyNames();
        void setPropertyNames(String[] strarr);
    }
}
