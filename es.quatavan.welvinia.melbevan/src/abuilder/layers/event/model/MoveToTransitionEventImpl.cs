/*
 * Holds a protocol node, a transition name and an agent array on top of the timestamp kept by the
 * base event class. Every constructor fills the fields through the virtual setters, and the
 * getters hand them back unchanged. Equality needs the base class check plus one helper per field,
 * and the agent arrays are compared as unordered multisets. hashCode follows the same rule by
 * hashing a sorted copy of the agents, so the order of the agents does not change the hash.
 */
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	/// <seealso cref="MoveToTransitionEvent"/>
	public class MoveToTransitionEventImpl : EInstitutionInterfaceEventImpl, MoveToTransitionEvent
	{
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode;
		protected internal string transitionName;
		protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents;

		/// <summary>
		/// Leaves all three fields null; the timestamp is whatever the base class's parameterless
		/// constructor sets.
		/// </summary>
		public MoveToTransitionEventImpl() : this((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)null, (string)null, (es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[])null)
		{
		}

		public MoveToTransitionEventImpl(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode, string transitionName, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents)
		{
			this.setProtocolNode(protocolNode);
			this.setTransitionName(transitionName);
			this.setAgents(agents);
		}
		
		public virtual void setProtocolNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode)
		{
			this.protocolNode = protocolNode;
		}
		
		public virtual void setTransitionName(string transitionName)
		{
			this.transitionName = transitionName;
		}
		
		/// <summary>
		/// Stores the caller's array reference itself, so later changes to that array show up in
		/// equals, hashCode and toString of this event.
		/// </summary>
		public virtual void setAgents(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents)
		{
			this.agents = agents;
		}
		
		public virtual bool equalsProtocolNode(MoveToTransitionEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// Two null nodes count as equal; a null node here against a non-null one on the other
			// side is unequal.
			if ((object)this.protocolNode == null)
			{
				return !((object)@event.getProtocolNode() != null);
			}
			else
			{
				return this.protocolNode.equals((object)@event.getProtocolNode());
			}
		}
		
		public virtual bool equalsTransitionName(MoveToTransitionEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (this.transitionName == null)
			{
				return !(@event.getTransitionName() != null);
			}
			else
			{
				// With a non-null name, a null name on the other side gives false through
				// string.Equals.
				return this.transitionName.Equals(@event.getTransitionName());
			}
		}
		
		/// <summary>
		/// Compares agents as a multiset: order is ignored, but duplicates must match in number.
		/// Example: [a, b, a] equals [a, a, b], but against [a, b, b] the second removal of b fails
		/// and the result is false.
		/// </summary>
		public virtual bool equalsAgents(MoveToTransitionEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (this.agents == null)
			{
				return !(@event.getAgents() != null);
			}
			es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] eventAgents = @event.getAgents();
			if (eventAgents == null)
			{
				return false;
			}
			int n = eventAgents.Length;
			// Checking equal lengths first means that after n successful removals the copy has no
			// elements left.
			if (n != this.agents.Length)
			{
				return false;
			}
			// Removals work on a copy, so the stored array is never touched; each remove takes out
			// only the first element that equals the given one.
			java.util.ArrayList agents = new java.util.ArrayList(java.util.Arrays.asList((object[])this.agents));

			for (int i = 0; i < n; ++i)
			{
				if (!agents.remove((object)eventAgents[i]))
				{
					return false;
				}
			}
			return agents.isEmpty();
		}

		public MoveToTransitionEventImpl(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode, string transitionName, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents) : base(timeStamp)
		{
			this.setProtocolNode(protocolNode);
			this.setTransitionName(transitionName);
			this.setAgents(agents);
		}
		
		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getProtocolNode()
		{
			return this.protocolNode;
		}
		
		public virtual string getTransitionName()
		{
			return this.transitionName;
		}
		
		public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] getAgents()
		{
			return this.agents;
		}
		
		public override bool equals(object @object)
		{
			if ((object)this == @object)
			{
				return true;
			}
			// The other object only has to implement MoveToTransitionEvent, because its fields are
			// read through getters; the base class check must also pass.
			if (@object is MoveToTransitionEvent && base.equals((object)@object))
			{
				MoveToTransitionEvent that = (MoveToTransitionEvent)@object;
				return this.equalsProtocolNode(that) && this.equalsTransitionName(that) && this.equalsAgents(that);
			}
			return false;
		}

		public override int hashCode()
		{
			int result = base.hashCode();
			// Every field slot is multiplied by 31 even when the field is null, so a null field
			// adds 0 but still shifts the weight of the fields after it.
			result *= 31;
			if ((object)this.protocolNode != null)
			{
				result += this.protocolNode.hashCode();
			}
			result *= 31;
			if (this.transitionName != null)
			{
				result += java.lang.String.instancehelper_hashCode(this.transitionName);
			}
			result *= 31;
			if (this.agents != null)
			{
				// Sorting a copy makes the hash independent of agent order, matching equalsAgents;
				// the elements must be mutually comparable for the sort, and the stored array
				// keeps its order.
				java.util.ArrayList list = new java.util.ArrayList(java.util.Arrays.asList((object[])this.agents));
				java.util.Collections.sort(list);
				result += list.hashCode();
			}
			return result;
		}

		public override string toString()
		{
			string str = null;
			if (this.agents != null)
			{
				// A null array leaves str null, and the builder prints it as "null"; otherwise the
				// list form prints the elements in brackets.
				str = java.util.Arrays.asList((object[])this.agents).ToString();
			}
			return new java.lang.StringBuilder().append("MoveToTransitionEvent(timeStamp:").append(this.timeStamp).append(", protocolNode:").append((object)this.protocolNode).append(", transitionName:").append(this.transitionName).append(", agents:").append(str).append(")").toString();
		}
	}
}
