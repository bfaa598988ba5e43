namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive
{
	/// <summary>
	/// The status of a reactive scene performance: besides the scene data it keeps the state
	/// the scene was in before the current one, which state constraints test.
	/// </summary>
	public class ReactiveSceneData : es.quatavan.welvinia.melbevan.abuilder.layers.performance.SceneData
	{
		protected internal ReactiveScenePerf scene;

		protected internal string previousState;

		public ReactiveSceneData(ReactiveScenePerf scene)
		{
			this.scene = scene;
		}

		public virtual ReactiveScenePerf getScene()
		{
			return scene;
		}

		/// <summary>
		/// The current state becomes the previous one.
		/// </summary>
		public override void setState(string state)
		{
			this.previousState = getState();
			base.setState(state);
		}

		public virtual string getPreviousState()
		{
			return previousState;
		}
	}
}
