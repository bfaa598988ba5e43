namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	/// <summary>
	/// The stay-and-go move failed.
	/// </summary>
	public class StayAndGoFailedConstraint : EventConstraint
	{
		public StayAndGoFailedConstraint()
		{
		}
	}
}
