/*
 * Describes a failed move to a transition as a protocol node, a transition name, an agent array
 * and a reason, stored on top of a timestamped AgentInterfaceEventImpl base. The constructors fill
 * the fields through the virtual setters, and the getters return them as stored. equals first
 * requires the base class check to pass and then runs one helper per field. The agent helper
 * ignores order but counts duplicates. hashCode combines the base hash with each field in a fixed
 * order and hashes a sorted copy of the agents, so agent order never changes the hash.
 */
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	/// <seealso cref="MoveToTransitionFailedEvent"/>
	public class MoveToTransitionFailedEventImpl : AgentInterfaceEventImpl, MoveToTransitionFailedEvent
	{
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode;
		protected internal string transitionName;
		protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents;
		protected internal es.quatavan.welvinia.melbevan.ameli.content.Reason reason;

		/// <summary>
		/// All four fields start null; the timestamp comes from the base class's parameterless
		/// constructor.
		/// </summary>
		public MoveToTransitionFailedEventImpl() : this((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)null, (string)null, (es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[])null, (es.quatavan.welvinia.melbevan.ameli.content.Reason)null)
		{
		}

		public MoveToTransitionFailedEventImpl(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode, string transitionName, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents, es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
			this.setProtocolNode(protocolNode);
			this.setTransitionName(transitionName);
			this.setAgents(agents);
			this.setReason(reason);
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
		/// Keeps the caller's array reference rather than a copy, so editing that array afterwards
		/// changes how this event compares, hashes and prints.
		/// </summary>
		public virtual void setAgents(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents)
		{
			this.agents = agents;
		}
		
		public virtual void setReason(es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
			this.reason = reason;
		}
		
		public virtual bool equalsProtocolNode(MoveToTransitionFailedEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// Null on both sides counts as a match; a null node here against a non-null one does
			// not.
			if ((object)this.protocolNode == null)
			{
				return !((object)@event.getProtocolNode() != null);
			}
			else
			{
				return this.protocolNode.equals((object)@event.getProtocolNode());
			}
		}
		
		public virtual bool equalsTransitionName(MoveToTransitionFailedEvent @event)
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
				// A null name on the other side never equals a non-null name here.
				return this.transitionName.Equals(@event.getTransitionName());
			}
		}
		
		/// <summary>
		/// Multiset comparison: [x, y] equals [y, x], and [x, x, y] equals [x, y, x], but [x, x, y]
		/// does not equal [x, y, y], because the second removal of y finds nothing to remove.
		/// </summary>
		public virtual bool equalsAgents(MoveToTransitionFailedEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// Two null arrays are equal; one null and one non-null array are not, whichever side
			// holds the null.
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
			// Arrays of different lengths can never match, and with equal lengths, n successful
			// removals empty the copy.
			if (n != this.agents.Length)
			{
				return false;
			}
			// Removals act on a copy of this event's agents; each remove drops only the first
			// element that equals the given one.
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
		
		public virtual bool equalsReason(MoveToTransitionFailedEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// Handles the reason like the protocol node: both null is a match, and a null reason
			// here against a non-null one is not.
			if ((object)this.reason == null)
			{
				return !((object)@event.getReason() != null);
			}
			else
			{
				return this.reason.equals((object)@event.getReason());
			}
		}

		public MoveToTransitionFailedEventImpl(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocolNode, string transitionName, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents, es.quatavan.welvinia.melbevan.ameli.content.Reason reason) : base(timeStamp)
		{
			this.setProtocolNode(protocolNode);
			this.setTransitionName(transitionName);
			this.setAgents(agents);
			this.setReason(reason);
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
		
		public virtual es.quatavan.welvinia.melbevan.ameli.content.Reason getReason()
		{
			return this.reason;
		}
		
		public override bool equals(object @object)
		{
			if ((object)this == @object)
			{
				return true;
			}
			// Any MoveToTransitionFailedEvent implementation can match, since only its getters are
			// used; the base class check must also pass.
			if (@object is MoveToTransitionFailedEvent && base.equals((object)@object))
			{
				MoveToTransitionFailedEvent that = (MoveToTransitionFailedEvent)@object;
				// All four helpers must agree; the && stops at the first field that differs.
				return this.equalsProtocolNode(that) && this.equalsTransitionName(that) && this.equalsAgents(that) && this.equalsReason(that);
			}
			return false;
		}

		public override int hashCode()
		{
			int result = base.hashCode();
			// Multiplying by 31 before each field, even a null one, keeps every field at its own
			// weight; a null field adds 0 to its slot.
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
				// The sorted copy gives equal hashes to agent arrays that differ only in order, in
				// line with equalsAgents; the sort needs the elements to be mutually comparable.
				java.util.ArrayList list = new java.util.ArrayList(java.util.Arrays.asList((object[])this.agents));
				java.util.Collections.sort(list);
				result += list.hashCode();
			}
			result *= 31;
			if ((object)this.reason != null)
			{
				result += this.reason.hashCode();
			}
			return result;
		}

		public override string toString()
		{
			string str = null;
			if (this.agents != null)
			{
				// The array goes through a list view so the elements print in brackets; a null
				// array prints as "null".
				str = java.util.Arrays.asList((object[])this.agents).ToString();
			}
			return new java.lang.StringBuilder().append("MoveToTransitionFailedEvent(timeStamp:").append(this.timeStamp).append(", protocolNode:").append((object)this.protocolNode).append(", transitionName:").append(this.transitionName).append(", agents:").append(str).append(", reason:").append((object)this.reason).append(")").toString();
		}
	}
}
