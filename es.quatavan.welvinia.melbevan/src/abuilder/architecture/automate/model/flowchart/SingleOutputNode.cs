/*
 * A flowchart node with a single outgoing edge, typed as a SimpleEdge, that is read and replaced
 * through a getter and a setter. The node also serves as graph editor node data, alongside the
 * multiple-output and multiple-input node kinds.
 */
using class__ = global::java.lang.Class;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	[global::IKVM.Attributes.ImplementsAttribute(new string[] {"es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.Node"})]
	public interface SingleOutputNode : global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeData, global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.Node
	{
		global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SimpleEdge getOutEdge();
		
		void setOutEdge(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SimpleEdge outEdge);
	}
}
