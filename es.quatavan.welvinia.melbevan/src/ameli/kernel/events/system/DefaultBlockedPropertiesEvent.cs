/*
 * Carries the reply to a block-properties action as an event holding the properties that were
 * blocked, beside the action and time stamp kept by its result-event base. Equality treats the
 * properties as an unordered collection. equals first checks the type and defers to the base, then
 * compares sorted copies of both arrays. hashCode sums the element hashes, so element order does
 * not change it either.
 */
using System;
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
    public class DefaultBlockedPropertiesEvent : DefaultResultEvent, BlockedPropertiesEvent, ResultEvent, EInstitutionEvent, MELBEVANEvent, SystemEvent
    {
        protected internal Property[] properties;

        public DefaultBlockedPropertiesEvent(long timeStamp, BlockPropertiesEvent action, Property[] properties)
            : base(timeStamp, action)
        {
            this.properties = properties;
        }

        /// <summary>
        /// A null array here matches only a null event or an event whose array is null. Otherwise
        /// the lengths must match before any sorting is done.
        /// </summary>
        protected internal virtual bool equalsProperties(BlockedPropertiesEvent @event)
        {
            if (properties == null)
            {
                return @event == null || @event.getProperties() == null;
            }
            if (@event == null || @event.getProperties() == null || properties.Length != @event.getProperties().Length)
            {
                return false;
            }
            // Copies of this event's array and the other event's array are sorted, so a
            // comparison leaves them in their order. Property must be comparable.
            Property[] mine = (Property[])properties.Clone();
            // java.util.Arrays.sort on an object array uses natural ordering and throws
            // ClassCastException when an element is not comparable.
            java.util.Arrays.sort(mine);
            Property[] other = (Property[])@event.getProperties().Clone();
            java.util.Arrays.sort(other);
            return java.util.Arrays.equals(mine, other);
        }

        public DefaultBlockedPropertiesEvent()
        {
            properties = null;
        }

        public DefaultBlockedPropertiesEvent(BlockPropertiesEvent action, Property[] properties)
            : base(action)
        {
            this.properties = properties;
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
            // The type check runs before the cast in equalsProperties, so any object that is not a
            // BlockedPropertiesEvent returns false without reaching it.
            return @object is BlockedPropertiesEvent && base.equals(@object) && equalsProperties((BlockedPropertiesEvent)@object);
        }

        /// <summary>
        /// Adding element hashes keeps the result independent of order, which matches
        /// equalsProperties. With base hash 2 and elements hashing 3 and 4, the result is 2*31+3+4
        /// = 69 in either order; null elements add nothing.
        /// </summary>
        public override int hashCode()
        {
            int number = base.hashCode();
            number *= 31;
            if (properties != null)
                foreach (Property property in properties)
                    if (property != null)
                        number += java.lang.Object.instancehelper_hashCode(property);
            return number;
        }

        public override string toString()
        {
            java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
            stringBuffer.append("BlockedPropertiesEvent(action:");
            stringBuffer.append(action);
            stringBuffer.append(", properties:");
            // A null array writes nothing after "properties:"; otherwise the list form prints the
            // elements as [a, b].
            if (properties != null)
                stringBuffer.append(java.lang.Object.instancehelper_toString(java.util.Arrays.asList(properties)));
            stringBuffer.append(", timeStamp:");
            stringBuffer.append(timeStamp);
            stringBuffer.append(")");
            return stringBuffer.toString();
        }
    }
}
