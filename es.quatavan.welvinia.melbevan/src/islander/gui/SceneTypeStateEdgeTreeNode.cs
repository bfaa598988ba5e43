/*
 * Leaf tree node wrapping a SceneArc, the edge between scene states. getSceneTypeStateEdge casts
 * the user object back to that type.
 */
using System;
using commonmodel=es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model;
using javax.swing.tree;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	[Serializable()]
	public class SceneTypeStateEdgeTreeNode : LeafProjectTreeNode
	{
		public SceneTypeStateEdgeTreeNode(SceneArc stateEdge) : base(stateEdge)
		{
		}

		public virtual SceneArc getSceneTypeStateEdge()
		{
			return (SceneArc)userObject;
		}
	}
}
