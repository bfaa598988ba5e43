namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	/// <summary>
	/// The agent exited the scene.
	/// </summary>
	public class ExitedConstraint : EventConstraint
	{
		public ExitedConstraint()
		{
		}
	}
}
