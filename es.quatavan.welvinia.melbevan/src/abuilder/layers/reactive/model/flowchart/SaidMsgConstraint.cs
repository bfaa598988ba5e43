namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	/// <summary>
	/// The agent's matching message was said.
	/// </summary>
	public class SaidMsgConstraint : MessageConstraint
	{
		public SaidMsgConstraint()
		{
		}
	}
}
