/*
 * Gives an agent the platform, federation, name, specification, services and initial scene of one
 * institution, each read from the EInstitution it holds, and lets the agent enter that
 * institution.
 */
using System;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;

namespace es.quatavan.welvinia.melbevan.ameli
{
    /// <summary>
    /// Helper of one institution: tells where the institution is and lets an agent (name and role)
    /// enter it. After reset every query returns null.
    /// </summary>
    public class DefaultEInstitutionHelper : java.lang.Object, EInstitutionHelper
    {
        /// <summary>
        /// Becomes null on reset, which is why every method tests it first.
        /// </summary>
        protected internal EInstitution eInstitution;

        public DefaultEInstitutionHelper(EInstitution eInstitution)
        {
            this.eInstitution = eInstitution;
        }

        public virtual void reset()
        {
            // DefaultEInstitutionProfile.reset calls this on every helper it issued, so agents
            // holding one lose the institution from then on.
            eInstitution = null;
        }

        public virtual string getPlatform()
        {
            return ((eInstitution != null) ? eInstitution.getPlatformName() : null);
        }

        public virtual string getFederation()
        {
            return ((eInstitution != null) ? eInstitution.getFederationName() : null);
        }

        public virtual string getEInstitution()
        {
            return ((eInstitution != null) ? eInstitution.getName() : null);
        }

        public virtual global::es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution getElectronicInstitution()
        {
            return ((eInstitution != null) ? eInstitution.getModel() : null);
        }

        public virtual ServiceProfile[] getEInstitutionServices()
        {
            return ((eInstitution != null) ? eInstitution.getServiceProfiles() : null);
        }

        public virtual ConversationAttribute getInitialScene()
        {
            return ((eInstitution != null) ? eInstitution.getInitialNode() : null);
        }

        public virtual EInstitutionInterface enterEInstitution(AgentInterface agent, AgentAttribute attribute)
        {
            // Returns null without calling the institution when the helper was reset or either
            // argument is null; otherwise the institution's enter result is passed back as it is.
            if (eInstitution == null || agent == null || attribute == null)
                return (null);

            return (eInstitution.enter(agent, attribute));
        }
    }
}
