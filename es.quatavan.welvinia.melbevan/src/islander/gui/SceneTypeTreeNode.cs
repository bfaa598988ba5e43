/*
 * Tree node for a SceneType whose children are its states followed by its arcs. getChildrenModels
 * collects the model objects in that order, and buildChildFor turns each one into a state node or
 * an edge node, so every model it returns maps to a leaf child.
 */
using System;
using System.Collections.Generic;
using presentationmodel=es.quatavan.welvinia.melbevan.islander.gui;
using commonmodel=es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model;
using java.lang;
using java.util;
using javax.swing.tree;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	[Serializable()]
    public class SceneTypeTreeNode : ParentProjectTreeNode
    {
        public SceneTypeTreeNode(SceneType sceneType) : base(sceneType)
        {
        }

        public virtual SceneType getSceneType()
        {
            return (SceneType)userObject;
        }

        /// <summary>
        /// Checks tree node types, not model types: only state and edge nodes are accepted.
        /// </summary>
        protected internal override bool isValidChildContent(object @object)
        {
            bool result;
            result = (@object is SceneTypeStateTreeNode || @object is SceneTypeStateEdgeTreeNode);
            return result;
        }

        /// <summary>
        /// Always returns a list, which is empty when the scene type is null or has neither states
        /// nor arcs. With two states and one arc the result holds both states in sorted order, then
        /// the arc.
        /// </summary>
        public override List getChildrenModels()
        {
            var arrayList = new ArrayList();
            var sceneType = (SceneType)userObject;
            if (sceneType != null)
            {
                var list = sceneType.getStates();
                if (list != null && !list.isEmpty())
                {
                    // Collections.sort reorders the list returned by getStates in place, and its
                    // elements must be mutually comparable.
                    Collections.sort(list);
                    arrayList.addAll(list);
                }
                var list2 = sceneType.getArcs();
                if (list2 != null && !list2.isEmpty())
                {
                    Collections.sort(list2);
                    arrayList.addAll(list2);
                }
            }
            return arrayList;
        }

        public override ProjectTreeNode buildChildFor(object model)
        {
            if (model is SceneState)
            {
                var state = (SceneState)model;
                return new SceneTypeStateTreeNode(state);
            }
            if (model is SceneArc)
            {
                var edge = (SceneArc)model;
                return new SceneTypeStateEdgeTreeNode(edge);
            }
            // Any model that is neither a SceneState nor a SceneArc is rejected with an exception.
            throw new IllegalArgumentException("The '" + model + "' can not be a child of a scene type.");
        }
    }
}
