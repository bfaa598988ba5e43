namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	/// <summary>
	/// Exiting the scene failed.
	/// </summary>
	public class ExitFailedConstraint : EventConstraint
	{
		public ExitFailedConstraint()
		{
		}
	}
}
