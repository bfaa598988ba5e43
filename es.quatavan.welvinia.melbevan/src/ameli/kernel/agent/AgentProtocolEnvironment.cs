using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.agent
{
	/// <summary>
	/// An agent's place in one node instance (a scene or a performative structure): the instance,
	/// the role it plays there and the structure around it.
	/// </summary>
	public class AgentProtocolEnvironment : java.lang.Object
	{
		protected internal AgentRoleEnvironment roleEnvironment;

		protected internal ConversationAttribute instance;

		protected internal AgentPerformativeStructureEnvironment psEnvironment;

		public AgentProtocolEnvironment(AgentRoleEnvironment roleEnvironment, ConversationAttribute instance, AgentPerformativeStructureEnvironment psEnvironment)
		{
			this.roleEnvironment = roleEnvironment;
			this.instance = instance;
			this.psEnvironment = psEnvironment;
		}

		public virtual ConversationAttribute getInstance()
		{
			return instance;
		}

		public virtual AgentRoleEnvironment getRoleEnvironment()
		{
			return roleEnvironment;
		}

		public virtual AgentPerformativeStructureEnvironment getPSEnvironment()
		{
			return psEnvironment;
		}

		public virtual void clear()
		{
			roleEnvironment = null;
			psEnvironment = null;
		}
	}
}
