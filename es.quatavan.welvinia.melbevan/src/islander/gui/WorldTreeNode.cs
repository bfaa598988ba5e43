/*
 * Leaf tree node wrapping a World. getWorld casts the stored user object back, so the node must be
 * built with one.
 */
using System;
using commonmodel=es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model;
using javax.swing.tree;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	[Serializable()]
	public class WorldTreeNode : LeafProjectTreeNode
	{
		public WorldTreeNode(World world) : base(world)
		{
		}

		public virtual World getWorld()
		{
			return (World)userObject;
		}
	}
}
