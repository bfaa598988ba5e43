using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.agent
{
	/// <summary>
	/// The properties an agent has by playing one role in an institution. A changed value is
	/// published as a change of the agent's property.
	/// </summary>
	public class AgentRoleEnvironment : PropertyableEnvironment
	{
		protected internal AgentManager manager;

		protected internal Role role;

		protected internal AgentEInstitutionEnvironment eInstitutionEnvironment;

		public AgentRoleEnvironment(AgentManager manager, Role role, AgentEInstitutionEnvironment eInstitutionEnvironment)
		{
			this.role = role;
			this.eInstitutionEnvironment = eInstitutionEnvironment;
			// The starting values are not changes, so the manager is set after them.
			setPropertiesFrom(role);
			this.manager = manager;
		}

		protected internal override void informChangedProperty(Property p)
		{
			if (manager != null && manager.publisher != null)
			{
				manager.publisher.publish(new events.DefaultChangedAgentPropertyEvent(new AgentAttribute(eInstitutionEnvironment.getAgent(), role.getName()), p.getName(), p.getDefaultValue()));
			}
		}

		public virtual Role getRole()
		{
			return role;
		}

		public override void clear()
		{
			base.clear();
			manager = null;
		}
	}
}
