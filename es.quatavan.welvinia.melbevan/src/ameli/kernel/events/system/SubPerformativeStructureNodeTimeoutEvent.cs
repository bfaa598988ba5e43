using System;
using System.Collections.Generic;

using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
    /// <summary>
    ///  <p>Interface SubPerformativeStructureNodeTimeoutEvent.</p>
    /// </summary>
    public interface SubPerformativeStructureNodeTimeoutEvent : ConversationEvent, SystemEvent
    {
        /// <summary>
        ///  <p>getProtocolProperties.</p>
        /// </summary>
        /// <returns>a {@link java.util.List} object.</returns>
        List getProtocolProperties();

        /// <summary>
        /// Protocol properties of the sub structure at the moment its node timed out.
        /// </summary>
        void setProtocolProperties(List l);

        /// <summary>
        ///  <p>getAgents.</p>
        /// </summary>
        /// <returns>an array of {@link java.lang.String} objects.</returns>
        String[] getAgents();
        /// <summary>
        ///  <p>setAgents.</p>
        /// </summary>
        /// <param name="ps">an array of {@link java.lang.String} objects.</param>
        void setAgents(String[] ps);
    }
}
