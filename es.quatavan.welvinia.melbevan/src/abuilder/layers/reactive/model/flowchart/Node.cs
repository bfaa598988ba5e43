namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	/// <summary>
	/// A node of an actions flowchart, drawn by the graph editor (label, centre, rotation).
	/// </summary>
	public interface Node : es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeData
	{
	}
}
