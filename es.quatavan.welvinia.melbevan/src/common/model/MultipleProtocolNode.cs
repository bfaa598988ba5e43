using System;
using System.Collections.Generic; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A node in a performative structure that can hold several node types, with a timer holding
    /// constraints and actions.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.ProtocolNode", "es.quatavan.welvinia.melbevan.common.model.Propertyable"})]
    public interface MultipleProtocolNode : ProtocolNode, PerformativeStructureNode, PSComponent, Named, java.lang.Comparable, Describable, Propertyable {
        // The node type that is fixed for this node.
        ProtocolNodeType getStaticNodeType();

        /**
     * Returns a read-only list with the different protocol node types that the instancies
     * of this multiple node may have.
     * <p>
     * Node types can only be changed using the set node types method.
     * 
     * @return the read-only list with the node types of this multiple protocol node
     */
        /* readonly */ java.util.List getNodeTypes();

        // The timer expression is kept as text and is not parsed here.
        string getTimerTimeExpression();
        // Looks a node type up by name.
        ProtocolNodeType getNodeType(String str);

        /**
     * Returns a boolean that indicates whether this multiple protocol node can be instantiated multiple times
     * or just one once per protocol instance.
     * 
     * @return true if this node is instantiable multiple times and false if it can be instantiated only once
     */
        bool isMultipleInstanciable();
        /**
     * Returns a read-only list of SceneConstraints
     * 
     * @return a read-only list of SceneConstraints
     */
        /* readonly */ java.util.List getTimerConstraints();

        /**
     * Returns a read-only list with the scene's arc actions
     * 
     * @return a read-only list with the arc action of this scene arc
     */
        /* readonly */ java.util.List getTimerActions();

        // The only way to change the node types; it replaces the whole list.
        void setNodeTypes(java.util.List l);
        // When false, the node is instantiated at most once for each protocol instance.
        void setMultipleInstanciable(bool b);
        void setStaticNodeType(ProtocolNodeType pnt);
        void setTimerTimeExpression(string str);
        // Replaces the whole constraint list.
        void setTimerConstraints(java.util.List l);
        // Replaces the whole action list.
        void setTimerActions(java.util.List l);
    }

}
