/*
 * Base for tree nodes whose children mirror a list of model objects. Subclasses supply that list,
 * a factory for child nodes and a filter on what can lie below them. changeModel makes the child
 * nodes match the list through the tree model, so views receive insert, remove and change events,
 * and it recurses into children. search walks the subtree by reference equality of user objects
 * and skips subtrees the filter rules out.
 */
namespace es.quatavan.welvinia.melbevan.islander.gui {
    using System;
    using System.Collections.Generic;
    using javax.swing.tree;
    using java.util;

    [Serializable()]
    public abstract class ParentProjectTreeNode : ProjectTreeNode {
        protected internal ParentProjectTreeNode(object model) : base(model) {
        }

        public override ProjectTreeNode search(object @object) {
            if(userObject == @object) {
                return this;
            } else if(isLeaf() || !isValidChildContent(@object)) {
                return null;
            } else {
                int childCount = getChildCount();
                for(int i = 0; i < childCount; i++) {
                    ProjectTreeNode child = (ProjectTreeNode)getChildAt(i);
                    ProjectTreeNode found = child.search(@object);
                    if(found != null) {
                        return found;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Matches the children to getChildrenModels position by position. Example: children A, B,
        /// C and models B, A. At i = 0, B is found at index 1, so it is removed and reinserted at
        /// 0, giving B, A, C. At i = 1, A is already in place and is refreshed recursively. Finally
        /// C, past the model count, is removed.
        /// </summary>
        public override void changeModel(ProjectStructureTreeModel treeModel) {
            if (userObject != null) {
                List childrenModel = getChildrenModels();
                if (childrenModel == null) {
                    removeChildrenRange(0, treeModel);
                } else {
                    int childrenModelSize = childrenModel.size();
                    for (int i = 0; i < childrenModelSize; i++) {
                        Object childModel = childrenModel.get(i);
                        int idx = indexOfChildWithModel(i, childModel);
                        if (idx < 0) {
                            ProjectTreeNode newChild = buildChildFor(childModel);
                            treeModel.insertNodeInto(newChild, this, i);
                            // A freshly built parent node starts empty, so it is filled here;
                            // leaves need no such step.
                            if(newChild is ParentProjectTreeNode) {
                                newChild.changeModel(treeModel);
                            }
                        } else {
                            if (idx != i) {
                                ProjectTreeNode child = (ProjectTreeNode)getChildAt(idx);
                                  treeModel.removeNodeFromParent(child);
                                treeModel.insertNodeInto(child, this, i);
                            } else {
                                ProjectTreeNode child = (ProjectTreeNode)getChildAt(i);
                                child.changeModel(treeModel);
                            }
                        }
                    }
                    removeChildrenRange(childrenModelSize, treeModel);
                }
            } else {
                // removeAllChildren acts on the node directly, so listeners are told afterwards
                // with one structure-change event.
                if(!isLeaf()) {
                    removeAllChildren();
                    treeModel.nodeStructureChanged(this);
                }
            }
        }

        protected internal abstract bool isValidChildContent(Object obj);

        /// <summary>
        /// Each pass removes the child at the same index, because every removal shifts later
        /// children down. An index equal to the child count removes nothing and returns true; a
        /// larger index returns false.
        /// </summary>
        protected internal virtual bool removeChildrenRange(int index, ProjectStructureTreeModel treeModel) {
            if(isLeaf()) {
                return false;
            }
            int childCount = getChildCount();
            if(index > childCount) {
                return false;
            }
            for(int i = index; i < childCount; i++) {
                ProjectTreeNode childToRemove = (ProjectTreeNode)getChildAt(index);
                treeModel.removeNodeFromParent(childToRemove);
            }
            return true;
        }

        protected internal virtual int indexOfChildWithModel(int fromIndex, object model) {
            if (isLeaf()) {
                return -1;
            } else {
                int childrenSize = getChildCount();
                for (int i = fromIndex; i < childrenSize; i++) {
                    ProjectTreeNode childNode = (ProjectTreeNode)getChildAt(i);
                    if(childNode.hasSameModel(model)) {
                        return i;
                    }
                }
                return -1;
            }
        }

        public abstract List getChildrenModels();

        public abstract ProjectTreeNode buildChildFor(object obj);
    }
}
