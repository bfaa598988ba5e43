namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	/// <summary>
	/// The scene state timed out.
	/// </summary>
	public class SceneTimeoutConstraint : EventConstraint
	{
		public SceneTimeoutConstraint()
		{
		}
	}
}
