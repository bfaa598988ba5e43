/*
 * A protocol node model that changes only one thing from its base: its addListener override
 * appends the listener to the shared listeners list while holding that list's monitor, as the base
 * version does.
 */
using System.Collections.Generic;
using System.Threading;
using java.util;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.abuilder.layers.eimodel.listeners;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.eimodel
{
    public class InitialNodeModel : ProtocolNodeModel
    {
        public InitialNodeModel(EInstitutionInterface eiInterface, ConversationAttribute conv, AgentAttribute[] agents, string role) : base(eiInterface, conv, agents, role)
        {
        }

        public override void addListener(ProtocolNodeListener listener)
        {
            List list = listeners;
            // The monitor is taken before the try block so the finally block releases it even when
            // add throws.
            Monitor.Enter(list);
            try
            {
                listeners.add((object) listener);
            }
            finally
            {
                Monitor.Exit(list);
            }
        }
    }
}
