using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.agent
{
	/// <summary>
	/// An agent's place in one scene instance.
	/// </summary>
	public class AgentSceneEnvironment : AgentProtocolEnvironment
	{
		public AgentSceneEnvironment(AgentRoleEnvironment roleEnvironment, ConversationAttribute instance, AgentPerformativeStructureEnvironment psEnvironment) : base(roleEnvironment, instance, psEnvironment)
		{
		}
	}
}
