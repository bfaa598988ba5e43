/*
 * Shows a dialogical framework as a tree node whose children are its roles followed by its role
 * relations. getChildrenModels gathers the two lists, each sorted on its own, into one new list in
 * that order. buildChildFor then turns each of those models into a RoleTreeNode or a
 * RoleRelationTreeNode. isValidChildContent limits accepted content to DFComponent instances.
 */
using System;
using System.Collections.Generic;

using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using ikvm.lang;

using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
    [Serializable]
    public class DialogicalFrameworkTreeNode : ParentProjectTreeNode
    {
        public DialogicalFrameworkTreeNode(DialogicalFramework dialogicalFramework)
            : base(dialogicalFramework)
        {
        }

        public virtual DialogicalFramework getDialogicalFramework()
        {
            return (DialogicalFramework)userObject;
        }

        protected internal override bool isValidChildContent(object @object)
        {
            return @object is DFComponent;
        }

        public override List getChildrenModels()
        {
            ArrayList arrayList = new ArrayList();
            DialogicalFramework dialogicalFramework = (DialogicalFramework)userObject;
            if (dialogicalFramework != null)
            {
                List roles = dialogicalFramework.getRoles();
                if (roles != null && !roles.isEmpty())
                {
                    // Collections.sort sorts the returned list in place by natural order, so its
                    // elements must be mutually comparable or a ClassCastException is thrown.
                    Collections.sort(roles);
                    arrayList.addAll(roles);
                }
                List roleRelations = dialogicalFramework.getRoleRelations();
                if (roleRelations != null && !roleRelations.isEmpty())
                {
                    Collections.sort(roleRelations);
                    arrayList.addAll(roleRelations);
                }
            }
            // Gives an empty list, not null, when the framework is null or has neither roles nor
            // role relations.
            return arrayList;
        }

        public override ProjectTreeNode buildChildFor(object model)
        {
            if (model is Role)
            {
                Role child = (Role)model;
                return new RoleTreeNode(child);
            }
            if (model is RoleRelation)
            {
                RoleRelation child2 = (RoleRelation)model;
                return new RoleRelationTreeNode(child2);
            }
            // Any other model, null included, ends here; a null model appears in the message as
            // "null".
            string message = new StringBuilder().append("The '").append(model).append("' can not be a child of a dialogical framework.")
                .toString();
            throw new IllegalArgumentException(message);
        }
    }
}
