/*
 * Signals an agent leaving a performative structure, located by platform, federation,
 * e-institution and a structure reference attribute. It keeps no state of its own and relies on
 * its base for equality, hashing and text output.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
    public class ExitedAgentPerformativeStructureEvent : AgentPerformativeStructureEvent
    {
        [LineNumberTable(new byte[] {47, 239, 73})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentPerformativeStructureEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, string agent) : base(timeStamp, platform, federation, eInstitution, performativeStructureRef, agent)
        {
        }

        [LineNumberTable(new byte[] {24, 134})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentPerformativeStructureEvent()
        {
        }

        /// <summary>
        /// With no time stamp supplied, setting that field is left to the base constructor.
        /// </summary>
        [LineNumberTable(new byte[] {77, 237, 72})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentPerformativeStructureEvent(string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, string agent) : base(platform, federation, eInstitution, performativeStructureRef, agent)
        {
        }

        [LineNumberTable(new byte[] {97, 135})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentPerformativeStructureEvent(ExitedAgentPerformativeStructureEvent @event) : base(@event)
        {
        }

        [LineNumberTable(new byte[] {112, 105, 139})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentPerformativeStructureEvent(AgentPerformativeStructureEvent action) : base(action)
        {
            
            // Once the base has taken what it needs from the given action, resets the time stamp
            // to the current millisecond clock. The exit event thus carries its own creation time
            // instead of the action's.
            timeStamp = java.lang.System.currentTimeMillis();
        }
    }
}
