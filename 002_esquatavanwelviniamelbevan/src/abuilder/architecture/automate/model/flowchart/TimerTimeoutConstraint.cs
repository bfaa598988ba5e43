namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.model.flowchart
{
	/// <summary>
	/// An event constraint with no fields of its own; the type alone marks it.
	/// </summary>
	public class TimerTimeoutConstraint : EventConstraint
	{
	}
}
