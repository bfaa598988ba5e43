/*
 * Represents an agent entering a platform and carries only what its base agent-platform event
 * defines.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
    public class EnteredAgentPlatformEvent : AgentPlatformEvent
    {
        [LineNumberTable(new byte[] {31, 137})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentPlatformEvent(long timeStamp, string platform, string agent) : base(timeStamp, platform, agent)
        {
        }

        [LineNumberTable(new byte[] {70, 105, 139})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentPlatformEvent(AgentPlatformEvent action) : base(action)
        {
            
            // Overwrites the time stamp obtained from the source event with the current time in
            // milliseconds, so the new event is dated at its creation rather than keeping the
            // source's time.
            timeStamp = java.lang.System.currentTimeMillis();
        }

        [LineNumberTable(new byte[] {15, 134})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentPlatformEvent()
        {
        }

        /// <summary>
        /// The time stamp here is left to the base constructor.
        /// </summary>
        [LineNumberTable(new byte[] {45, 136})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentPlatformEvent(string platform, string agent) : base(platform, agent)
        {
        }

        [LineNumberTable(new byte[] {57, 135})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentPlatformEvent(EnteredAgentPlatformEvent @event) : base(@event)
        {
        }
    }
}
