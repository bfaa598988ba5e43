/*
 * Carries a protocol node, a transition node, an array of agents and a reason, on top of the time
 * stamp held by the AgentInterfaceEventImpl base. Constructors set all four fields through virtual
 * setters, and the getters return the stored references unchanged. equals needs the base class to
 * agree and then checks each field in turn, treating the agents as an unordered multiset and the
 * reason by its own equals. hashCode folds in the same four fields, sorting a copy of the agents
 * first so that their order does not change the result.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[global::IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.JoinToTransitionFailedEvent" })]
	public class JoinToTransitionFailedEventImpl : AgentInterfaceEventImpl, JoinToTransitionFailedEvent, AgentInterfaceEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
	{
		// All four fields start null, and the time stamp comes from the parameterless base
		// constructor.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 63, 138 })]
		public JoinToTransitionFailedEventImpl()
			: this((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)null, (es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)null, (es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[])null, (es.quatavan.welvinia.melbevan.ameli.content.Reason)null)
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			81, 136, 103, 103, 103, 136
		})]
		public JoinToTransitionFailedEventImpl(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents, es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
			: base()
		{
			// The virtual setters run here, so an override in a subclass is called before that
			// subclass's own constructor body.
			setProtocolNode(protocolNode);
			setTransitionNode(transitionNode);
			setAgents(agents);
			setReason(reason);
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
			// Keeps the caller's array itself, not a copy, so later edits to it change the
			// equality, hash and text of this event.
			this.agents = agents;
		}

		public virtual void setReason(es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
			this.reason = reason;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 189, 131, 130, 136, 205
		})]
		public virtual bool equalsProtocolNode(JoinToTransitionFailedEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// Null on both sides counts as a match; otherwise the stored node's equals decides,
			// including when the other node is null.
			if (((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)this.protocolNode) == null)
			{
				return ((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)@event.getProtocolNode()) == null;
			}
			return this.protocolNode.equals(@event.getProtocolNode());
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 214, 131, 130, 136, 205
		})]
		public virtual bool equalsTransitionNode(JoinToTransitionFailedEvent @event)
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
			160, 241, 131, 130, 136, 205, 103, 131, 194, 99,
			138, 194, 113, 134, 139, 226, 60, 230, 73
		})]
		public virtual bool equalsAgents(JoinToTransitionFailedEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// Only null matches null; an empty array is a distinct non-null value.
			if (this.agents == null)
			{
				return ((es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[])@event.getAgents()) == null;
			}
			es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents = @event.getAgents();
			if (agents == null)
			{
				return false;
			}
			int count = agents.Length;
			// A length mismatch fails at once, before any copying.
			if (count != this.agents.Length)
			{
				return false;
			}
			// Removes one equal element per agent of the other event from a copy of this array, so
			// counts must agree: [x, y, y] against [x, x, y] removes x, then fails on the second
			// x. Order is ignored, so [x, y] matches [y, x]. The stored array itself is never
			// changed.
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

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			161, 36, 131, 130, 136, 205
		})]
		public virtual bool equalsReason(JoinToTransitionFailedEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// A null reason equals only a null reason; a set reason compares with its own equals.
			if (((es.quatavan.welvinia.melbevan.ameli.content.Reason)this.reason) == null)
			{
				return ((es.quatavan.welvinia.melbevan.ameli.content.Reason)@event.getReason()) == null;
			}
			return this.reason.equals(@event.getReason());
		}

		// Sets the same four fields as the other constructor, but hands the given time stamp to
		// the base class instead of leaving it to the base default.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			107, 105, 103, 103, 104, 136
		})]
		public JoinToTransitionFailedEventImpl(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents, es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
			: base(timeStamp)
		{
			setProtocolNode(protocolNode);
			setTransitionNode(transitionNode);
			setAgents(agents);
			setReason(reason);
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

		public virtual es.quatavan.welvinia.melbevan.ameli.content.Reason getReason()
		{
			return this.reason;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 157, 132, 130, 209, 135, 255, 10, 71
		})]
		public override bool equals(global::System.Object @object)
		{
			// Identity skips every field comparison.
			if (this == @object)
			{
				return true;
			}
			// Any object implementing JoinToTransitionFailedEvent may match, but only after
			// base.equals accepts it.
			if (@object is JoinToTransitionFailedEvent && base.equals(@object))
			{
				JoinToTransitionFailedEvent @event = (JoinToTransitionFailedEvent)@object;
				// Evaluation stops at the first mismatch, checking the protocol node first and the
				// reason last, so the agent copy is built only when both nodes match.
				return equalsProtocolNode(@event) && equalsTransitionNode(@event) && equalsAgents(@event) && equalsReason(@event);
			}
			return false;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			161, 62, 135, 101, 136, 174, 101, 136, 174, 101,
			136, 113, 102, 169, 101, 136, 174
		})]
		public override int hashCode()
		{
			int hash = base.hashCode();
			// Fields are folded in as hash * 31 + fieldHash, in the fixed order protocol,
			// transition, agents, reason, with null adding 0; for example base 7 and protocol hash
			// 2 give 219. Overflow wraps silently.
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
				// Hashing a sorted copy keeps the result independent of agent order, as
				// equalsAgents requires for equal events. The natural-order sort throws if an
				// agent is null or not comparable with the others, so such an array makes hashCode
				// fail.
				global::java.util.ArrayList arrayList = new global::java.util.ArrayList((global::java.util.Collection)global::java.util.Arrays.asList((global::System.Object[])this.agents));
				global::java.util.Collections.sort(arrayList);
				hash += global::java.lang.Object.instancehelper_hashCode(arrayList);
			}
			// The reason is folded in last; changing the order of the steps would change every
			// hash value.
			hash *= 31;
			if (((es.quatavan.welvinia.melbevan.ameli.content.Reason)this.reason) != null)
			{
				hash += this.reason.hashCode();
			}
			return hash;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 100, 98, 136, 177 })]
		public override global::System.String toString()
		{
			// Null agents print as null; otherwise they print in list form such as [x, y]. Null
			// nodes and a null reason also print as null through the builder.
			global::System.String text = null;
			if (this.agents != null)
			{
				text = global::java.lang.Object.instancehelper_toString(global::java.util.Arrays.asList((global::System.Object[])this.agents));
			}
			return new global::java.lang.StringBuilder().append("JoinToTransitionFailedEvent(timeStamp:").append(this.timeStamp).append(", protocolNode:").append((global::System.Object)this.protocolNode)
				.append(", transitionNode:")
				.append((global::System.Object)this.transitionNode)
				.append(", agents:")
				.append(text)
				.append(", reason:")
				.append((global::System.Object)this.reason)
				.append(")")
				.toString();
		}

		// These protected internal fields let subclasses read and write state without the setters,
		// so direct writes skip any setter override.
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode;

		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode;

		protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents;

		protected internal es.quatavan.welvinia.melbevan.ameli.content.Reason reason;
	}
}
