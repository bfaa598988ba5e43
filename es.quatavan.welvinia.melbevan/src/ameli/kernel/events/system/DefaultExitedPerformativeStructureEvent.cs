/*
 * Records that an agent exited a performative structure, together with the agent's name. The
 * structure is stored in the conversation field inherited from the conversation-event base. equals
 * and hashCode extend the base's versions with the name, and toString labels the conversation as
 * the performative structure.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Text;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
    public class DefaultExitedPerformativeStructureEvent : DefaultConversationEvent, ExitedPerformativeStructureEvent, SystemEvent, EInstitutionEvent, MELBEVANEvent, ConversationEvent
    {
        protected internal string agentName;

        /// <summary>
        /// No time stamp is passed here, so the base's single-argument constructor decides it.
        /// </summary>
        public DefaultExitedPerformativeStructureEvent(ConversationAttribute performativeStructure, string agentName)
            : base(performativeStructure)
        {
            this.agentName = agentName;
        }

        public DefaultExitedPerformativeStructureEvent()
        {
            agentName = null;
        }

        public DefaultExitedPerformativeStructureEvent(long timeStamp, ConversationAttribute performativeStructure, string agentName)
            : base(timeStamp, performativeStructure)
        {
            this.agentName = agentName;
        }

        public virtual string getAgentName()
        {
            return agentName;
        }

        public virtual void setAgentName(string agentName)
        {
            this.agentName = agentName;
        }

        public override bool equals(object @object)
        {
            if (this == @object)
                return true;
            if (!(@object is ExitedPerformativeStructureEvent) || !base.equals(@object))
                return false;
            string agentName = ((ExitedPerformativeStructureEvent)@object).getAgentName();
            // Casting to object makes == a reference comparison in C#, true when both names are
            // null or are the same instance. Different instances with the same text fall through
            // to the value comparison.
            return this.agentName == (object)agentName || (this.agentName != null && java.lang.String.instancehelper_equals(this.agentName, agentName));
        }

        public override int hashCode()
        {
            int number = base.hashCode();
            int hash = number*31;
            // Base hash times 31, plus the name's hash when one is set; a null name leaves the
            // product unchanged.
            return this.agentName != null ? hash + java.lang.String.instancehelper_hashCode(this.agentName) : hash;
        }

        public override string toString()
        {
            return new java.lang.StringBuilder().append("ExitedPerformativeStructureEvent(performativeStructure:").append(conversation).append(", agentName:").append(agentName).append(", timeStamp: ").append(timeStamp).append(")").toString();
        }
    }
}
