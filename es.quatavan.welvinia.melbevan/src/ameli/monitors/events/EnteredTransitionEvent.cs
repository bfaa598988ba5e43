/*
 * Represents an agent entering a transition as a synchronized movement, carrying the source, the
 * target and the array of agents involved. It adds no state, and every constructor only forwards
 * its arguments to the base event.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
    public class EnteredTransitionEvent : SimpleSynchronizedMovementEvent
    {
        /// <summary>
        /// The agents array is handed to the base exactly as given.
        /// </summary>
        [LineNumberTable(new byte[] {54, 245, 76})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredTransitionEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, string agent, ConversationAttribute source, ConversationAttribute target, AgentAttribute[] agents) : base(timeStamp, platform, federation, eInstitution, performativeStructureRef, agent, source, target, agents)
        {
        }

        /// <summary>
        /// Omits the time stamp, leaving that field to the base constructor.
        /// </summary>
        [LineNumberTable(new byte[] {94, 243, 75})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredTransitionEvent(string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, string agent, ConversationAttribute source, ConversationAttribute target, AgentAttribute[] agents) : base(platform, federation, eInstitution, performativeStructureRef, agent, source, target, agents)
        {
        }

        [LineNumberTable(new byte[] {24, 166})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredTransitionEvent()
        {
        }

        /// <summary>
        /// A copy constructor; all copying happens in the base.
        /// </summary>
        [LineNumberTable(new byte[] {116, 135})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredTransitionEvent(EnteredTransitionEvent @event) : base(@event)
        {
        }
    }
}
