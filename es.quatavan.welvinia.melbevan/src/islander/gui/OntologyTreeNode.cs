/*
 * Tree node for an ontology whose children are the ontology's types in sorted order; DataType
 * models become DataTypeTreeNode children and other NamedType models become NamedTypeTreeNode
 * children.
 */
namespace es.quatavan.welvinia.melbevan.islander.gui {
    using System;
    using System.Collections.Generic;
    using javax.swing.tree;
    using es.quatavan.welvinia.melbevan.common.model;

    [Serializable()]
    public class OntologyTreeNode : ParentProjectTreeNode {
        public OntologyTreeNode(es.quatavan.welvinia.melbevan.common.model.Ontology ontology) : base(ontology) {
        }

        public virtual Ontology getOntology() {
            return (Ontology)userObject;
        }

        /// <summary>
        /// Lets search descend below this node only when the sought object is a NamedType.
        /// </summary>
        protected override internal bool isValidChildContent(Object @object) {
            return @object is es.quatavan.welvinia.melbevan.common.model.NamedType;
        }

        public override java.util.List getChildrenModels() {
            Ontology ontology = (Ontology)userObject;
            if(ontology != null) {
                java.util.List childs = ontology.getTypes();
                if(childs != null && !childs.isEmpty()) {
                    // Sorting in place gives changeModel a stable order to match position by
                    // position; an empty list is reported as null, which makes changeModel remove
                    // every child.
                    java.util.Collections.sort(childs);
                    return childs;
                } else {
                    return null;
                }
            } else {
                return null;
            }
        }

        public override ProjectTreeNode buildChildFor(object model) {
            // DataType is tested first, so a model that passes both checks becomes a
            // DataTypeTreeNode.
            if (model is DataType) {
                DataType dataType = (DataType)model;
                return new DataTypeTreeNode(dataType);
            } else if (model is NamedType) {
                NamedType namedType = (NamedType)model;
                return new NamedTypeTreeNode(namedType);
            } else {
                throw new java.lang.IllegalArgumentException("The '" + model + "' can not be a child of an ontology.");
            }
        }
    }
}
