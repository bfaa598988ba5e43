namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	/// <summary>
	/// An agent exited the scene.
	/// </summary>
	public class ExitedAgentConstraint : AgentConstraint
	{
		public ExitedAgentConstraint()
		{
		}
	}
}
