/*
 * An e-institution helper event that carries one agent attribute. Constructors set the agent
 * through setAgent, and the timestamp constructor also passes its value to the base. Equality
 * needs both the base and equalsAgent to agree, and the hash is the base hash plus the agent's.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using StringBuilder = java.lang.StringBuilder;
	using System = java.lang.System;

	public class EnterEInstitutionEventImpl : EInstitutionHelperEventImpl, EnterEInstitutionEvent
	{
		protected internal AgentAttribute agent;

		public EnterEInstitutionEventImpl() : this((AgentAttribute)null)
		{
		}

		public EnterEInstitutionEventImpl(AgentAttribute agent)
		{
			setAgent(agent);
		}

		public virtual void setAgent(AgentAttribute agent)
		{
			this.agent = agent;
		}

		/// <summary>
		/// A null event never matches, and a null agent matches only another null agent. Otherwise
		/// the agent's own equals decides.
		/// </summary>
		public virtual bool equalsAgent(EnterEInstitutionEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (this.agent == null)
			{
				return (@event.getAgent() != null ? 0 : 1) != 0;
			}
			return this.agent.equals((object)@event.getAgent());
		}

		public EnterEInstitutionEventImpl(long timeStamp, AgentAttribute agent) : base(timeStamp)
		{
			setAgent(agent);
		}

		public virtual AgentAttribute getAgent()
		{
			return this.agent;
		}

		public override bool equals(object @object)
		{
			if ((object)this == @object)
			{
				return true;
			}
			if (@object is EnterEInstitutionEvent && base.equals(@object))
			{
				EnterEInstitutionEvent enterEInstitutionEvent = (EnterEInstitutionEvent)@object;
				return this.equalsAgent(enterEInstitutionEvent);
			}
			return false;
		}

		public override int hashCode()
		{
			int hash = base.hashCode();
			// 31 is added whether or not the agent is set, so a null agent yields the base hash
			// plus 31.
			hash += 31;
			if (this.agent != null)
			{
				hash += this.agent.hashCode();
			}
			return hash;
		}

		public override string toString()
		{
			return new StringBuilder().append("EnterEInstitutionEvent(timeStamp:").append(this.timeStamp).append(", agent:").append((object)this.agent)
				.append(")")
				.toString();
		}
	}
}
