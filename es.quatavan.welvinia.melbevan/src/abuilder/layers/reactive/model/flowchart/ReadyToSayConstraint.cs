namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	/// <summary>
	/// The agent may say a message.
	/// </summary>
	public class ReadyToSayConstraint : EventConstraint
	{
		public ReadyToSayConstraint()
		{
		}
	}
}
