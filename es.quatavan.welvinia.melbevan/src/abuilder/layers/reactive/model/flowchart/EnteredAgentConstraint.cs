namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	/// <summary>
	/// An agent entered the scene.
	/// </summary>
	public class EnteredAgentConstraint : AgentConstraint
	{
		public EnteredAgentConstraint()
		{
		}
	}
}
