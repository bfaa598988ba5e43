/*
 * Represents an agent leaving a platform and holds nothing beyond what its base agent-platform
 * event defines.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
    public class ExitedAgentPlatformEvent : AgentPlatformEvent
    {
        [LineNumberTable(new byte[] {31, 137})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentPlatformEvent(long timeStamp, string platform, string agent) : base(timeStamp, platform, agent)
        {
        }

        [LineNumberTable(new byte[] {71, 105, 139})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentPlatformEvent(AgentPlatformEvent action) : base(action)
        {
            
            // Replaces the time stamp obtained from the source event with the current time in
            // milliseconds, dating the new exit event at construction.
            timeStamp = java.lang.System.currentTimeMillis();
        }

        [LineNumberTable(new byte[] {15, 134})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentPlatformEvent()
        {
        }

        /// <summary>
        /// No time stamp is passed here; the base constructor handles it.
        /// </summary>
        [LineNumberTable(new byte[] {45, 136})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentPlatformEvent(string platform, string agent) : base(platform, agent)
        {
        }

        [LineNumberTable(new byte[] {57, 135})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentPlatformEvent(ExitedAgentPlatformEvent @event) : base(@event)
        {
        }
    }
}
