/*
 * Marks an agent leaving an e-institution; the class has no fields, and its constructors forward
 * to the base agent event.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
    public class ExitedAgentEInstitutionEvent : AgentEInstitutionEvent
    {
        [LineNumberTable(new byte[] {34, 141})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentEInstitutionEvent(long timeStamp, string platform, string federation, string eInstitution, string agent) : base(timeStamp, platform, federation, eInstitution, agent)
        {
        }

        /// <summary>
        /// Stamps the event with the current time in milliseconds and chains to the full
        /// constructor. An event built without an explicit time stamp therefore still records when
        /// it was created.
        /// </summary>
        [LineNumberTable(new byte[] {52, 144})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentEInstitutionEvent(string platform, string federation, string eInstitution, string agent) : this(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, agent)
        {
        }

        [LineNumberTable(new byte[] {15, 134})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentEInstitutionEvent()
        {
        }

        [LineNumberTable(new byte[] {65, 135})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExitedAgentEInstitutionEvent(ExitedAgentEInstitutionEvent @event) : base(@event)
        {
        }
    }
}
