namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	/// <summary>
	/// A model with child performance models (the agent, a task).
	/// </summary>
	public interface ParentPerformanceModel : Model
	{
	}
}
