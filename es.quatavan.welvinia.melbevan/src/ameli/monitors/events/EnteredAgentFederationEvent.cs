/*
 * Records an agent entering a federation and has no fields of its own; every constructor delegates
 * to the base agent-federation event.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
    public class EnteredAgentFederationEvent : AgentFederationEvent
    {
        [LineNumberTable(new byte[] {32, 139})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentFederationEvent(long timeStamp, string platform, string federation, string agent) : base(timeStamp, platform, federation, agent)
        {
        }

        [LineNumberTable(new byte[] {74, 105, 139})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentFederationEvent(AgentFederationEvent action) : base(action)
        {
            
            // Replaces the time stamp obtained through the base copy with the current time in
            // milliseconds since the epoch. This turns a stored action into a freshly dated event.
            timeStamp = java.lang.System.currentTimeMillis();
        }

        [LineNumberTable(new byte[] {15, 134})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentFederationEvent()
        {
        }

        /// <summary>
        /// Takes no time stamp argument, so the base constructor alone decides its value.
        /// </summary>
        [LineNumberTable(new byte[] {49, 137})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentFederationEvent(string platform, string federation, string agent) : base(platform, federation, agent)
        {
        }

        [LineNumberTable(new byte[] {61, 135})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentFederationEvent(EnteredAgentFederationEvent @event) : base(@event)
        {
        }
    }
}
