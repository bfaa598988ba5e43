namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	/// <summary>
	/// The monitor model of a scene performance.
	/// </summary>
	public class ScenePerfModel : PerformanceModel
	{
		public ScenePerfModel(ScenePerf performance) : base(performance)
		{
		}
	}
}
