using class__ = global::java.lang.Class;
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.model.flowchart
{
	/// <summary>
	/// A node with exactly one outgoing simple edge.
	/// </summary>
	[global::IKVM.Attributes.ImplementsAttribute(new string[] {"es.quatavan.welvinia.melbevan.abuilder.architecture.automate.model.flowchart.Node"})]
	public interface SingleOutputNode : global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeData, global::es.quatavan.welvinia.melbevan.abuilder.architecture.automate.model.flowchart.Node
	{
		global::es.quatavan.welvinia.melbevan.abuilder.architecture.automate.model.flowchart.SimpleEdge getOutEdge();
		
		void setOutEdge(global::es.quatavan.welvinia.melbevan.abuilder.architecture.automate.model.flowchart.SimpleEdge outEdge);
	}
}
