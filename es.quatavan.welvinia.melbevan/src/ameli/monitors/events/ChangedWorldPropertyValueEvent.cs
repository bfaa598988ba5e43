/*
 * Represents a change to a property value reported for an e-institution's world. It adds no fields
 * of its own: every constructor forwards to the base event, and equality only adds a stricter type
 * check.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
    public class ChangedWorldPropertyValueEvent : ChangedEInstitutionPropertyValueEvent
    {
        [LineNumberTable(new byte[] {37, 143})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChangedWorldPropertyValueEvent(long timeStamp, string platform, string federation, string eInstitution, string property, object value)
: base(timeStamp, platform, federation, eInstitution, property, value)
        {
        }

        [LineNumberTable(new byte[] {60, 141})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChangedWorldPropertyValueEvent(string platform, string federation, string eInstitution, string property, object value)
: base(platform, federation, eInstitution, property, value)
        {
        }

        [LineNumberTable(new byte[] {14, 134})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChangedWorldPropertyValueEvent()
        {
        }

        [LineNumberTable(new byte[] {73, 139})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChangedWorldPropertyValueEvent(string property, object value) : this(null, null, null, property, value)
        {
        }

        [LineNumberTable(new byte[] {93, 132, 162})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool equals(object @object)
        {
            if (this == @object)
            {
                return true;
            }
            // True only when the other object is this same type and the base comparison also
            // holds. A base-class event with identical fields therefore compares unequal from this
            // side.
            return (!(@object is ChangedWorldPropertyValueEvent) || !base.equals(@object) ? 0 : 1) != 0;
        }
    }
}
