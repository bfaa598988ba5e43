/*
 * Decides whether a monitor event belongs to one performative structure, after the inherited
 * platform, federation and institution checks. apply(MonitorEvent) picks conversation references
 * out of the event: first the structure reference, then, depending on the event type, the
 * sub-structure's own conversation, the movement source or the conversation. Each reference goes
 * to the protected apply(ConversationAttribute), which compares it with the stored structure and,
 * if nesting is on, asks the conversation whether it lies inside that structure. Setters can
 * change both fields at any time, and equals and hashCode fold the structure into the base result.
 */
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.filters
{
    /// <summary>
    /// Matches events tied to one performative structure, and by default also those in structures
    /// nested inside it.
    /// </summary>
    public class PerformativeStructureMonitorEventFilter : EInstitutionMonitorEventFilter
    {
        /// <summary>
        /// The structure that events are compared against; it also takes part in equals and
        /// hashCode.
        /// </summary>
        protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure;
        /// <summary>
        /// Read by apply(ConversationAttribute) and equals, and changed in this class only by the
        /// no-argument constructor and setAcceptSubPerformativeStructures.
        /// </summary>
        protected internal bool acceptSubPS;

        /// <summary>
        /// A filter built this way for structure A rejects an event whose conversation is only
        /// nested in A, until setAcceptSubPerformativeStructures(true) is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 77, 107, 136 })]
        public PerformativeStructureMonitorEventFilter(string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure) : base(platform, federation, eInstitution)
        {
            this.performativeStructure = performativeStructure;
        }

        public virtual bool acceptSubPerformativeStructures()
        {
            return acceptSubPS;
        }

        public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getPerformativeStructure()
        {
            return performativeStructure;
        }

        /// <summary>
        /// The checks run in a fixed order: unset structure, null conversation, exact equality,
        /// then nesting. With structure A and acceptSubPS true, a conversation B fails the equality
        /// test, and it matches only if B.isInPerformativeStructure(A) returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 255, 136, 130, 131, 130, 142, 130, 136, 239, 70 })]
        protected internal virtual bool apply(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation)
        {
            // No structure set means any conversation matches, including a null one.
            if (performativeStructure == null)
            {
                return true;
            }
            // Checking this first keeps the nesting test below from calling a method on a null
            // conversation.
            if (conversation == null)
            {
                return false;
            }
            if (performativeStructure.equals(conversation))
            {
                return true;
            }
            // Nested structures count only when acceptSubPS is set; containment is decided by the
            // conversation itself.
            return acceptSubPS && conversation.isInPerformativeStructure(performativeStructure);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 52, 136, 103, 135 })]
        public PerformativeStructureMonitorEventFilter()
        {
            performativeStructure = null;
            // Only this constructor turns nesting on; the other constructors leave acceptSubPS at
            // its default false.
            acceptSubPS = true;
        }

        /// <summary>
        /// The event's conversation becomes the filtered structure, and nesting stays off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 92, 254, 71 })]
        public PerformativeStructureMonitorEventFilter(ConversationEvent @event) : this(@event.getPlatform(), @event.getFederation(), @event.getEInstitution(), @event.getConversation())
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 113, 254, 71 })]
        public PerformativeStructureMonitorEventFilter(PerformativeStructureMonitorEvent @event) : this(@event.getPlatform(), @event.getFederation(), @event.getEInstitution(), @event.getPerformativeStructureRef())
        {
        }

        /// <summary>
        /// Uses the event's own conversation reference rather than its structure reference, which
        /// apply(MonitorEvent) tries first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 70, 254, 71 })]
        public PerformativeStructureMonitorEventFilter(SubPerformativeStructureMonitorEvent @event) : this(@event.getPlatform(), @event.getFederation(), @event.getEInstitution(), @event.getMyConversationRef())
        {
        }

		public virtual void setPerformativeStructure(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure)
        {
            this.performativeStructure = performativeStructure;
        }

		/// <summary>
		/// The new value takes effect on the next apply call and changes equals results, but not
		/// hashCode.
		/// </summary>
		public virtual void setAcceptSubPerformativeStructures(bool acceptSubPS)
        {
            int accept = acceptSubPS ? 1 : 0;
            this.acceptSubPS = (accept != 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 148, 137, 135, 142, 136, 244, 70, 237, 69, 226, 69 })]
        public override bool equals(object @object)
        {
            if (base.equals(@object))
            {
                // The cast assumes base.equals has returned false for any object that is not of
                // this type; for such an object the cast would throw.
                PerformativeStructureMonitorEventFilter other = (PerformativeStructureMonitorEventFilter)@object;
                // The nesting flag takes part in equality, but hashCode leaves it out; equal
                // objects still hash alike.
                if (acceptSubPS == other.acceptSubPerformativeStructures())
                {
                    // The branch avoids calling equals on a null structure, and two filters with
                    // no structure count as equal here.
                    if (performativeStructure != null)
                    {
                        return performativeStructure.equals(other.getPerformativeStructure());
                    }
                    return (other.getPerformativeStructure() != null ? 0 : 1) != 0;
                }
                return false;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 182, 135, 101, 104, 174 })]
        public override int hashCode()
        {
            // Example: a base hash of 7 and a structure hash of 5 give 7 * 31 + 5 = 222; with no
            // structure the result is 217.
            int result = base.hashCode();
            result *= 31;
            if (performativeStructure != null)
            {
                result += performativeStructure.hashCode();
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 204, 215, 135, 142, 130, 136, 135, 143, 136, 148, 136, 212, 226, 69 })]
        public override bool apply(MonitorEvent @event)
        {
            // The institution checks in the base class must pass first, and only performative
            // structure events are considered at all.
            if (base.apply(@event) && @event is PerformativeStructureMonitorEvent)
            {
                PerformativeStructureMonitorEvent performativeStructureMonitorEvent = (PerformativeStructureMonitorEvent)@event;
                // The event's own structure is tried first; the more specific references below are
                // only a fallback when it does not match.
                if (apply(performativeStructureMonitorEvent.getPerformativeStructureRef()))
                {
                    return true;
                }
                // The sub-structure case is tested before the movement and conversation cases, and
                // it returns here without trying any of the later references.
                if (@event is SubPerformativeStructureMonitorEvent)
                {
                    SubPerformativeStructureMonitorEvent subPerformativeStructureMonitorEvent = (SubPerformativeStructureMonitorEvent)@event;
                    return apply(subPerformativeStructureMonitorEvent.getMyConversationRef());
                }
                if (@event is MovementEvent)
                {
                    return apply(((MovementEvent)@event).getSource());
                }
                // An event of none of these types can match only through the structure reference
                // tried above.
                return @event is ConversationEvent && apply(((ConversationEvent)@event).getConversation());
            }
            return false;
        }
    }
}
