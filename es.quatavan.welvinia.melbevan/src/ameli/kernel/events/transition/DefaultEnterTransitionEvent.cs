/*
 * Describes an agent entering a transition: the target conversation goes to the base conversation
 * event, while this class keeps the conversation being left, the entering agent, a group of agents
 * and protocol properties. equals first requires the EnterTransitionEvent interface and base
 * equality, then chains four per-field checks, each of which is public and usable alone. Single
 * fields compare by their own equals, with two nulls counting as equal, and the two arrays compare
 * as unordered collections through sorted copies. hashCode mirrors this by folding in each field
 * with a multiply by 31 and summing array element hashes.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;
using java.lang;
using java.util;


namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnterTransitionEvent"
	})]
	public class DefaultEnterTransitionEvent : DefaultConversationEvent, EnterTransitionEvent, AgentEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, TransitionActionEvent, ActionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent, ConversationEvent, TransitionEvent
	{
		// The conversation argument is the destination and goes to the base, while from is the one
		// being left. Arrays are stored by reference, not copied.
		[LineNumberTable(new byte[]
		{
			93, 105, 103, 103, 104, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultEnterTransitionEvent(ConversationAttribute from, ConversationAttribute conversation, AgentAttribute agent, AgentAttribute[] agents, Property[] protocolProperties) : base(conversation)
		{
			this.from = from;
			this.agent = agent;
			this.agents = agents;
			this.protocolProperties = protocolProperties;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 200, 131, 173, 103, 136, 136, 131, 
			194
		})]
		public virtual bool equalsAgent(EnterTransitionEvent @event)
		{
			// A null event matches only when this event has no agent, so equalsAgent(null) is true
			// for an agent-less event.
			if (@event == null)
			{
				return this.agent == null;
			}
			AgentAttribute agent = @event.getAgent();
			if (this.agent == null)
			{
				return agent == null;
			}
			// Reached with a non-null own agent, so a null agent on the other event is a mismatch.
			if (agent != null)
			{
				return this.agent.equals(agent);
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 232, 131, 173, 103, 136, 136, 131, 
			194
		})]
		public virtual bool equalsFrom(EnterTransitionEvent @event)
		{
			// Same null rules as equalsAgent, applied to the conversation being left.
			if (@event == null)
			{
				return this.from == null;
			}
			ConversationAttribute from = @event.getFrom();
			if (this.from == null)
			{
				return from == null;
			}
			if (from != null)
			{
				return this.from.equals(from);
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 8, 131, 173, 103, 136, 136, 131, 
			130, 139, 162, 107, 102
		})]
		public virtual bool equalsAgents(EnterTransitionEvent @event)
		{
			if (@event == null)
			{
				return this.agents == null;
			}
			AgentAttribute[] agents = @event.getAgents();
			if (this.agents == null)
			{
				return agents == null;
			}
			// A null array never equals a non-null one, even an empty one. Arrays of different
			// lengths differ before any sorting is done.
			if (agents == null || this.agents.Length != agents.Length)
			{
				return false;
			}
			// Copies of both arrays are sorted, so the agents held by both events keep their
			// order. The element type must be comparable, or the sort throws.
			AgentAttribute[] mine = (AgentAttribute[])this.agents.Clone();
			AgentAttribute[] theirs = (AgentAttribute[])agents.Clone();
			java.util.Arrays.sort(mine);
			java.util.Arrays.sort(theirs);
			// Arrays.equals pairs elements by position, so after sorting, [b, a] and [a, b] both
			// become [a, b] and match.
			return java.util.Arrays.equals(mine, theirs);
		}

		[LineNumberTable(new byte[]
		{
			161, 46, 131, 173, 103, 136, 136, 131, 
			130, 139, 162, 107, 102
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool equalsProtocolProperties(EnterTransitionEvent @event)
		{
			if (@event == null)
			{
				return this.protocolProperties == null;
			}
			Property[] protocolProperties = @event.getProtocolProperties();
			if (this.protocolProperties == null)
			{
				return protocolProperties == null;
			}
			// Same null and length rules as equalsAgents.
			if (protocolProperties == null || this.protocolProperties.Length != protocolProperties.Length)
			{
				return false;
			}
			// This also sorts copies of both arrays, so the Property elements must be mutually
			// comparable.
			Property[] mine = (Property[])this.protocolProperties.Clone();
			Property[] theirs = (Property[])protocolProperties.Clone();
			java.util.Arrays.sort(mine);
			java.util.Arrays.sort(theirs);
			return java.util.Arrays.equals(mine, theirs);
		}

		// Leaves all four fields of this class null, which every equality helper treats as
		// matching another null.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			63, 136, 103, 103, 103, 135
		})]
		public DefaultEnterTransitionEvent()
		{
			agent = null;
			from = null;
			agents = null;
			protocolProperties = null;
		}

		// Same as the five-argument constructor, but also passes an explicit time stamp to the
		// base.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			125, 106, 103, 104, 104, 136
		})]
		public DefaultEnterTransitionEvent(long timeStamp, ConversationAttribute from, ConversationAttribute conversation, AgentAttribute agent, AgentAttribute[] agents, Property[] protocolProperties) : base(timeStamp, conversation)
		{
			this.from = from;
			this.agent = agent;
			this.agents = agents;
			this.protocolProperties = protocolProperties;
		}

		public virtual AgentAttribute getAgent()
		{
			return this.agent;
		}

		public virtual void setAgent(AgentAttribute agent)
		{
			this.agent = agent;
		}

		public virtual ConversationAttribute getFrom()
		{
			return from;
		}

		public virtual void setFrom(ConversationAttribute from)
		{
			this.from = from;
		}

		public virtual AgentAttribute[] getAgents()
		{
			return agents;
		}

		public virtual void setAgents(AgentAttribute[] agents)
		{
			this.agents = agents;
		}

		public virtual Property[] getProtocolProperties()
		{
			return protocolProperties;
		}

		public virtual void setProtocolProperties(Property[] protocolProperties)
		{
			this.protocolProperties = protocolProperties;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 174, 177, 194, 103
		})]
		public override bool equals(object @object)
		{
			if (!(@object is EnterTransitionEvent) || !base.equals(@object))
			{
				return false;
			}
			EnterTransitionEvent @event = (EnterTransitionEvent)@object;
			// The checks stop at the first mismatch, so copies of the agents and properties
			// arrays are sorted only when agent and from already match.
			return equalsAgent(@event) && equalsFrom(@event) && equalsAgents(@event) && equalsProtocolProperties(@event);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 78, 135, 104, 142, 133, 104, 142, 
			133, 104, 147, 133, 104, 147, 133
		})]
		public override int hashCode()
		{
			// Each of the four fields adds its share, or nothing when null, and is followed by a
			// multiply by 31. With base hash 1 and every field null, the result is 1 * 31^4 =
			// 923521. An agent hashing 2 would make it 3 * 923521 = 2770563.
			int hash = base.hashCode();
			if (this.agent != null)
			{
				hash += this.agent.hashCode();
			}
			hash *= 31;
			if (from != null)
			{
				hash += from.hashCode();
			}
			hash *= 31;
			if (agents != null)
			{
				// The agents hash is the sum of the element hashes, so it does not depend on
				// element order, matching the equality checks.
				int agentsHash = 0;
				foreach (AgentAttribute a in agents)
				{
					if (a != null)
					{
						agentsHash += a.hashCode();
					}
				}
				hash += agentsHash;
			}
			hash *= 31;
			if (protocolProperties != null)
			{
				// Summed the same way, as the equality checks ignore the order of the properties.
				foreach (Property p in protocolProperties)
				{
					if (p != null)
					{
						hash += java.lang.Object.instancehelper_hashCode(p);
					}
				}
			}
			hash *= 31;
			return hash;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 110, 98, 104, 145, 98, 104, 108, 
			167
		})]
		public override string toString()
		{
			// Null arrays stay null here, so the text shows null for a missing array and [] for an
			// empty one.
			string agentsText = null;
			if (agents != null)
			{
				agentsText = java.lang.Object.instancehelper_toString(java.util.Arrays.asList(agents));
			}
			string propertiesText = null;
			if (protocolProperties != null)
			{
				java.util.List list = java.util.Arrays.asList(protocolProperties);
				propertiesText = java.lang.Object.instancehelper_toString(list);
			}
			// from is printed as from and the base conversation as to, matching the direction set
			// by the constructors.
			return new java.lang.StringBuilder().append("EnterTransitionEvent(from:").append(from).append(", to:").append(this.conversation).append(", agent: ").append(this.agent).append(", agents: ").append(agentsText).append(", protocolProperties: ").append(propertiesText).append(", timeStamp: ").append(this.timeStamp).append(")").toString();
		}

		protected internal AgentAttribute agent;

		// The conversation left by the transition, whereas the base conversation is the one
		// entered.
		protected internal ConversationAttribute from;

		// Compared without regard to order. Its elements must be comparable for equals to sort
		// them.
		protected internal AgentAttribute[] agents;

		protected internal Property[] protocolProperties;
	}
}
