/*
 * Narrows the inherited platform filter to one federation. apply accepts only federation events,
 * runs the inherited check, and then compares the federation name, where a null federation matches
 * only events whose federation is null. equals and hashCode add the federation to the base
 * results, and EInstitutionMonitorEventFilter extends both chains.
 */
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using System;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.filters
{
    /// <summary>
    /// Accepts the events of one federation of one platform (a null name matches only a null
    /// name).
    /// </summary>
    [Serializable]
    public class FederationMonitorEventFilter : PlatformMonitorEventFilter
    {
        protected internal string federation;

        public FederationMonitorEventFilter()
        {
            // The platform is left as the base default constructor sets it.
            federation = null;
        }

        public FederationMonitorEventFilter(string platform, string federation) : base(platform)
        {
            this.federation = federation;
        }

        public virtual string getFederation()
        {
            return federation;
        }

        public override bool apply(MonitorEvent @event)
        {
            // Events of other monitor types are rejected before any name is compared.
            return @event is FederationMonitorEvent && apply((FederationMonitorEvent)@event);
        }

        public virtual bool apply(FederationMonitorEvent @event)
        {
            // The inherited check runs first, and then the federation is compared. For example, a
            // filter for federation "f" rejects an event from federation "g" even when the
            // platform matches.
            return base.apply(@event) && (federation == null ? @event.getFederation() == null : federation.Equals(@event.getFederation()));
        }

        public override bool equals(object @object)
        {
            if (base.equals(@object))
            {
                string other = ((FederationMonitorEventFilter)@object).getFederation();
                // base.equals has already required the same class, so the cast cannot fail; null
                // federations are compared as equal.
                return federation == null ? other == null : federation.Equals(other);
            }
            return false;
        }

        public override int hashCode()
        {
            // A null federation adds nothing after the multiply by 31.
            int result = base.hashCode() * 31;
            if (federation != null)
            {
                result += java.lang.String.instancehelper_hashCode(federation);
            }
            return result;
        }
    }
}
