namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	/// <summary>
	/// Saying the agent's matching message failed.
	/// </summary>
	public class SayFailedMsgConstraint : MessageConstraint
	{
		public SayFailedMsgConstraint()
		{
		}
	}
}
