/*
 * Leaf tree node wrapping a RoleRelation. getRoleRelation casts the user object back to
 * RoleRelation, so the node must be built with one.
 */
using System;
using commonmodel=es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model;
using javax.swing.tree;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	[Serializable()]
	public class RoleRelationTreeNode : LeafProjectTreeNode
	{
		public RoleRelationTreeNode(RoleRelation roleRelation) : base(roleRelation)
		{
		}

		public virtual RoleRelation getRoleRelation()
		{
			return (RoleRelation)userObject;
		}
	}
}
