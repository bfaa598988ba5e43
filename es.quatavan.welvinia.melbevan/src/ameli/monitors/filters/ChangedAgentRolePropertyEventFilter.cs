/*
 * Accepts only agent property change events whose role equals the role given at construction. A
 * null role accepts no event, not even one that has a null role.
 */
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using System;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.filters
{
    /// <summary>
    /// Accepts the changes of the properties of the agents that play a role.
    /// </summary>
    [Serializable]
    public class ChangedAgentRolePropertyEventFilter : DefaultMonitorEventFilter
    {
        protected internal string role;

        public ChangedAgentRolePropertyEventFilter(string role)
        {
            this.role = role;
        }

        public override bool apply(MonitorEvent @event)
        {
            // The role given here is the receiver of Equals, so the role a null event carries
            // simply fails to match.
            return @event is ChangedAgentPropertyValueEvent && role != null && role.Equals(((ChangedAgentPropertyValueEvent)@event).getRole());
        }

        public override bool equals(object @object)
        {
            // base.equals has already required the same class, so the cast cannot fail; null roles
            // are compared as equal.
            return base.equals(@object) && java.lang.Object.instancehelper_equals(role, ((ChangedAgentRolePropertyEventFilter)@object).role);
        }

        public override int hashCode()
        {
            // A null role contributes 0.
            return base.hashCode() * 31 + (role == null ? 0 : java.lang.String.instancehelper_hashCode(role));
        }
    }
}
