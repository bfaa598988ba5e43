/*
 * Marks an agent entering an e-institution; it adds no state, and its constructors only forward to
 * the base event.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
    public class EnteredAgentEInstitutionEvent : AgentEInstitutionEvent
    {
        [LineNumberTable(new byte[] {34, 141})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentEInstitutionEvent(long timeStamp, string platform, string federation, string eInstitution, string agent) : base(timeStamp, platform, federation, eInstitution, agent)
        {
        }

        [LineNumberTable(new byte[] {15, 134})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentEInstitutionEvent()
        {
        }

        /// <summary>
        /// Passes no time stamp, leaving that field to the base constructor.
        /// </summary>
        [LineNumberTable(new byte[] {53, 139})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentEInstitutionEvent(string platform, string federation, string eInstitution, string agent) : base(platform, federation, eInstitution, agent)
        {
        }

        [LineNumberTable(new byte[] {66, 135})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentEInstitutionEvent(EnteredAgentEInstitutionEvent @event) : base(@event)
        {
        }

        [LineNumberTable(new byte[] {80, 105, 139})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredAgentEInstitutionEvent(AgentEInstitutionEvent action) : base(action)
        {
            
            // After the base has taken what it needs from the existing agent event, overwrites the
            // time stamp with the current wall-clock time in milliseconds. The event then records
            // when it was created rather than keeping the source action's time.
            timeStamp = java.lang.System.currentTimeMillis();
        }
    }
}
