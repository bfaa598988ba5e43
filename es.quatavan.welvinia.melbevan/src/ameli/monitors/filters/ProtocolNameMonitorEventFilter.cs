/*
 * Narrows the inherited performative-structure filter to events that involve a protocol,
 * identified by name. apply requires a performative structure event that passes the inherited
 * checks. It then picks the way, ways or conversation the event type carries and passes it to the
 * applyProtocolName overloads. Those overloads reduce a way to its scene name, accept an array
 * when any element matches, and walk a conversation up toward the configured performative
 * structure. At the end they compare names, with a null protocolName matching only a null name.
 * protocolName also takes part in equals, hashCode and toString.
 */
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.filters
{
    public class ProtocolNameMonitorEventFilter : PerformativeStructureMonitorEventFilter
    {
        /// <summary>
        /// Name compared against scene and conversation names; null means only null names match.
        /// </summary>
        protected internal string protocolName;
        public virtual string getProtocolName()
        {
            return protocolName;
        }

        /// <summary>
        /// Requires the inherited conversation check to pass, then reduces the conversation to one
        /// name for comparison; a null conversation matches only when protocolName is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 190, 137, 130, 131, 141, 136, 207, 103, 145, 99, 201 })]
        protected internal virtual bool applyProtocolName(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation)
        {
            if (!apply(conversation))
            {
                return false;
            }
            if (conversation == null)
            {
                return (protocolName != null ? 0 : 1) != 0;
            }
            // Without a configured performative structure the conversation's own name is compared
            // directly.
            if (performativeStructure == null)
            {
                return applyProtocolName(conversation.getName());
            }
            // Climbs the parent chain until the parent is null or equals the configured structure,
            // so the name compared is the one just below that structure. E.g. scene S in structure
            // B in structure A, configured A: S's parent B differs, so conversation becomes B; B's
            // parent is A, so the loop stops and B's name is compared.
            for (es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversationAttribute = conversation.getPerformativeStructure(); conversationAttribute != null && !performativeStructure.equals(conversationAttribute); conversationAttribute = conversation.getPerformativeStructure())
            {
                conversation = conversationAttribute;
            }
            return applyProtocolName(conversation.getName());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 18, 131, 194, 99, 134, 139, 226, 60, 230, 73 })]
        protected internal virtual bool applyProtocolName(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways)
        {
            if (ways == null)
            {
                return false;
            }
            int num = ways.Length;
            for (int i = 0; i < num; i++)
            {
                if (applyProtocolName(ways[i]))
                {
                    return true;
                }
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 226, 136, 200 })]
        protected internal virtual bool applyProtocolName(string name)
        {
            if ((protocolName != null ? 0 : 1) != 0)
            {
                return (name != null ? 0 : 1) != 0;
            }
            return java.lang.String.instancehelper_equals(protocolName, name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 250, 131, 194 })]
        protected internal virtual bool applyProtocolName(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute way)
        {
            if (way == null)
            {
                return false;
            }
            return applyProtocolName(way.getSceneName());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 53, 136, 103, 135 })]
        public ProtocolNameMonitorEventFilter()
        {
            protocolName = null;
            // Both constructors turn on acceptance of sub performative structures, an inherited
            // flag.
            acceptSubPS = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 80, 109, 104, 135 })]
        public ProtocolNameMonitorEventFilter(string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, string protocolName) : base(platform, federation, eInstitution, performativeStructure)
        {
            this.protocolName = protocolName;
            acceptSubPS = true;
        }

		public virtual void setProtocolName(string protocolName)
        {
            this.protocolName = protocolName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 127, 132, 130, 209, 135, 136, 244, 70, 237, 69 })]
        public override bool equals(object @object)
        {
            // Equal only to the same instance, or to another ProtocolNameMonitorEventFilter that
            // passes the base comparison and has an equal protocolName, where two nulls count as
            // equal.
            if (this == @object)
            {
                return true;
            }
            if (@object is ProtocolNameMonitorEventFilter && base.equals(@object))
            {
                ProtocolNameMonitorEventFilter other = (ProtocolNameMonitorEventFilter)@object;
                if (protocolName != null)
                {
                    return java.lang.String.instancehelper_equals(protocolName, other.getProtocolName());
                }
                return (other.getProtocolName() != null ? 0 : 1) != 0;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 96, 135, 101, 104, 174 })]
        public override int hashCode()
        {
            // Same scheme as the base: e.g. base hash 5 gives 155 plus the protocol name's hash,
            // or 155 alone when protocolName is null.
            int result = base.hashCode();
            result *= 31;
            if (protocolName != null)
            {
                result += java.lang.String.instancehelper_hashCode(protocolName);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 120, 220, 136, 103, 143, 136, 103, 143, 255, 1, 70, 103, 143, 248, 69, 103, 143, 136, 136, 191, 4, 208, 136, 208, 226, 69 })]
        public override bool apply(MonitorEvent @event)
        {
            if (@event is PerformativeStructureMonitorEvent)
            {
                // The cast runs the inherited e-institution level checks before any protocol test;
                // failing them rejects the event.
                if (this.apply((EInstitutionMonitorEvent)@event))
                {
                    // The type tests run in this order, so an event matching more than one listed
                    // type is handled by the earliest one.
                    if (@event is EnteredSceneEvent)
                    {
                        EnteredSceneEvent enteredSceneEvent = (EnteredSceneEvent)@event;
                        // Entering a scene is judged by the way being entered.
                        return applyProtocolName(enteredSceneEvent.getTarget());
                    }
                    if (@event is MultipleMovementEvent)
                    {
                        MultipleMovementEvent multipleMovementEvent = (MultipleMovementEvent)@event;
                        // A multiple movement matches when any of its ways leads to a scene with
                        // the wanted name.
                        return applyProtocolName(multipleMovementEvent.getWays());
                    }
                    if (@event is ExitedSceneEvent || @event is SceneNodeTimeoutEvent || @event is StayedAndGoneEvent || @event is SimpleSynchronizedMovementEvent)
                    {
                        MovementEvent movementEvent = (MovementEvent)@event;
                        // Leaving, timeout, stayed-and-gone and synchronized movements are judged
                        // by the way they start from.
                        return applyProtocolName(movementEvent.getSource());
                    }
                    if (@event is ChangedConversationPropertyValueEvent || @event is FinishedSceneEvent || @event is SceneStateEvent)
                    {
                        ConversationEvent conversationEvent = (ConversationEvent)@event;
                        return applyProtocolName(conversationEvent.getConversation());
                    }
                    if (@event is SubPerformativeStructureMonitorEvent)
                    {
                        SubPerformativeStructureMonitorEvent subPerformativeStructureMonitorEvent = (SubPerformativeStructureMonitorEvent)@event;
                        // A sub-structure event matches through either its structure reference or
                        // its own conversation reference; the second is only tried when the first
                        // fails.
                        return (applyProtocolName(subPerformativeStructureMonitorEvent.getPerformativeStructureRef()) || applyProtocolName(subPerformativeStructureMonitorEvent.getMyConversationRef()) ? 1 : 0) != 0;
                    }
                    // Any remaining structure-level event is judged by its structure reference;
                    // other conversation and movement events that reach this point are rejected.
                    if (!(@event is ConversationEvent) && !(@event is MovementEvent))
                    {
                        PerformativeStructureMonitorEvent performativeStructureMonitorEvent2 = (PerformativeStructureMonitorEvent)@event;
                        return applyProtocolName(performativeStructureMonitorEvent2.getPerformativeStructureRef());
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 45, 134, 140, 108, 141, 108, 141, 108, 141, 108, 141, 108, 141, 108, 141, 140 })]
        public override string toString()
        {
            // Builds a multi-line description with one tab-indented line per field, including the
            // inherited ones; Java's StringBuffer writes null fields as the text null.
            java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
            stringBuffer.append("ProtocolNameMonitorEventFilter(");
            stringBuffer.append("\n\t platform:");
            stringBuffer.append(platform);
            stringBuffer.append("\n\t federation:");
            stringBuffer.append(federation);
            stringBuffer.append("\n\t eInstitution:");
            stringBuffer.append(eInstitution);
            stringBuffer.append("\n\t performativeStructure:");
            stringBuffer.append(performativeStructure);
            stringBuffer.append("\n\t acceptSubPerformativeStructures:");
            stringBuffer.append(acceptSubPS);
            stringBuffer.append("\n\t protocolName:");
            stringBuffer.append(protocolName);
            stringBuffer.append("\n)");
            return stringBuffer.toString();
        }
    }
}
