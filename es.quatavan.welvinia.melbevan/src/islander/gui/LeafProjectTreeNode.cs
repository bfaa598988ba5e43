/*
 * Base for childless project tree nodes: a model change only reports this node as changed to the
 * tree model, and search matches solely by reference against its own user object.
 */
namespace es.quatavan.welvinia.melbevan.islander.gui {
    using System;
    using javax.swing.tree;

    [Serializable()]
    public class LeafProjectTreeNode : ProjectTreeNode {
        protected internal LeafProjectTreeNode(object model) : base(model) {
        }

        public override void changeModel(ProjectStructureTreeModel treeModel) {
            //fire node model change
            treeModel.nodeChanged(this);
        }

        public override ProjectTreeNode search(object @object) {
            if(userObject == @object) {
                return this;
            }
            return null;
        }
    }
}
