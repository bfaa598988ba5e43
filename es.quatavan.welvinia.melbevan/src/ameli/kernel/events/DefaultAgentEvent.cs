/*
 * Wraps an institution event with the agent it concerns, and adds that agent to the base's
 * equality, hash and text form.
 */
using java.lang;
using java.util;

using es.quatavan.welvinia.melbevan.ameli.content;

using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events
{
	public class DefaultAgentEvent : DefaultEInstitutionEvent, AgentEvent
	{
		/// <summary>
		/// May be null; equals and hashCode treat null as a value of its own rather than failing.
		/// </summary>
		protected internal AgentAttribute agent;

		public DefaultAgentEvent()
		{
			agent = null;
		}

		public DefaultAgentEvent(AgentAttribute agent)
			: base()
		{
			this.agent = agent;
		}

		public DefaultAgentEvent(long timeStamp, AgentAttribute agent)
			: base(timeStamp)
		{
			this.agent = agent;
		}

		public virtual AgentAttribute getAgent()
		{
			return agent;
		}

		public virtual void setAgent(AgentAttribute agent)
		{
			this.agent = agent;
		}

		public override bool equals(object @object)
		{
			// Any AgentEvent implementation can match, not only this class, as long as base.equals
			// also holds and the agents are equal.
			if (!(@object is AgentEvent) || !base.equals(@object))
			{
				return false;
			}
			AgentAttribute otherAgent = ((AgentEvent)@object).getAgent();
			return (agent == null && otherAgent == null) || (agent != null && agent.equals(otherAgent));
		}

		public override int hashCode()
		{
			int hash = base.hashCode();
			// Example: base hash 7 and agent hash 3 give 7*31+3 = 220; a null agent gives 217.
			hash *= 31;
			if (agent != null)
			{
				hash += agent.hashCode();
			}
			return hash;
		}

		public override string toString()
		{
			return new StringBuilder().append("AgentEvent(agent:").append(agent).append(", timeStamp:").append(timeStamp).append(")").toString();
		}
	}
}
