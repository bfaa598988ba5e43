using System;
using System.Collections.Generic; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A graph of nodes and arcs. It is also a ProtocolNodeType, so one structure can be nested as
    /// a node type inside another.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.EIComponent", "es.quatavan.welvinia.melbevan.common.model.Propertyable", "es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType"})]
    public interface PerformativeStructure : EIComponent, Named, java.lang.Comparable, Describable, Propertyable, ProtocolNodeType {
        /**
     * DialogicalFramework returns the dialogical framework of this
     * performative structure.
     */
        DialogicalFramework getDialogicalFramework();

        /**
     * ProtocolArcsBySource returns a read-only liSt of arcs that have the
     * specified performative structure node as their protocol node. This list
     * can be empty but cannot be null.
     */
        /* readonly */ java.util.List getArcsBySource(PerformativeStructureNode psn);

        /**
     * ProtocolArcsByTarget returns a read-only list of arcs that have the
     * specified performative structure node as their transition node. This list
     * can be empty but cannot be null.
     */
        /* readonly */ java.util.List getArcsByTarget(PerformativeStructureNode psn);

        /**
     * returns a ReadOnlyList with performative structure nodes
     */
        /* readonly */ java.util.List getNodes();
        /**
     * returns the performative structure node with the specified name
     * @param s name of the node to retreive
     */
        PerformativeStructureNode getNode(String s);
        /**
     * returns a ReadOnlyList with performative structure arcs
     */
        /* readonly */ java.util.List getArcs();

        /**
     * setDialogicalFramework sets the dialogical framework of this performative structure
     */
        void setDialogicalFramework(DialogicalFramework df);

        /**
     * returns the performative structure arc with the specified name
     * @param s name of the arc to retreive
     */
        PerformativeStructureArc getArc(String s);
    }

}
