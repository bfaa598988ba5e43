/*
 * Event value holding one protocol node and an array of transition nodes, both of the
 * ConversationAttribute type, on top of the agent-interface event base and its time stamp.
 * Constructors fill the fields through the public setters, and the getters return the stored
 * references. Equality first checks identity, then the event interface type and the base equality.
 * It then compares the node by equals and the transitions as an unordered collection in which
 * repeats count. The hash mixes the base hash with both fields in a fixed order, using a sorted
 * copy of the transitions so that element order does not change it.
 */
using IKVM.Attributes;
using java.util;
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new String[]{ "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.CurrentAccessTransitionNodesEvent" })]
	public class CurrentAccessTransitionNodesEventImpl:AgentInterfaceEventImpl, CurrentAccessTransitionNodesEvent
	{
		// May be null. equalsProtocolNode then matches only an event whose node is also null, and
		// the hash adds nothing for it.
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute
			 protocolNode;
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[]
			 transitions;

		[LineNumberTable(new byte[]{51, 136})]
		public CurrentAccessTransitionNodesEventImpl():this((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute
			)null, (es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[])null)
		{
		}

		[LineNumberTable(new byte[]{66, 136, 103, 135})]
		public CurrentAccessTransitionNodesEventImpl(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute
			 protocolNode, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[] transitions
			)
		{
            // Values pass through the virtual setters, so an override in a subclass also handles
            // constructor arguments.
            this.setProtocolNode(protocolNode);
			this.setTransitions(transitions);
		}

		public virtual void setProtocolNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute
			 protocolNode)
		{
            this.protocolNode = protocolNode;
		}

		public virtual void setTransitions(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[]
			 transitions)
		{
			// Keeps the caller's array itself rather than a copy, so later writes into it change
			// this event's equality, hash and text.
			this.transitions = transitions;
		}

		[LineNumberTable(new byte[]{160, 123, 131, 130, 136, 205})]
		public virtual bool equalsProtocolNode(CurrentAccessTransitionNodesEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (this.protocolNode == null)
			{
				// Both null counts as equal; a null here against a non-null node on the other
				// event gives false.
				return (@event.getProtocolNode() != null ? 0 : 1) != 0;
			}
			return this.protocolNode.equals((object)@event.getProtocolNode());
		}

		[LineNumberTable(new byte[]{160, 150, 131, 130, 136, 205, 103, 131, 194, 99, 138, 194, 113, 134, 139, unchecked((byte)226), 60, unchecked((byte)230), 73})]
		public virtual bool equalsTransitions(CurrentAccessTransitionNodesEvent @event)
		{
            if (@event == null)
			{
				return false;
			}
			// Null matches only null; an empty array is a different value.
			if (this.transitions == null)
			{
				return (@event.getTransitions() != null ? 0 : 1) != 0;
			}
			es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[] otherTransitions = @event.getTransitions();
			if (otherTransitions == null)
			{
				return false;
			}
			int length = otherTransitions.Length;
			// Arrays of different lengths cannot hold the same elements with the same counts, so
			// this returns early before copying.
			if (length != this.transitions.Length)
			{
				return false;
			}
			// Works on a copy so that removing matched items leaves the field untouched. Each
			// element of the other array must remove one equal item: this [a, b, a] against [a, a,
			// b] empties the list and returns true, while against [a, b, b] the second b finds
			// nothing and the result is false.
			ArrayList arrayList = new ArrayList((Collection)Arrays.asList((object[])this.transitions));
			for (int i = 0; i < length; i++)
			{
				if (!arrayList.remove((object)otherTransitions[i]))
				{
					return false;
				}
			}
			return arrayList.isEmpty();
		}

		[LineNumberTable(new byte[]{88, 105, 103, 135})]
		public CurrentAccessTransitionNodesEventImpl(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute
			 protocolNode, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[] transitions
			):base(timeStamp)
		{
			this.setProtocolNode(protocolNode);
			this.setTransitions(transitions);
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getProtocolNode()
		{
			return this.protocolNode;
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[] getTransitions()
		{
            return this.transitions;
		}

		[LineNumberTable(new byte[]{160, 92, 132, 130, 209, 167, 247, 69})]
		public override bool equals(object @object)
		{
            if (System.Object.ReferenceEquals(this, @object))
			{
				return true;
			}
			// The interface check lets any implementation of the event type compare equal, not
			// just this class, provided the base equality also holds.
			if (@object is CurrentAccessTransitionNodesEvent && base.equals(@object))
			{
				CurrentAccessTransitionNodesEvent cast = (CurrentAccessTransitionNodesEvent)@object;
				// Both field comparisons must hold; the transitions are not compared when the
				// nodes differ.
				return (this.equalsProtocolNode(cast) && this.equalsTransitions(cast) ? 1 : 0) != 0;
			}
			return false;
		}

		[LineNumberTable(new byte[]{160, 202, 135, 101, 136, 174, 101, 136, 113, 102, 169})]
		public override int hashCode()
		{
			int hash = base.hashCode();
			// Multiplying by 31 before each field keeps the fields' positions apart, and a null
			// field adds 0 but still shifts. With base 7 and node hash 5 the value is 7*31+5 =
			// 222, then 222*31 = 6882 before the transitions are added; int arithmetic wraps on
			// overflow by default.
			hash *= 31;
			if (this.protocolNode != null)
			{
				hash += this.protocolNode.hashCode();
			}
			hash *= 31;
			if (transitions != null)
			{
				ArrayList arrayList = new ArrayList((Collection)Arrays.asList((object[])transitions));
				// Sorting the copy gives the same list for arrays that hold the same elements in
				// any order. It needs elements that Collections.sort can compare with one another.
				Collections.sort((List)arrayList);
				hash += arrayList.GetHashCode();
			}
			return hash;
		}

		[LineNumberTable(new byte[]{160, 228, 98, 136, 177})]
		public override string toString()
		{
            string value = null;
			if (transitions != null)
			{
				// Arrays.asList renders the array as bracketed, comma-separated element text. A
				// null array leaves value null, which the builder prints as null.
				value = Arrays.asList((object[])transitions).ToString();
			}
			return new java.lang.StringBuilder().append("CurrentAccessTransitionNodesEvent(timeStamp:")
				.append(this.timeStamp).append(", protocolNode:").append((object)this.protocolNode
				).append(", transitions:").append(value).append(")").ToString();
		}
	}
}
