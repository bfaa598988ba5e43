using es.quatavan.welvinia.melbevan.abuilder.generators.performance;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model
{
	/// <summary>
	/// Ends the task when its scene is entered or exited.
	/// </summary>
	public class ShutDownTaskAction : TaskAction
	{
		public ShutDownTaskAction()
		{
		}

		public ShutDownTaskAction(TaskActionGenerator generator) : base(generator)
		{
		}

		public override string toString()
		{
			return "(ShutDownTaskAction)";
		}
	}
}
