using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.grapheditor {
    /// <summary>
    /// Hooks the graph editor calls to turn user edits into model changes; the returned values tell
    /// the editor what was created or whether removal was accepted.
    /// </summary>
    public interface GraphEditorListener {
        /// <summary>
        /// The node returned is the one to keep, and it may differ from the node passed in.
        /// </summary>
        GraphNode addNode(GraphNode gn);
        /*
         * The first node is the source and the second one is the target.
         */
        GraphEdge addEdge(GraphNode gn1, GraphNode gn2, GraphEdge ge);
        /// <summary>
        /// A false result means the removal did not happen.
        /// </summary>
        bool removeNode(GraphNode gn);
        bool removeEdge(GraphEdge ge);
    }
}
