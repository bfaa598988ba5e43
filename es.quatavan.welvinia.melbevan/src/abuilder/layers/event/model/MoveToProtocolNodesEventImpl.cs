/*
 * Holds the data of an event carrying a transition node and a set of ways, with value-based
 * equals, hashCode and toString. The constructors route both values through the public setters,
 * and the timestamped one also passes its timestamp to the base class. equals needs the base class
 * check to pass and then compares the transition node by value and the ways array as an unordered
 * collection in which duplicates count. hashCode sorts a copy of the ways so that events equal in
 * that sense hash alike.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
    /// <summary>
    /// Shares the same base class as the move-to event; timeStamp, printed by toString, comes from
    /// there.
    /// </summary>
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.MoveToProtocolNodesEvent" })]
    public class MoveToProtocolNodesEventImpl : es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.EInstitutionInterfaceEventImpl, es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToProtocolNodesEvent, es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.EInstitutionInterfaceEvent, es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
    {
        protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode;
        // Stored by reference; neither the setter nor getWays copies it, so caller changes to the
        // array are seen here.
        protected internal es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways;

        // Leaves both references null and builds the base part without a timestamp.
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 52, 136 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MoveToProtocolNodesEventImpl() : this((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)null, (es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[])null)
        {
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 66, 136, 103, 135 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MoveToProtocolNodesEventImpl(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways)
        {
            // Virtual setters are used so that a subclass override also applies to constructor
            // values.
            setTransitionNode(transitionNode);
            setWays(ways);
        }

        public virtual void setTransitionNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode)
        {
            this.transitionNode = transitionNode;
        }

        public virtual void setWays(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways)
        {
            this.ways = ways;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 123, 131, 130, 136, 205 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool equalsTransitionNode(es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToProtocolNodesEvent @event)
        {
            // Two null transition nodes are equal, a null on one side only is not, otherwise
            // ConversationAttribute.equals decides; a null event is never equal.
            if (@event == null)
                return false;
            else if ((object)transitionNode == null)
                return ((object)@event.getTransitionNode() != null ? 0 : 1) != 0;
            else
                return transitionNode.equals((object)@event.getTransitionNode());
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 150, 131, 130, 136, 205, 103, 
131, 194, 99, 138, 194, 113, 134, 139, 226, 
60, 230, 73 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool equalsWays(es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToProtocolNodesEvent @event)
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
                // Equal lengths first, so that one successful removal per element below shows the
                // arrays hold the same elements the same number of times.
                if (count != ways.Length)
                {
                    return false;
                }
                // Removes from a copy, keeping the ways field intact. Example: ways [p,q] against
                // [q,p] removes q then p and ends empty, giving true; [p,p] against [p,q] fails on
                // q.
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
                    // Only reached after all removals succeeded, when the copy is empty.
                    return ((global::java.util.List)objList).isEmpty();
                }
                // Reached after a break, when an element of the other array found no equal element
                // left in the copy.
                return false;
            }
        }

        // Same setter order as the untimed constructor, with the timestamp passed to the base
        // class first.
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 87, 105, 103, 135 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MoveToProtocolNodesEventImpl(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways) : base(timeStamp)
        {
            setTransitionNode(transitionNode);
            setWays(ways);
        }

        public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getTransitionNode()
        {
            return transitionNode;
        }

        public virtual es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] getWays()
        {
            return ways;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 92, 132, 130, 209, 167, 247, 
69 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool equals(object @object)
        {
            // A null or non-MoveToProtocolNodesEvent argument fails the type test; the other side
            // is read through its getters, so any implementation of the interface can match.
            if ((object)this == @object)
                return true;
            else if (@object is es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToProtocolNodesEvent && base.equals(@object))
            {
                es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToProtocolNodesEvent otherEvent = (es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToProtocolNodesEvent)@object;
                // Short-circuits, so equalsWays runs only when the transition nodes match.
                return equalsTransitionNode(otherEvent) && equalsWays(otherEvent);
            }
            else
                return false;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 202, 135, 101, 136, 174, 101, 
136, 113, 102, 169 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int hashCode()
        {
            // Starts from the base hash and folds in each field after a multiply by 31; a null
            // field adds 0 but keeps its multiply.
            int hash = base.hashCode();
            hash *= 31;
            if ((object)transitionNode != null) {
                hash += transitionNode.hashCode();
            }
            hash *= 31;
            if (ways != null) {
                // Sorting a copy makes the hash independent of element order, in line with
                // equalsWays; the elements must be mutually comparable for the sort.
                global::java.util.ArrayList objList = new global::java.util.ArrayList(global::java.util.Arrays.asList((object[])ways));
                global::java.util.Collections.sort(objList);
                hash += global::java.lang.Object.instancehelper_hashCode(objList);
            }
            return hash;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 228, 98, 136, 177 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string toString()
        {
            // A null ways array is printed as "null"; otherwise in list form such as "[p, q]".
            string cachedString = null;
            if (ways != null)
                cachedString = global::java.lang.Object.instancehelper_toString((object)global::java.util.Arrays.asList((object[])ways));
            return new global::java.lang.StringBuilder().append("MoveToProtocolNodesEvent(timeStamp:").append((long)timeStamp).append(", transitionNode:").append((object)transitionNode).append(", ways:").append(cachedString).append(")").toString();
        }

    }
}
