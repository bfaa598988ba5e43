using System;

namespace es.quatavan.welvinia.melbevan.ameli
{
    /// <summary>
    /// Institution side of the runtime, handed to the institution's services. It tracks every
    /// helper it issues, like DefaultFederationProfile.
    /// </summary>
    public class DefaultEInstitutionProfile : java.lang.Object, EInstitutionProfile
    {
        protected internal EInstitution eInstitution;
        protected internal java.util.List helpers;

        public DefaultEInstitutionProfile(EInstitution eInstitution)
        {
            this.eInstitution = eInstitution;
            this.helpers = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
        }

        public virtual string getEInstitutionFullName()
        {
            return (eInstitution.getFullName());
        }

        /// <summary>
        /// Helpers are issued only while the institution is running.
        /// </summary>
        public virtual EInstitutionHelper buildHelper()
        {
            if (!eInstitution.isRunning())
                return (null);

            DefaultEInstitutionHelper helper = new DefaultEInstitutionHelper(eInstitution);
            helpers.add(helper);
            return (helper);
        }

        protected internal virtual void reset()
        {
            lock (helpers)
            {
                int size = helpers.size();
                for (int i = 0; i < size; ++i)
                    ((DefaultEInstitutionHelper) helpers.get(i)).reset();

                helpers.clear();
            }
        }
    }
}
