/*
 * Signals an agent entering a performative structure, identified by platform, federation,
 * e-institution and a structure reference attribute. The class holds no state and inherits
 * equality, hashing and text output from its base.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
    public class EnteredAgentPerformativeStructureEvent : AgentPerformativeStructureEvent
    {
        [LineNumberTable(new byte[] {48, 239, 73})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentPerformativeStructureEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, string agent) : base(timeStamp, platform, federation, eInstitution, performativeStructureRef, agent)
        {
        }

        [LineNumberTable(new byte[] {24, 166})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentPerformativeStructureEvent()
        {
        }

        /// <summary>
        /// Without a time stamp argument, the base constructor alone sets that field.
        /// </summary>
        [LineNumberTable(new byte[] {78, 237, 72})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentPerformativeStructureEvent(string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, string agent) : base(platform, federation, eInstitution, performativeStructureRef, agent)
        {
        }

        [LineNumberTable(new byte[] {98, 135})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentPerformativeStructureEvent(EnteredAgentPerformativeStructureEvent @event) : base(@event)
        {
        }

        [LineNumberTable(new byte[] {113, 105, 139})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentPerformativeStructureEvent(AgentPerformativeStructureEvent action) : base(action)
        {
            
            // Lets the base take what it needs from the existing action, then resets the time
            // stamp to the current millisecond clock. The new event so carries its own creation
            // time, not the action's.
            timeStamp = java.lang.System.currentTimeMillis();
        }
    }
}
