/*
 * Holds an event with a protocol node, a transition node and an array of agents, on top of the
 * time stamp kept by the base event class. Both constructors set each value through the virtual
 * setters, and the getters return the stored references. Equality first requires the base class to
 * agree, then checks the three fields in turn through the equalsX helpers, comparing the agent
 * array as an unordered multiset. hashCode sorts a copy of the agents so that the same agents in a
 * different order hash alike, in line with equals.
 */
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[global::IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.JoinToTransitionEvent" })]
	public class JoinToTransitionEventImpl : EInstitutionInterfaceEventImpl, JoinToTransitionEvent, EInstitutionInterfaceEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 57, 137 })]
		public JoinToTransitionEventImpl()
			: this((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)null, (es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)null, (es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[])null)
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			73, 136, 103, 103, 135
		})]
		public JoinToTransitionEventImpl(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents)
			: base()
		{
			// The fields are set through the virtual setters, so an override of any setter also
			// runs during construction.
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

		public virtual void setAgents(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents)
		{
			// Stores the caller's array reference as is, so later changes to that array show
			// through getAgents, equals, hashCode and toString.
			this.agents = agents;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 153, 131, 130, 136, 205
		})]
		public virtual bool equalsProtocolNode(JoinToTransitionEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// Two null nodes count as equal; a non-null node defers to its own equals, which also
			// decides the case where the other node is null.
			if (((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)this.protocolNode) == null)
			{
				return ((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)@event.getProtocolNode()) == null;
			}
			return this.protocolNode.equals(@event.getProtocolNode());
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 178, 131, 130, 136, 205
		})]
		public virtual bool equalsTransitionNode(JoinToTransitionEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// Same null handling as the protocol node check.
			if (((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)this.transitionNode) == null)
			{
				return ((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)@event.getTransitionNode()) == null;
			}
			return this.transitionNode.equals(@event.getTransitionNode());
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 205, 131, 130, 136, 205, 103, 131, 194, 99,
			138, 194, 113, 134, 139, 226, 60, 230, 73
		})]
		public virtual bool equalsAgents(JoinToTransitionEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// A null array equals only another null array; an empty array is not null, so null
			// agents and zero agents differ.
			if (this.agents == null)
			{
				return ((es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[])@event.getAgents()) == null;
			}
			es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents = @event.getAgents();
			if (agents == null)
			{
				return false;
			}
			// Arrays of different length fail at once, before any list is built.
			int count = agents.Length;
			if (count != this.agents.Length)
			{
				return false;
			}
			// Works on a copy so the stored array is untouched; each remove takes out one element
			// equal to the other event's agent, so duplicates must match in count. For example [a,
			// a, b] against [a, b, b]: a and b are removed, the second b finds nothing left and
			// the result is false. Order does not matter: [a, b] matches [b, a].
			global::java.util.ArrayList arrayList = new global::java.util.ArrayList((global::java.util.Collection)global::java.util.Arrays.asList((global::System.Object[])this.agents));
			for (int i = 0; i < count; i++)
			{
				if (!arrayList.remove(agents[i]))
				{
					return false;
				}
			}
			return arrayList.isEmpty();
		}

		// Passes the time stamp to the base event and then sets the fields through the same
		// setters as the other constructor.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			96, 105, 103, 103, 136
		})]
		public JoinToTransitionEventImpl(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents)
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
			160, 122, 132, 130, 209, 135, 255, 1, 70
		})]
		public override bool equals(global::System.Object @object)
		{
			// Identity skips the field comparisons.
			if (this == @object)
			{
				return true;
			}
			// The type test is against the JoinToTransitionEvent interface, so any implementation
			// of it can compare equal, provided base.equals also accepts it.
			if (@object is JoinToTransitionEvent && base.equals(@object))
			{
				JoinToTransitionEvent @event = (JoinToTransitionEvent)@object;
				// The checks short-circuit in the order protocol, transition, agents, so the list
				// copy in equalsAgents is built only when both nodes match.
				return equalsProtocolNode(@event) && equalsTransitionNode(@event) && equalsAgents(@event);
			}
			return false;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			161, 1, 135, 101, 136, 174, 101, 136, 174, 101,
			136, 113, 102, 169
		})]
		public override int hashCode()
		{
			int hash = base.hashCode();
			// Each field is folded in as hash * 31 + fieldHash, with a null field adding 0; for
			// example base 7 and protocol hash 2 give 7 * 31 + 2 = 219 before the next step.
			// Overflow wraps silently.
			hash *= 31;
			if (((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)this.protocolNode) != null)
			{
				hash += this.protocolNode.hashCode();
			}
			hash *= 31;
			if (((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)this.transitionNode) != null)
			{
				hash += this.transitionNode.hashCode();
			}
			hash *= 31;
			if (this.agents != null)
			{
				// Sorting a copy gives the same list for the same agents in any order, so arrays
				// that equalsAgents treats as equal hash alike. Collections.sort uses natural
				// ordering, so every agent must be non-null and comparable with the others, or the
				// sort throws.
				global::java.util.ArrayList arrayList = new global::java.util.ArrayList((global::java.util.Collection)global::java.util.Arrays.asList((global::System.Object[])this.agents));
				global::java.util.Collections.sort(arrayList);
				hash += global::java.lang.Object.instancehelper_hashCode(arrayList);
			}
			return hash;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 33, 98, 136, 177 })]
		public override global::System.String toString()
		{
			// A null array leaves text null, which the builder appends as the word null; otherwise
			// agents print in list form such as [a, b].
			global::System.String text = null;
			if (this.agents != null)
			{
				text = global::java.lang.Object.instancehelper_toString(global::java.util.Arrays.asList((global::System.Object[])this.agents));
			}
			return new global::java.lang.StringBuilder().append("JoinToTransitionEvent(timeStamp:").append(this.timeStamp).append(", protocolNode:").append((global::System.Object)this.protocolNode)
				.append(", transitionNode:")
				.append((global::System.Object)this.transitionNode)
				.append(", agents:")
				.append(text)
				.append(")")
				.toString();
		}

		// These fields are protected internal, so subclasses and the same assembly can read and
		// write them directly without going through the setters.
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode;

		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode;

		protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents;
	}
}
