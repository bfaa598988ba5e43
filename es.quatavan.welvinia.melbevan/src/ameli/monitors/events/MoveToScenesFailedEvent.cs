/*
 * Records a failed move to scenes as a MultipleMovementEvent that also carries a Reason and counts
 * as a failed event. Each constructor takes the reason as an argument, copies it from another
 * failed event, or leaves it null. The one built from any MultipleMovementEvent also restamps the
 * event with the current time. The reason joins equality, hashing and the text form after the base
 * parts, so changing it through setReason after the event is hashed changes its hash.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
	
namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
    /// <summary>
    /// IKVM records the Java interface MELBEVANFailedEvent, so this is seen from Java as a failed
    /// event.
    /// </summary>
    [IKVM.Attributes.ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.common.events.MELBEVANFailedEvent" })]
    public class MoveToScenesFailedEvent : MultipleMovementEvent, MELBEVANFailedEvent, MELBEVANEvent
    {
        // The failure cause, which may be null, and equals treats null as a value of its own.
        protected internal Reason reason;

        // Timed form: the base receives everything but the reason, which is stored afterwards.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            71,
            245,
            73,
            136
        })]
        public MoveToScenesFailedEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, string agent, ConversationAttribute transition, WayAttribute[] ways, Reason reason) : base(timeStamp, platform, federation, eInstitution, performativeStructureRef, agent, transition, ways)
        {
            this.reason = reason;
        }

        // Returns the stored Reason itself, not a copy.
        virtual public Reason getReason()
        {
            return reason;
        }

        // Turns any multiple movement event, such as a MoveToScenesEvent, into its failure. The
        // base copy runs first, then the stamp is replaced and the reason set.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            160,
            84,
            105,
            107,
            135
        })]
        public MoveToScenesFailedEvent(MultipleMovementEvent event_, Reason reason) : base(event_)
        {
            // Overwrites any stamp the base copy set, so the event holds the time it was built, in
            // milliseconds since the Unix epoch, rather than the source's time.
            timeStamp = java.lang.System.currentTimeMillis();
            this.reason = reason;
        }

        // Untimed form, where the stamp comes from the base constructor without a timestamp.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            110,
            243,
            72,
            136
        })]
        public MoveToScenesFailedEvent(string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, string agent, ConversationAttribute transition, WayAttribute[] ways, Reason reason) : base(platform, federation, eInstitution, performativeStructureRef, agent, transition, ways)
        {
            this.reason = reason;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            40,
            136,
            135
        })]
        public MoveToScenesFailedEvent() : base()
        {
            // No reason, so equals matches only events that also lack one.
            reason = null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            160,
            67,
            137,
            99,
            172
        })]
        public MoveToScenesFailedEvent(MoveToScenesFailedEvent event_) : base(event_)
        {
            // A null source leaves the reason null.
            if (event_ != null)
            {
                reason = event_.getReason();
            }
        }

        // Replaces the reason in place, so an event already in a hash-based collection changes its
        // hash.
        virtual public void setReason(Reason reason)
        {
            this.reason = reason;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            160,
            128,
            137,
            103,
            104,
            173,
            244,
            69
        })]
        public override bool equals(object object_)
        {
            // The type test keeps a base-equal object of another class from failing the cast.
            if (base.equals(object_) && object_ is MoveToScenesFailedEvent)
            {
                MoveToScenesFailedEvent event_ = (MoveToScenesFailedEvent)object_;
                // Two null reasons are equal, and a null reason never equals a set one.
                if (this.reason == null)
                {
                    return (event_.getReason() != null ? 0 : 1) != 0;
                }
                // Equality of set reasons is decided by Reason.equals.
                return this.reason.equals(event_.getReason());
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            160,
            152,
            135,
            101,
            104,
            174
        })]
        public override int hashCode()
        {
            // Example: a base hash of 3 gives 93, then a set reason adds its own hash, while a
            // null reason adds nothing.
            int hash = base.hashCode();
            hash *= 31;
            if (this.reason != null)
            {
                hash += this.reason.hashCode();
            }
            return hash;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            160,
            172,
            103,
            108,
            141
        })]
        protected internal override void appendProperties(java.lang.StringBuffer buffer)
        {
            base.appendProperties(buffer);
            buffer.append("\n  reason:\t");
            // A null reason prints as the text "null", otherwise the reason's own text form
            // follows the tab.
            buffer.append(this.reason);
        }
    }
}
