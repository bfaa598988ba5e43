namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	/// <summary>
	/// The agent received a matching message.
	/// </summary>
	public class ReceivedMsgConstraint : MessageConstraint
	{
		public ReceivedMsgConstraint()
		{
		}
	}
}
