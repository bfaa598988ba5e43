/*
 * Records that a node of a performative structure instance timed out, together with the agents
 * involved and a list of protocol properties. Both are stored as given, without copying, and
 * either may be null. Equality compares the agents as a multiset and the protocol properties after
 * sorting copies, so their order does not matter, and hashCode hashes both as sets.
 */
using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
using Property = es.quatavan.welvinia.melbevan.common.model.Property;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
/// <summary>
/// Default event that reifies the following fact:
/// 
/// <br/>
/// <br/>
/// <pre>
/// EIDAmeli(SubPSNodeTimeout(psInstance, agents, protocolProperties), t) :- EIDAmeli(EInstitution(SubPerformativeStructureNodeTimeout(psInstance, agents, protocolProperties)),t)
/// </pre>
/// </summary>
public class DefaultSubPerformativeStructureNodeTimeoutEvent : DefaultConversationEvent, SubPerformativeStructureNodeTimeoutEvent
{
		protected internal string[] agents;
		protected internal java.util.List protocolProperties;

		public DefaultSubPerformativeStructureNodeTimeoutEvent(long timeStamp, ConversationAttribute conversation, string[] agents, java.util.List protocolProperties) : base(timeStamp, conversation)
		{
			this.agents = agents;
			this.protocolProperties = protocolProperties;
		}

		/// <summary>
		/// Compares the agent arrays as multisets. The lengths must be equal, then each agent here
		/// must remove one matching entry from a copy of the other array. Example: {a, b, a}
		/// against {a, b, b} removes a and b, then fails on the second a.
		/// </summary>
		public virtual bool equalsAgents(SubPerformativeStructureNodeTimeoutEvent @event)
		{
			string[] arguments = @event.getAgents();
			if (this.agents == null && arguments == null)
			{
				return true;
			}
			if ((this.agents == null && arguments != null) || (this.agents != null && arguments == null) || this.agents.Length != arguments.Length)
			{
				return false;
			}
			// The ArrayList copy is needed because a list from Arrays.asList is fixed-size and
			// does not support remove.
			java.util.ArrayList searchArgs = new java.util.ArrayList(java.util.Arrays.asList(arguments));
			for (int i = 0; i < this.agents.Length; ++i)
			{
				if (!searchArgs.remove(this.agents[i]))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Null matches only null, and lists of different sizes differ without any sorting.
		/// </summary>
		public virtual bool equalsProtocolProperties(SubPerformativeStructureNodeTimeoutEvent @event)
		{
			if (this.protocolProperties == null)
			{
				return @event.getProtocolProperties() == null;
			}
			if (@event.getProtocolProperties() == null || this.protocolProperties.size() != @event.getProtocolProperties().size())
			{
				return false;
			}
			// Sorting copies leaves both stored lists in their order. The elements must be
			// mutually comparable, or the sort fails.
			java.util.List props1 = new java.util.ArrayList(this.protocolProperties);
			java.util.List props2 = new java.util.ArrayList(@event.getProtocolProperties());
			java.util.Collections.sort(props1);
			java.util.Collections.sort(props2);
			return props1.Equals(props2);
		}

		/// <summary>
		/// Leaves the conversation and time stamp to the base class's parameterless constructor.
		/// </summary>
		public DefaultSubPerformativeStructureNodeTimeoutEvent()
		{
			this.agents = null;
			this.protocolProperties = null;
		}

		public DefaultSubPerformativeStructureNodeTimeoutEvent(ConversationAttribute conversation, string[] agents, java.util.List protocolProperties) : base(conversation)
		{
			this.agents = agents;
			this.protocolProperties = protocolProperties;
		}

		public virtual string[] getAgents()
		{
			return agents;
		}

		public virtual void setAgents(string[] agents)
		{
			this.agents = agents;
		}

		public virtual java.util.List getProtocolProperties()
		{
			return protocolProperties;
		}

		public virtual void setProtocolProperties(java.util.List protocolProperties)
		{
			this.protocolProperties = protocolProperties;
		}

		public override bool equals(object @object)
		{
			// Identity matches at once; otherwise the type, inherited fields, agents and protocol
			// properties must all match.
			if (this == @object)
			{
				return true;
			}
			if (@object is SubPerformativeStructureNodeTimeoutEvent && base.equals(@object))
			{
				SubPerformativeStructureNodeTimeoutEvent @event = (SubPerformativeStructureNodeTimeoutEvent) @object;
				return this.equalsAgents(@event) && this.equalsProtocolProperties(@event);
			}
			return false;
		}

		/// <summary>
		/// Set hashes ignore order, in line with the order-free equality, and each field step
		/// starts with a multiply by 31.
		/// </summary>
		public override int hashCode()
		{
			int result = base.hashCode();
			result *= 31;
			if (this.agents != null)
			{
				result += new java.util.HashSet(java.util.Arrays.asList(this.agents)).GetHashCode();
			}
			result *= 31;
			if (this.protocolProperties != null)
			{
				result += new java.util.HashSet(this.protocolProperties).GetHashCode();
			}
			return result;
		}

		public override string toString()
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			sb.append("SubPerformativeStructureNodeTimeoutEvent(conversation:");
			sb.append(this.conversation);
			sb.append(",agents: ");
			// A null agent array is printed as the word null, while a present one prints as a
			// list.
			if (this.agents != null)
			{
				sb.append(java.util.Arrays.asList(this.agents));
			}
			else
			{
				sb.append("null");
			}
			sb.append(",protocolProperties: ");
			sb.append(this.protocolProperties);
			sb.append(",timeStamp: ");
			sb.append(this.timeStamp);
			sb.append(")");
			return sb.toString();
		}
}
}
