namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	/// <summary>
	/// The agent stayed in the scene and went on.
	/// </summary>
	public class StayedAndGoneConstraint : EventConstraint
	{
		public StayedAndGoneConstraint()
		{
		}
	}
}
