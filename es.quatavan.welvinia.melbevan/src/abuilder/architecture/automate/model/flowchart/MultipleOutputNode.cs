/*
 * A flowchart node with several outgoing edges, also usable as graph editor node data. The
 * outgoing edges are held in a list, and a DefaultEdge is kept separately from that list. Both the
 * list and the default edge are read and replaced whole through their own accessors.
 */
using class__ = global::java.lang.Class;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	[global::IKVM.Attributes.ImplementsAttribute(new string[] {"es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.Node"})]
	public interface MultipleOutputNode : global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeData, global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.Node
	{
		global::java.util.List getOutEdges();
		
		global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DefaultEdge getDefaultEdge();
		
		void setDefaultEdge(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DefaultEdge defaultEdge);
		
		void setOutEdges(global::java.util.List outEdges);
	}
}
