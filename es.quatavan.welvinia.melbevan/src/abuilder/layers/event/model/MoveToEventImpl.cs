/*
 * Holds the details of a move-to event (protocol node, transition node, agents, destinations, a
 * try count and a time between tries) and gives it value-based equals, hashCode and toString. Both
 * parameterless and full constructors send every value through the public setters, and the
 * timestamped constructor also hands its timestamp to the base class. equals first requires the
 * base class check to pass, then calls one helper per field. Those helpers treat the agent and
 * destination arrays as unordered collections in which duplicates count. hashCode sorts copies of
 * both arrays, so two events that equals accepts, whatever their element order, get the same hash.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
    /// <summary>
    /// The base class supplies the timeStamp field printed by toString and the base equals and
    /// hashCode that this class builds on; the setters neither check nor copy their arguments.
    /// </summary>
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.MoveToEvent" })]
    public class MoveToEventImpl : es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.EInstitutionInterfaceEventImpl, es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToEvent, es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.EInstitutionInterfaceEvent, es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
    {
        protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode;
        protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode;
        // Held by reference, so later changes the caller makes to the same array show up here and
        // can change what equals and hashCode return.
        protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents;
        protected internal es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] destinations;
        // No range is enforced on either count; the parameterless constructor leaves both at zero,
        // and equals compares them exactly.
        protected internal int tries;
        protected internal long timeBetweenTries;

        // Chains to the six-argument constructor with null references and zero counts; the base
        // part is built without a timestamp argument.
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 77, 141 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MoveToEventImpl() : this((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)null, (es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)null, (es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[])null, (es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[])null, 0, 0L)
        {
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 102, 136, 103, 103, 103, 104, 104, 
136 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MoveToEventImpl(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] destinations, int tries, long timeBetweenTries)
        {
            // Going through the virtual setters, not direct field writes, means a subclass that
            // overrides a setter also handles the values given at construction.
            setProtocolNode(protocolNode);
            setTransitionNode(transitionNode);
            setAgents(agents);
            setDestinations(destinations);
            setTries(tries);
            setTimeBetweenTries(timeBetweenTries);
        }

        public virtual void setProtocolNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode)
        {
            this.protocolNode = protocolNode;
        }

        public virtual void setTransitionNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode)
        {
            this.transitionNode = transitionNode;
        }

        public virtual void setAgents(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents)
        {
            this.agents = agents;
        }

        public virtual void setDestinations(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] destinations)
        {
            this.destinations = destinations;
        }

        public virtual void setTries(int tries)
        {
            this.tries = tries;
        }

        public virtual void setTimeBetweenTries(long timeBetweenTries)
        {
            this.timeBetweenTries = timeBetweenTries;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 18, 131, 130, 136, 205 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool equalsProtocolNode(es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToEvent @event)
        {
            // Null-aware comparison: two null nodes count as equal, a null on only one side is
            // unequal, otherwise ConversationAttribute.equals decides; a null event is never
            // equal.
            if (@event == null)
                return false;
            else if ((object)protocolNode == null)
                return ((object)@event.getProtocolNode() != null ? 0 : 1) != 0;
            else
                return protocolNode.equals((object)@event.getProtocolNode());
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 43, 131, 130, 136, 205 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool equalsTransitionNode(es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToEvent @event)
        {
            // Same null rules as equalsProtocolNode, applied to the transition node.
            if (@event == null)
                return false;
            else if ((object)transitionNode == null)
                return ((object)@event.getTransitionNode() != null ? 0 : 1) != 0;
            else
                return transitionNode.equals((object)@event.getTransitionNode());
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 70, 131, 130, 136, 205, 103, 
131, 194, 99, 138, 194, 113, 134, 139, 226, 
60, 230, 73 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool equalsAgents(es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToEvent @event)
        {
            if (@event == null)
            {
                return false;
            }
            else if (agents == null)
            {
                return ((((object)@event.getAgents() == null) ? 1 : 0) != 0);
            }
            else
            {
                // The other side is read through its getter, so any MoveToEvent implementation can
                // be compared, not only this class.
                es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] otherAgents = @event.getAgents();
                if (otherAgents == null)
                {
                    return false;
                }
                // Equal lengths are required up front; together with one successful removal per
                // element below, this makes the two arrays equal as multisets.
                int count = otherAgents.Length;
                if (count != agents.Length)
                {
                    return false;
                }
                // Works on a copy so the removals leave the agents field untouched; each of the
                // other array's elements removes one equal element. Example: agents [a,a,b]
                // against [a,b,b]: remove a leaves [a,b], remove b leaves [a], the second b finds
                // no match and the loop breaks.
                global::java.util.ArrayList objList = new global::java.util.ArrayList(global::java.util.Arrays.asList((object[])agents));
                int i = 0;
                while (true)
                {
                    if (i < count)
                    {
                        if (((global::java.util.List)objList).remove((object)otherAgents[i]))
                        {
                            i++;
                            continue;
                        }
                        break;
                    }
                    // Reached only after every removal succeeded; with equal lengths the copy is
                    // then empty, so this returns true.
                    return ((global::java.util.List)objList).isEmpty();
                }
                // Reached after a break, when some element of the other array had no remaining
                // equal element in the copy.
                return false;
            }
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 123, 131, 130, 136, 205, 103, 
131, 194, 99, 138, 194, 145, 134, 139, 226, 
60, 230, 73 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool equalsDestinations(es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToEvent @event)
        {
            if (@event == null)
            {
                return false;
            }
            else if (destinations == null)
            {
                return ((((object)@event.getDestinations() == null) ? 1 : 0) != 0);
            }
            else
            {
                es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] otherDestinations = @event.getDestinations();
                if (otherDestinations == null)
                {
                    return false;
                }
                int count = otherDestinations.Length;
                if (count != destinations.Length)
                {
                    return false;
                }
                // Same multiset comparison as equalsAgents, so [x,y] and [y,x] count as equal
                // destinations but [x,x,y] and [x,y,y] do not.
                global::java.util.ArrayList objList = new global::java.util.ArrayList(global::java.util.Arrays.asList((object[])destinations));
                int i = 0;
                while (true)
                {
                    if (i < count)
                    {
                        if (((global::java.util.List)objList).remove((object)otherDestinations[i]))
                        {
                            i++;
                            continue;
                        }
                        break;
                    }
                    return ((global::java.util.List)objList).isEmpty();
                }
                return false;
            }
        }

        // Same setter order as the untimed constructor; the only difference is that the timestamp
        // goes to the base constructor.
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 74, 105, 103, 103, 104, 104, 
104, 136 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MoveToEventImpl(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] destinations, int tries, long timeBetweenTries) : base(timeStamp)
        {
            setProtocolNode(protocolNode);
            setTransitionNode(transitionNode);
            setAgents(agents);
            setDestinations(destinations);
            setTries(tries);
            setTimeBetweenTries(timeBetweenTries);
        }

        public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getProtocolNode()
        {
            return protocolNode;
        }

        public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getTransitionNode()
        {
            return transitionNode;
        }

        // Returns the stored array itself, not a copy, so writes through the result change this
        // event.
        public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] getAgents()
        {
            return agents;
        }

        public virtual es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] getDestinations()
        {
            return destinations;
        }

        public virtual int getTries()
        {
            return tries;
        }

        public virtual long getTimeBetweenTries()
        {
            return timeBetweenTries;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 240, 132, 130, 212, 135, 255, 
38, 73 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool equals(object @object)
        {
            // A null argument or one that is not a MoveToEvent fails the type test and returns
            // false; the base class check must also agree before any field here is compared.
            if ((object)this == @object)
                return true;
            else if (@object is es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToEvent && base.equals(@object))
            {
                es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToEvent otherEvent = (es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToEvent)@object;
                // The && chain stops at the first field that differs; tries and timeBetweenTries
                // must match exactly.
                return equalsProtocolNode(otherEvent) && equalsTransitionNode(otherEvent) && equalsAgents(otherEvent) && equalsDestinations(otherEvent) && ((tries == otherEvent.getTries()) && timeBetweenTries == otherEvent.getTimeBetweenTries() ? 1 : 0) != 0;
            }
            else
                return false;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 176, 135, 101, 136, 174, 101, 
136, 174, 101, 136, 113, 102, 169, 101, 136, 
113, 102, 169, 101, 152, 101, 152 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int hashCode()
        {
            // Each field adds its hash after a multiply by 31, and a null field adds 0 but still
            // keeps the multiply. Example: with base hash h, a null protocol node and a transition
            // node hashing to 5, the value after the first two fields is (h*31+0)*31+5.
            int hash = base.hashCode();
            hash *= 31;
            if ((object)protocolNode != null) {
                hash += protocolNode.hashCode();
            }
            hash *= 31;
            if ((object)transitionNode != null) {
                hash += transitionNode.hashCode();
            }
            hash *= 31;
            global::java.util.ArrayList objList;
            if (agents != null) {
                // Hashes a sorted copy so element order does not matter, matching equalsAgents:
                // [b,a] and [a,b] sort to the same list and give the same hash. Sorting requires
                // the elements to be mutually comparable.
                objList = new global::java.util.ArrayList(global::java.util.Arrays.asList((object[])agents));
                global::java.util.Collections.sort(objList);
                hash += global::java.lang.Object.instancehelper_hashCode(objList);
            }
            hash *= 31;
            if (destinations != null) {
                objList = new global::java.util.ArrayList(global::java.util.Arrays.asList((object[])destinations));
                global::java.util.Collections.sort(objList);
                hash += global::java.lang.Object.instancehelper_hashCode(objList);
            }
            hash *= 31;
            // An Integer hashes to its own value, so tries of 3 adds 3; a Long hashes as its low
            // 32 bits XORed with its high 32 bits.
            hash += new global::java.lang.Integer(tries).hashCode();
            hash *= 31;
            hash += new global::java.lang.Long(timeBetweenTries).hashCode();
            return hash;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 222, 98, 136, 177, 98, 
136, 177 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string toString()
        {
            // A non-null array is shown in list form such as "[x, y]"; a null array stays null,
            // which the builder prints as "null".
            string cachedString = null;
            if (agents != null)
                cachedString = global::java.lang.Object.instancehelper_toString((object)global::java.util.Arrays.asList((object[])agents));
            string cachedString2 = null;
            if (destinations != null) {
                cachedString2 = global::java.lang.Object.instancehelper_toString((object)global::java.util.Arrays.asList((object[])destinations));
            }
            // Fields appear in constructor order, after the inherited timestamp.
            return new global::java.lang.StringBuilder().append("MoveToEvent(timeStamp:").append((long)timeStamp).append(", protocolNode:").append((object)protocolNode).append(", transitionNode:").append((object)transitionNode).append(", agents:").append(cachedString).append(", destinations:").append(cachedString2).append(", tries:").append(
tries).append(", timeBetweenTries:").append(timeBetweenTries).append(")").toString();
        }

    }
}
