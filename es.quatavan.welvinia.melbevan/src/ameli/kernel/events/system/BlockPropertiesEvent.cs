/*
 * System action to block properties of the conversation instance given by ConversationEvent, with
 * the properties passed as a string array of names rather than as Property objects.
 */
using System;

using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
    /// <summary>
    ///  <p>Interface BlockPropertiesEvent.</p>
    /// </summary>
    public interface BlockPropertiesEvent : SystemActionEvent, ConversationEvent
    {
        String[] getPropertyNames();
        void setPropertyNames(String[] strarr);
    }
}
