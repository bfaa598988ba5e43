/*
 * Holds a protocol node, a transition node and an agents array on top of the time stamp kept by
 * the base class. Both constructors route every value through the virtual setters, which store
 * references as given, with no copy or check. equals needs the other object to implement the
 * interface and pass the base comparison, then runs three per-field helpers in turn, each treating
 * null on both sides as a match. hashCode folds the same three fields, sorting the agents first,
 * so events that are equal but list agents in different order hash alike.
 */
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	/// <summary>
	/// Event raised when a group of agents has joined a transition step of a protocol; equality
	/// ignores the order of the agents.
	/// </summary>
	[global::IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.JoinedToTransitionEvent" })]
	public class JoinedToTransitionEventImpl : AgentInterfaceEventImpl, JoinedToTransitionEvent, AgentInterfaceEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
	{
		// Delegates with all three fields null, so such an event equals another only if that
		// event's protocol node, transition node and agents are null too.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 57, 137 })]
		public JoinedToTransitionEventImpl()
			: this((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)null, (es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)null, (es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[])null)
		{
		}

		// Stores the arguments without null or length checks; the time stamp is whatever the
		// base's parameterless constructor leaves.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			73, 136, 103, 103, 135
		})]
		public JoinedToTransitionEventImpl(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents)
			: base()
		{
			// The setters are virtual, so subclass overrides run before the subclass constructor
			// body.
			setProtocolNode(protocolNode);
			setTransitionNode(transitionNode);
			setAgents(agents);
		}

		public virtual void setProtocolNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode)
		{
			this.protocolNode = protocolNode;
		}

		public virtual void setTransitionNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode)
		{
			this.transitionNode = transitionNode;
		}

		// Keeps the caller's array itself, so later writes to that array change this event's
		// equality and hash; an event used as a hash key must not have its agents changed after
		// insertion.
		public virtual void setAgents(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents)
		{
			this.agents = agents;
		}

		// Reads the other side through its getter and takes the interface type, so any
		// implementation, and any getter override it has, can be compared.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 152, 131, 130, 136, 205
		})]
		public virtual bool equalsProtocolNode(JoinedToTransitionEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)this.protocolNode) == null)
			{
				return ((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)@event.getProtocolNode()) == null;
			}
			// The comparison uses this node's equals with this node as the receiver, so its rules
			// decide a match.
			return this.protocolNode.equals(@event.getProtocolNode());
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 177, 131, 130, 136, 205
		})]
		public virtual bool equalsTransitionNode(JoinedToTransitionEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)this.transitionNode) == null)
			{
				return ((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)@event.getTransitionNode()) == null;
			}
			return this.transitionNode.equals(@event.getTransitionNode());
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 204, 131, 130, 136, 205, 103, 131, 194, 99,
			138, 194, 113, 134, 139, 226, 60, 230, 73
		})]
		public virtual bool equalsAgents(JoinedToTransitionEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// A null agents array equals only another null array, not an empty one.
			if (this.agents == null)
			{
				return ((es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[])@event.getAgents()) == null;
			}
			// This local hides the field: from here on, agents is the other event's array and
			// this.agents is this event's own.
			es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents = @event.getAgents();
			if (agents == null)
			{
				return false;
			}
			int count = agents.Length;
			// Different lengths cannot form the same multiset, so this returns early.
			if (count != this.agents.Length)
			{
				return false;
			}
			// Multiset comparison: each of the other event's agents must remove one matching entry
			// from a copy of this array, so duplicates must match in count. For [a, a, b] against
			// [a, b, b] the second b finds nothing and the result is false.
			global::java.util.ArrayList arrayList = new global::java.util.ArrayList((global::java.util.Collection)global::java.util.Arrays.asList((global::System.Object[])this.agents));
			// For [a, b] against [b, a], the copy [a, b] loses b and then a, ends empty, and the
			// result is true.
			for (int i = 0; i < count; i++)
			{
				// remove drops only the first element that equals the agent, which keeps repeated
				// agents counted one by one.
				if (!arrayList.remove(agents[i]))
				{
					return false;
				}
			}
			return arrayList.isEmpty();
		}

		// Passes the given time stamp to the base first, then sets the fields in the same order as
		// the other constructor.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			96, 105, 103, 103, 136
		})]
		public JoinedToTransitionEventImpl(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents)
			: base(timeStamp)
		{
			setProtocolNode(protocolNode);
			setTransitionNode(transitionNode);
			setAgents(agents);
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getProtocolNode()
		{
			return this.protocolNode;
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getTransitionNode()
		{
			return this.transitionNode;
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] getAgents()
		{
			return this.agents;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 121, 132, 130, 209, 135, 255, 1, 70
		})]
		public override bool equals(global::System.Object @object)
		{
			// The same reference matches at once, without any per-field work.
			if (this == @object)
			{
				return true;
			}
			// The base comparison covers the superclass fields, including the time stamp.
			if (@object is JoinedToTransitionEvent && base.equals(@object))
			{
				JoinedToTransitionEvent @event = (JoinedToTransitionEvent)@object;
				// The helpers run left to right and stop at the first mismatch, so the agents copy
				// is only built when both nodes already match.
				return equalsProtocolNode(@event) && equalsTransitionNode(@event) && equalsAgents(@event);
			}
			return false;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			161, 0, 135, 101, 136, 174, 101, 136, 174, 101,
			136, 113, 102, 169
		})]
		public override int hashCode()
		{
			// Starting from the base hash lets the superclass fields, which equals also compares,
			// affect the result.
			int hash = base.hashCode();
			// Each field is added as hash * 31 + fieldHash, null adding 0; base 7 and protocol hash
			// 2 give 219. Overflow wraps silently.
			hash *= 31;
			if (((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)this.protocolNode) != null)
			{
				hash += this.protocolNode.hashCode();
			}
			// The multiply runs even after a null field, so position counts: from base 0, protocol
			// null and transition 5 give 155 after the agents step, while protocol 5 and
			// transition null give 4805.
			hash *= 31;
			if (((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)this.transitionNode) != null)
			{
				hash += this.transitionNode.hashCode();
			}
			hash *= 31;
			if (this.agents != null)
			{
				// The sorted copy makes the hash order-independent, consistent with equalsAgents;
				// the agents must be mutually comparable, or the sort throws.
				global::java.util.ArrayList arrayList = new global::java.util.ArrayList((global::java.util.Collection)global::java.util.Arrays.asList((global::System.Object[])this.agents));
				global::java.util.Collections.sort(arrayList);
				// A list's hash depends on element order, which is why the sorted copy is hashed
				// rather than the array.
				hash += global::java.lang.Object.instancehelper_hashCode(arrayList);
			}
			return hash;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 32, 98, 136, 177 })]
		public override global::System.String toString()
		{
			global::System.String text = null;
			if (this.agents != null)
			{
				// The agents are printed in stored order; a null array shows as "null".
				text = global::java.lang.Object.instancehelper_toString(global::java.util.Arrays.asList((global::System.Object[])this.agents));
			}
			// The nodes go through their own toString, and the time stamp is read from the
			// inherited field.
			return new global::java.lang.StringBuilder().append("JoinedToTransitionEvent(timeStamp:").append(this.timeStamp).append(", protocolNode:").append((global::System.Object)this.protocolNode)
				.append(", transitionNode:")
				.append((global::System.Object)this.transitionNode)
				.append(", agents:")
				.append(text)
				.append(")")
				.toString();
		}

		// These fields are protected internal, so subclasses and code in the same assembly can
		// assign them directly without the setters.
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode;

		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode;

		protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents;
	}
}
