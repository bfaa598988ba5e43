/*
 * Records an agent leaving a federation and declares no fields; every constructor hands its
 * arguments to the base agent-federation event.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
    public class ExitedAgentFederationEvent : AgentFederationEvent
    {
        [LineNumberTable(new byte[] {32, 139})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentFederationEvent(long timeStamp, string platform, string federation, string agent) : base(timeStamp, platform, federation, agent)
        {
        }

        [LineNumberTable(new byte[] {74, 105, 139})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentFederationEvent(AgentFederationEvent action) : base(action)
        {
            
            // After the base copy, replaces the time stamp with the current clock in milliseconds,
            // so the exit event is dated when it is built and not when the source action was.
            timeStamp = java.lang.System.currentTimeMillis();
        }

        [LineNumberTable(new byte[] {15, 134})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentFederationEvent()
        {
        }

        /// <summary>
        /// Takes no time stamp parameter, so that value comes only from the base constructor.
        /// </summary>
        [LineNumberTable(new byte[] {49, 137})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentFederationEvent(string platform, string federation, string agent) : base(platform, federation, agent)
        {
        }

        [LineNumberTable(new byte[] {61, 135})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentFederationEvent(ExitedAgentFederationEvent @event) : base(@event)
        {
        }
    }
}
