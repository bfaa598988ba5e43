/*
 * A flowchart edge that also serves as graph editor edge data and joins a source node to a target
 * node. Each end has its own setter and getter, so either end can be replaced alone.
 */
using class__ = global::java.lang.Class;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	[global::IKVM.Attributes.ImplementsAttribute(new string[] {"es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdgeData"})]
	public interface Edge : global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdgeData
	{
		void setTarget(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.Node node);
		
		void setSource(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.Node node);
		
		global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.Node getSource();
		
		global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.Node getTarget();
	}
}
