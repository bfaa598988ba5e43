/*
 * Holds the data of an event that carries a transition node, a set of ways and a Reason, with
 * value-based equals, hashCode and toString. Unlike the two move-to event classes it extends
 * AgentInterfaceEventImpl. The constructors route all three values through the public setters, and
 * the timestamped one hands its timestamp to the base class. equals needs the base class check to
 * pass, then compares the transition node and reason by value and the ways array as an unordered
 * collection where duplicates count. hashCode sorts a copy of the ways so events that compare
 * equal also hash alike.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
    /// <summary>
    /// The timeStamp field printed by toString, and the base equals and hashCode used here, come
    /// from AgentInterfaceEventImpl.
    /// </summary>
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.MoveToProtocolNodesFailedEvent" })]
    public class MoveToProtocolNodesFailedEventImpl : es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.AgentInterfaceEventImpl, es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToProtocolNodesFailedEvent, es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.AgentInterfaceEvent, es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
    {
        protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode;
        // Stored by reference with no copy, so changes the caller makes to the array are visible
        // through this event.
        protected internal es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways;
        // Optional; may stay null, which equalsReason and hashCode both handle.
        protected internal es.quatavan.welvinia.melbevan.ameli.content.Reason reason;

        // Leaves all three references null and builds the base part without a timestamp.
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 59, 137 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MoveToProtocolNodesFailedEventImpl() : this((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)null, (es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[])null, (es.quatavan.welvinia.melbevan.ameli.content.Reason)null)
        {
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 75, 136, 103, 103, 135 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MoveToProtocolNodesFailedEventImpl(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways, es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
        {
            // Values go through the virtual setters, so any subclass override of a setter also
            // handles constructor input.
            setTransitionNode(transitionNode);
            setWays(ways);
            setReason(reason);
        }

        public virtual void setTransitionNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode)
        {
            this.transitionNode = transitionNode;
        }

        public virtual void setWays(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways)
        {
            this.ways = ways;
        }

        public virtual void setReason(es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
        {
            this.reason = reason;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 160, 131, 130, 136, 205 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool equalsTransitionNode(es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToProtocolNodesFailedEvent @event)
        {
            // Two null transition nodes count as equal, a null on only one side does not,
            // otherwise ConversationAttribute.equals decides; a null event is never equal.
            if (@event == null)
                return false;
            else if ((object)transitionNode == null)
                return ((object)@event.getTransitionNode() != null ? 0 : 1) != 0;
            else
                return transitionNode.equals((object)@event.getTransitionNode());
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 187, 131, 130, 136, 205, 103, 
131, 194, 99, 138, 194, 113, 134, 139, 226, 
60, 230, 73 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool equalsWays(es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToProtocolNodesFailedEvent @event)
        {
            if (@event == null)
            {
                return false;
            }
            else if (ways == null)
            {
                return ((((object)@event.getWays() == null) ? 1 : 0) != 0);
            }
            else
            {
                es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] otherWays = @event.getWays();
                if (otherWays == null)
                {
                    return false;
                }
                int count = otherWays.Length;
                // Equal lengths first; together with one successful removal per element below this
                // proves the two arrays hold the same elements equally often.
                if (count != ways.Length)
                {
                    return false;
                }
                // Works on a copy so the ways field is not changed. Example: ways [p,p,q] against
                // [p,q,q]: p is removed, q is removed, the second q finds nothing and the loop
                // breaks, so the result is false.
                global::java.util.ArrayList objList = new global::java.util.ArrayList(global::java.util.Arrays.asList((object[])ways));
                int i = 0;
                while (true)
                {
                    if (i < count)
                    {
                        if (((global::java.util.List)objList).remove((object)otherWays[i]))
                        {
                            i++;
                            continue;
                        }
                        break;
                    }
                    // Reached only after every removal succeeded, so the copy is empty and true is
                    // returned.
                    return ((global::java.util.List)objList).isEmpty();
                }
                // Reached after a break, when some element of the other array had no equal element
                // left.
                return false;
            }
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 238, 131, 130, 136, 205 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool equalsReason(es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToProtocolNodesFailedEvent @event)
        {
            // Same null rules as equalsTransitionNode, with Reason.equals deciding when this
            // reason is set.
            if (@event == null)
                return false;
            else if ((object)reason == null)
                return ((object)@event.getReason() != null ? 0 : 1) != 0;
            else
                return reason.equals((object)@event.getReason());
        }

        // Same setter order as the untimed constructor, after the timestamp goes to the base
        // constructor.
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 99, 105, 103, 103, 136 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MoveToProtocolNodesFailedEventImpl(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways, es.quatavan.welvinia.melbevan.ameli.content.Reason reason) : base(timeStamp)
        {
            setTransitionNode(transitionNode);
            setWays(ways);
            setReason(reason);
        }

        public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getTransitionNode()
        {
            return transitionNode;
        }

        public virtual es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] getWays()
        {
            return ways;
        }

        public virtual es.quatavan.welvinia.melbevan.ameli.content.Reason getReason()
        {
            return reason;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 128, 132, 130, 209, 167, 255, 
1, 70 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool equals(object @object)
        {
            // A null or non-MoveToProtocolNodesFailedEvent argument fails the type test and
            // returns false before any field is read.
            if ((object)this == @object)
                return true;
            else if (@object is es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToProtocolNodesFailedEvent && base.equals(@object))
            {
                es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToProtocolNodesFailedEvent otherEvent = (es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToProtocolNodesFailedEvent)@object;
                // Stops at the first mismatch, so equalsWays and equalsReason run only when the
                // earlier fields match.
                return equalsTransitionNode(otherEvent) && equalsWays(otherEvent) && equalsReason(otherEvent);
            }
            else
                return false;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 8, 135, 101, 136, 174, 101, 
136, 113, 102, 169, 101, 136, 174 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int hashCode()
        {
            // Each field adds its hash after a multiply by 31, and a null adds 0 but keeps its
            // multiply. Example: with base hash h, a null transition node and a null ways array,
            // the value before the reason is (h*31+0)*31+0.
            int hash = base.hashCode();
            hash *= 31;
            if ((object)transitionNode != null) {
                hash += transitionNode.hashCode();
            }
            hash *= 31;
            if (ways != null) {
                global::java.util.ArrayList objList = new global::java.util.ArrayList(global::java.util.Arrays.asList((object[])ways));
                // Sorting a copy makes the hash ignore element order, matching equalsWays; the
                // elements must be mutually comparable for the sort.
                global::java.util.Collections.sort(objList);
                hash += global::java.lang.Object.instancehelper_hashCode(objList);
            }
            hash *= 31;
            // A null reason adds nothing, matching equalsReason, which treats two null reasons as
            // equal.
            if ((object)reason != null) {
                hash += reason.hashCode();
            }
            return hash;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 40, 98, 136, 177 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string toString()
        {
            // A null ways array prints as "null"; otherwise it is shown in list form such as "[p,
            // q]".
            string cachedString = null;
            if (ways != null)
                cachedString = global::java.lang.Object.instancehelper_toString((object)global::java.util.Arrays.asList((object[])ways));
            // Fields appear after the inherited timestamp in constructor order, with the reason
            // printed through its own toString.
            return new global::java.lang.StringBuilder().append("MoveToProtocolNodesFailedEvent(timeStamp:").append((long)timeStamp).append(", transitionNode:").append((object)transitionNode).append(", ways:").append(cachedString).append(", reason:").append((object)reason).append(")").toString();
        }

    }
}
