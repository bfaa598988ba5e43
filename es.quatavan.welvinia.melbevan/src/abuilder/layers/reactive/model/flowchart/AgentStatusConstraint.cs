namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	/// <summary>
	/// A condition on the agent's own status that an edge of a decision needs (a property
	/// expression, the scene state).
	/// </summary>
	public abstract class AgentStatusConstraint : java.lang.Object
	{
		protected internal AgentStatusConstraint()
		{
		}
	}
}
