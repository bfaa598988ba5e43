/*
 * Narrows the federation filter to one institution. apply first requires an institution event,
 * then runs the inherited federation and platform checks, and then compares the institution name.
 * Unlike the role and property filters, a null institution here accepts events whose institution
 * is null.
 */
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using System;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.filters
{
    /// <summary>
    /// Accepts the events of one institution of one federation of one platform (a null name
    /// matches only a null name).
    /// </summary>
    [Serializable]
    public class EInstitutionMonitorEventFilter : FederationMonitorEventFilter
    {
        protected internal string eInstitution;

        public EInstitutionMonitorEventFilter()
        {
            // The platform and federation are left as the base default constructors set them.
            eInstitution = null;
        }

        public EInstitutionMonitorEventFilter(string platform, string federation, string eInstitution) : base(platform, federation)
        {
            this.eInstitution = eInstitution;
        }

        public virtual string getEInstitution()
        {
            return eInstitution;
        }

        public override bool apply(MonitorEvent @event)
        {
            // Other monitor events are rejected before any name check is made.
            return @event is EInstitutionMonitorEvent && apply((EInstitutionMonitorEvent)@event);
        }

        public virtual bool apply(EInstitutionMonitorEvent @event)
        {
            // The inherited check runs first, so the institution name is compared only for events
            // that already passed the federation and platform checks.
            return base.apply(@event) && (eInstitution == null ? @event.getEInstitution() == null : eInstitution.Equals(@event.getEInstitution()));
        }

        public override bool equals(object @object)
        {
            if (base.equals(@object))
            {
                string other = ((EInstitutionMonitorEventFilter)@object).getEInstitution();
                // base.equals has already required the same class and equal inherited names.
                return eInstitution == null ? other == null : eInstitution.Equals(other);
            }
            return false;
        }

        public override int hashCode()
        {
            // A null institution adds nothing after the multiply by 31.
            int result = base.hashCode() * 31;
            if (eInstitution != null)
            {
                result += java.lang.String.instancehelper_hashCode(eInstitution);
            }
            return result;
        }
    }
}
