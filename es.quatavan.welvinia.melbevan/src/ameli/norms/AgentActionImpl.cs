using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	/// <summary>
	/// Base of the agent actions: the name of the agent that acts. Equality, hash and order are
	/// those of the name; subclasses add their fields.
	/// </summary>
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.norms.AgentAction" })]
	public class AgentActionImpl : es.quatavan.welvinia.melbevan.common.model.impl.DefaultNamed, AgentAction
	{
		protected internal AgentActionImpl()
		{
		}
		protected internal AgentActionImpl(string agentName) : base(agentName)
		{
		}
		/// <summary>
		/// Only the agent's name is kept; a null agent gives a null name.
		/// </summary>
		protected internal AgentActionImpl(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent) : base(agent == null ? null : agent.getName())
		{
		}
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			return @object is AgentAction && base.equals(@object);
		}
	}
}
