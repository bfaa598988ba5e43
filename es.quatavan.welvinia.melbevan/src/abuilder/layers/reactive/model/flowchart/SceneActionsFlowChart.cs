namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	/// <summary>
	/// The actions flowchart of a scene: what an agent does in the scene, as nodes (action
	/// sequences, decisions) joined by edges with constraints.
	/// </summary>
	public class SceneActionsFlowChart : ActionsFlowChart
	{
		public SceneActionsFlowChart()
		{
		}

		/// <summary>
		/// Holds the same nodes and edges as the given flowchart.
		/// </summary>
		public SceneActionsFlowChart(SceneActionsFlowChart flowChart) : base(flowChart)
		{
		}
	}
}
