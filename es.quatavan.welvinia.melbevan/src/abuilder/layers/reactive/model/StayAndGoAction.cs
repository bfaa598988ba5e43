namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model
{
	/// <summary>
	/// Stays in the scene and goes on to the next one (the scene's stay-and-go move).
	/// </summary>
	public class StayAndGoAction : ReactiveAction
	{
		public StayAndGoAction()
		{
		}

		public StayAndGoAction(string precondition) : base(precondition)
		{
		}

		public override string toString()
		{
			return "(StayAndGoAction)";
		}
	}
}
