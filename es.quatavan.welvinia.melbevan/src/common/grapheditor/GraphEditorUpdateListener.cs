/*
 * Callbacks for changes in a GraphEditor. Each method gets the editor that raised the change, plus
 * the node or edge that was added, removed or selected.
 */
using java.awt.geom;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.grapheditor {
    public interface GraphEditorUpdateListener {
        void addedGraphNode(GraphEditor ge, GraphNode gn);
        void removedGraphNode(GraphEditor ge, GraphNode gn);
        void removedGraphEdge(GraphEditor ge1, GraphEdge ge2);
        void addedGraphEdge(GraphEditor ge1, GraphEdge ge2);
        void selectedGraphNode(GraphEditor ge, GraphNode gn);
        void selectedGraphEdge(GraphEditor ge1, GraphEdge ge2);
        /// <summary>
        /// Takes only the editor, because no node or edge is selected.
        /// </summary>
        void selectedNothing(GraphEditor ge);
    }
}
