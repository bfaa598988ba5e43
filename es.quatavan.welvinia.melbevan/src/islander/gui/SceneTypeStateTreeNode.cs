/*
 * Leaf tree node wrapping a SceneState. getSceneTypeState casts the stored user object back, so
 * the node must be built with a state.
 */
using System;
using commonmodel=es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model;
using javax.swing.tree;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	[Serializable()]
	public class SceneTypeStateTreeNode : LeafProjectTreeNode
	{
		public SceneTypeStateTreeNode(SceneState state) : base(state)
		{
		}

		public virtual SceneState getSceneTypeState()
		{
			return (SceneState)userObject;
		}
	}
}
