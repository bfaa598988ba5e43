namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.model.flowchart
{
	/// <summary>
	/// A DecisionNode whose branches are picked by events.
	/// </summary>
	public class EventDecisionNode : DecisionNode
	{
	}
}
