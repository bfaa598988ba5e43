/*
 * A flowchart node that several edges can enter, also usable as graph editor node data. Its
 * incoming edges are kept as one list that is read and replaced as a whole.
 */
using class__ = global::java.lang.Class;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	[global::IKVM.Attributes.ImplementsAttribute(new string[] {"es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.Node"})]
	public interface MultipleInputNode : global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeData, global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.Node
	{
		global::java.util.List getInEdges();
		
		void setInEdges(global::java.util.List inEdges);
	}
}
