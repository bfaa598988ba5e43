/*
 * Tree node for a Role whose children are nodes for its subroles. getChildrenModels reads the
 * subroles from role.getChildren(), and buildChildFor wraps each one in a new RoleTreeNode, so the
 * role hierarchy nests to any depth.
 */
using System;
using System.Collections.Generic;
using commonmodel=es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model;
using java.util;
using javax.swing.tree;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
    [Serializable()]
    public class RoleTreeNode : ParentProjectTreeNode
    {
        public RoleTreeNode(Role role) : base(role)
        {
        }

        public virtual Role getRole()
        {
            return (Role)userObject;
        }

        /// <summary>
        /// Rejects every object, so no tree node counts as valid content for a role.
        /// </summary>
        protected internal override bool isValidChildContent(object @object)
        {
            bool result;
            result = false;
            return result;
        }

        /// <summary>
        /// Returns null, never an empty list, when the role is null or has no children.
        /// </summary>
        public override List getChildrenModels()
        {
            var role = (Role)userObject;
            if (role != null)
            {
                var children = role.getChildren();
                if (children != null && !children.isEmpty())
                {
                    return children;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// The cast is unchecked, so any model that is not a Role fails here.
        /// </summary>
        public override ProjectTreeNode buildChildFor(object model)
        {
            var subrole = (Role)model;
            return new RoleTreeNode(subrole);
        }
    }
}
