/*
 * Holds the properties blocked in answer to an agent-properties block action, on top of the action
 * and time stamp kept by DefaultResultEvent. equals needs the type check and the base fields to
 * match, then compares the two property arrays regardless of order by sorting copies. hashCode
 * adds the element hashes, so reordering the array does not change it, and events that compare
 * equal also hash equal.
 */
using System;
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
    /// <summary>
    /// The answer to a BlockAgentPropertiesEvent: the agent properties that were blocked.
    /// Equality ignores the order of the properties.
    /// </summary>
    public class DefaultBlockedAgentPropertiesEvent : DefaultResultEvent, BlockedAgentPropertiesEvent, ResultEvent, EInstitutionEvent, MELBEVANEvent, SystemEvent
    {
        protected internal Property[] properties;
        public DefaultBlockedAgentPropertiesEvent()
        {
            properties = null;
        }
        public DefaultBlockedAgentPropertiesEvent(BlockAgentPropertiesEvent action, Property[] properties)
            : base(action)
        {
            this.properties = properties;
        }
        protected internal virtual bool equalsProperties(BlockedAgentPropertiesEvent @event)
        {
            if (properties == null)
            {
                // A null array matches only a null array or a null event.
                return @event == null || @event.getProperties() == null;
            }
            // Arrays of different length differ at once, without sorting.
            if (@event == null || @event.getProperties() == null || properties.Length != @event.getProperties().Length)
            {
                return false;
            }
            // Sorting clones leaves both stored arrays in their own order. Arrays.sort needs the
            // properties to be mutually comparable.
            Property[] mine = (Property[])properties.Clone();
            java.util.Arrays.sort(mine);
            Property[] other = (Property[])@event.getProperties().Clone();
            java.util.Arrays.sort(other);
            // [b, a] and [a, b] both sort to [a, b] and compare equal. [a, a] and [a, b] differ,
            // because duplicates count.
            return java.util.Arrays.equals(mine, other);
        }
        public virtual Property[] getProperties()
        {
            return properties;
        }
        public virtual void setProperties(Property[] properties)
        {
            this.properties = properties;
        }
        public override bool equals(object @object)
        {
            // The type check comes first so the cast in equalsProperties cannot fail.
            return @object is BlockedAgentPropertiesEvent && base.equals(@object) && equalsProperties((BlockedAgentPropertiesEvent)@object);
        }
        public override int hashCode()
        {
            int number = base.hashCode();
            number *= 31;
            // Addition is order-free, which matches the order-free equals. Null elements are
            // skipped, and a null array leaves the base hash times 31.
            if (properties != null)
                foreach (Property property in properties)
                    if (property != null)
                        number += java.lang.Object.instancehelper_hashCode(property);
            return number;
        }
        public override string toString()
        {
            java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
            stringBuffer.append("BlockedAgentPropertiesEvent(action:");
            stringBuffer.append(action);
            stringBuffer.append(", properties:");
            // A null array prints nothing after the properties label.
            if (properties != null)
                stringBuffer.append(java.lang.Object.instancehelper_toString(java.util.Arrays.asList(properties)));
            stringBuffer.append(", timeStamp:");
            stringBuffer.append(timeStamp);
            stringBuffer.append(")");
            return stringBuffer.toString();
        }
    }
}
