/*
 * Has seven callbacks on a GraphData. structureChanged receives only the graph, while nodes and
 * edges each have changed, inserted and removed callbacks that also receive the GraphNode or
 * GraphEdge involved. None of them has a body here, so an implementer must provide all seven.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
	
	
	public interface GraphDataListener
	{
		void structureChanged(global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphData gd);

		void graphNodeChanged(global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphData gd, global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphNode gn);

		void graphNodeInserted(global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphData gd, global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphNode gn);

		void graphNodeRemoved(global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphData gd, global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphNode gn);

		void graphEdgeChanged(global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphData gd, global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge ge);

		void graphEdgeInserted(global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphData gd, global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge ge);

		void graphEdgeRemoved(global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphData gd, global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge ge);
	}
}
