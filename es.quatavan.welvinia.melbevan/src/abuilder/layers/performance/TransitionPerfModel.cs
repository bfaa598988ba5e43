namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	/// <summary>
	/// The monitor model of a transition performance.
	/// </summary>
	public class TransitionPerfModel : PerformanceModel
	{
		public TransitionPerfModel(TransitionPerf performance) : base(performance)
		{
		}
	}
}
