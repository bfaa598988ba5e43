namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	/// <summary>
	/// The monitor model of a task.
	/// </summary>
	public class TaskModel : PerformanceModel
	{
		public TaskModel(Task performance) : base(performance)
		{
		}
	}
}
