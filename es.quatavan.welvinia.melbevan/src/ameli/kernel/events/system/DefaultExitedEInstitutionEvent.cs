/*
 * Records that the named agent has exited, carrying the agent name beside the time stamp held by
 * its base event. Equality and hashing add the name to what the base compares.
 */
using System.Text;
using es.quatavan.welvinia.melbevan.common.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
    public class DefaultExitedEInstitutionEvent :
        DefaultEInstitutionEvent,
        ExitedEInstitutionEvent,
        SystemEvent,
        EInstitutionEvent,
        MELBEVANEvent
    {
        protected internal string agentName;

        /// <summary>
        /// This constructor calls the base's parameterless constructor, so the time stamp is
        /// whatever that constructor sets.
        /// </summary>
        public DefaultExitedEInstitutionEvent(string agentName)
        {
            this.agentName = agentName;
        }

        public DefaultExitedEInstitutionEvent()
        {
            agentName = null;
        }

        public DefaultExitedEInstitutionEvent(long timeStamp, string agentName)
            : base(timeStamp)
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
            if (!(@object is ExitedEInstitutionEvent) || !base.equals(@object))
                return false;
            string agentName = ((ExitedEInstitutionEvent)@object).getAgentName();
            // Two null names are equal, and a non-null name is compared by string value; a null on
            // only one side gives false.
            return this.agentName == null && agentName == null || this.agentName != null && java.lang.String.instancehelper_equals(this.agentName, agentName);
        }

        public override int hashCode()
        {
            int number = base.hashCode();
            int hash = number*31;
            // Example: base hash 10 and name hash 7 give 10*31+7 = 317, while a null name gives
            // just 310.
            return this.agentName != null ? hash + java.lang.String.instancehelper_hashCode(this.agentName) : hash;
        }

        public override string toString()
        {
            return new java.lang.StringBuilder().append("ExitedEInstitutionEvent(agentName:").append(agentName).append(", timeStamp: ").append(timeStamp).append(")").toString();
        }
    }
}
