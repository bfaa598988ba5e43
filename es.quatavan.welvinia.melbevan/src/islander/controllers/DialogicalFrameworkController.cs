/*
 * Keeps a dialogical framework model of roles and role relations in step with its graph editor
 * view. Model-side methods (addNewRole, removeRole, removeRoleRelation) change the model and then
 * delete the matching node or edge found by user object. Editor callbacks (addNode, removeNode,
 * addEdge, removeEdge) receive graph items the editor is creating or deleting, and attach model
 * objects to them or detach them. Each successful change is reported through elementAddedTo,
 * elementModified or elementRemovedFrom. The show methods use Swing dialogs to link or unlink
 * parent and child roles.
 */
using System;
using System.Text;
using _Component = java.awt.Component;
using java.util;
using javax.swing;
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.islander.grapheditor.styler;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.islander.controllers
{
	public class DialogicalFrameworkController
	    : DefaultIslanderController
		, es.quatavan.welvinia.melbevan.common.grapheditor.GraphEditorListener
	{
		/// <summary>
		/// The model every method reads and changes. Only addNode, removeNode and removeEdge check
		/// it for null; the other methods need it set first, through the constructor or
		/// setDialogicalFramework.
		/// </summary>
		protected internal DialogicalFrameworkGraph dialogicalFramework;
		
		public DialogicalFrameworkController(Islander islander, DialogicalFrameworkGraph dialogicalFramework) 
			: base(islander)
		{
			setDialogicalFramework(dialogicalFramework);
		}
		
		public virtual void  setDialogicalFramework(DialogicalFrameworkGraph dialogicalFramework)
		{
			this.dialogicalFramework = dialogicalFramework;
		}
		
		/// <summary>
		/// The name comes from buildName, given the current roles and the prefix. If
		/// addRoleAndNodeOnTop refuses the role, this returns null and sends no notification.
		/// </summary>
		public virtual Role addNewRole(System.String prefix)
		{
			List roles = dialogicalFramework.getRoles();
			System.String roleName = buildName(roles, prefix);
			Role newRole = getDFComponentFactory().buildRole(roleName);
			
			if (!dialogicalFramework.addRoleAndNodeOnTop(newRole))
				return null;
			
			elementAddedTo(dialogicalFramework, newRole);
			return newRole;
		}
		
		public virtual DFComponentFactory getDFComponentFactory()
		{
			return this.islander.getMELBEVANModelFactories().getDFComponentFactory();
		}
		
		public virtual Role addNewRole()
		{
			return addNewRole(getLocaleResources().getValue("ROLE_PREFIX"));
		}
		
		/// <summary>
		/// Linear scan that compares endpoints by reference, not by name. A null or empty relation
		/// list gives false. removeRole and removeNode use it to refuse deleting any role that is
		/// still the source or target of a relation.
		/// </summary>
		protected internal virtual bool isInARoleRelation(Role role)
		{
			List roleRelations = dialogicalFramework.getRoleRelations();
			
			if (roleRelations != null && !roleRelations.isEmpty())
			{
				int nRoleRelations = roleRelations.size();
				
				for (int i = 0; i < nRoleRelations; i++)
				{
					RoleRelation roleRelation = (RoleRelation) roleRelations.get(i);

					if (roleRelation.getSource() == role || roleRelation.getTarget() == role)
						return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Gives the names a role could take as a new parent or child: every other role, minus its
		/// ancestors and descendants, sorted by the TreeSet. For example, with roles A, B, C and D,
		/// where A is parent of B and B is parent of C, calling this for B starts from {A, C, D},
		/// drops ancestor A and descendant C, and returns {D}. It returns null when there are fewer
		/// than two roles or when nothing is left.
		/// </summary>
		protected internal virtual System.String[] getNotReferencedRoleNamesOf(Role role)
		{
			List roles = dialogicalFramework.getRoles();
			if (roles == null || roles.size() < 2)
				return null;
			
			TreeSet notReferencedRoleNames = new TreeSet();
			int nRoles = roles.size();
			
			for (int i = 0; i < nRoles; i++)
			{
				Role _role = (Role) roles.get(i);
				
				if (_role != role)
					notReferencedRoleNames.add(_role.getName());
			}
			
			// Each walk uses its own filter set. Each walk adds the starting role's name to its
			// filter first, so a shared set would make the descendant walk stop at once and remove
			// nothing.
			removeAncestorsRoleNames(role, notReferencedRoleNames, new java.util.HashSet(nRoles - 1));
			removeDecendantsRoleNames(role, notReferencedRoleNames, new java.util.HashSet(nRoles - 1));
			
			// nRoles is reused here as the count of names left, which sets the array size.
			nRoles = notReferencedRoleNames.size();
			if (nRoles <= 0)
				return null;
			
			Iterator itNotReferencedRoleNames = notReferencedRoleNames.iterator();
			System.String[] notReferencedRoleNamesArray = new System.String[nRoles];
			
			for (int i = 0; i < nRoles; i++)
			{
				notReferencedRoleNamesArray[i] = (System.String) itNotReferencedRoleNames.next();
			}
			
			return notReferencedRoleNamesArray;
		}
		
		/// <summary>
		/// Depth-first walk up getParents that removes each parent's name. The filter records names
		/// already expanded, so a role reached along two paths, or through a cycle, is expanded
		/// only once.
		/// </summary>
		private void  removeAncestorsRoleNames(Role role, TreeSet roleNames, Set filter)
		{
			System.String roleName = role.getName();
			if (filter.add(roleName))
			{
				List parents = role.getParents();
				if (parents != null)
				{
					int nParents = parents.size();
					
					for (int i = 0; i < nParents; i++)
					{
						Role parent = (Role) parents.get(i);
						System.String parentName = parent.getName();
						roleNames.remove(parentName);
						removeAncestorsRoleNames(parent, roleNames, filter);
					}
				}
			}
		}
		
		/// <summary>
		/// Mirror of removeAncestorsRoleNames that walks down getChildren instead of getParents.
		/// </summary>
		private void  removeDecendantsRoleNames(Role role, TreeSet roleNames, Set filter)
		{
			System.String roleName = role.getName();
			if (filter.add(roleName))
			{
				List children = role.getChildren();
				if (children != null)
				{
					int nChildren = children.size();
					
					for (int i = 0; i < nChildren; i++)
					{
						Role child = (Role) children.get(i);
						System.String childName = child.getName();
						roleNames.remove(childName);
						removeDecendantsRoleNames(child, roleNames, filter);
					}
				}
			}
		}
		
		public virtual DialogicalFrameworkGraph getDialogicalFramework()
		{
			return dialogicalFramework;
		}
		
		/// <summary>
		/// The new role is announced as added inside addNewRole. Only the parent is reported as
		/// modified, because the link is made through the parent's addChild.
		/// </summary>
		public virtual Role addNewChildTo(Role parent)
		{
			Role child = addNewRole();
			parent.addChild(child);
			elementModified(dialogicalFramework, parent);
			return child;
		}
		
		/// <summary>
		/// Here the new role is the parent. Only the new parent is reported as modified; the
		/// existing child is not reported.
		/// </summary>
		public virtual Role addNewParentTo(Role child)
		{
			Role parent = addNewRole();
			parent.addChild(child);
			elementModified(dialogicalFramework, parent);
			return parent;
		}
		
		/// <summary>
		/// Editor callback for a node the editor has already created. The role is appended straight
		/// to the roles list rather than through addRoleAndNodeOnTop, and is attached as the node's
		/// user object before styling. It returns null when the node or the model is missing.
		/// </summary>
		public virtual GraphNode addNode(GraphNode node)
		{
			if (node == null || dialogicalFramework == null)
				return null;
			
			System.String rolePrefix = getLocaleResources().getValue("ROLE_PREFIX");
			List roles = dialogicalFramework.getRoles();
			System.String roleName = buildName(roles, rolePrefix);
			Role role = getDFComponentFactory().buildRole(roleName);
			node.setUserObject(role);
			roles.add(role);
			
			DialogicalFrameworkStyler.style(node);
			elementAddedTo(dialogicalFramework, role);
			return node;
		}
		
		/// <summary>
		/// Refuses a null role, a role that is still in a relation, or a role that is not in the
		/// list. Parent and child links are cleared before the graph node that carries the role is
		/// deleted from the graph data.
		/// </summary>
		public virtual bool removeRole(Role role)
		{
			if (role == null || isInARoleRelation(role))
				return false;
			
			List roles = dialogicalFramework.getRoles();

			if (!roles.remove(role))
				return false;
			
			role.removeAllParents();
			role.removeAllChildren();
			
			GraphData data = dialogicalFramework.getGraphData();
			GraphNode node = data.getNodeByUserObject(role);
			
			if (node != null)
			{
				data.removeNode(node.getId());
			}
			
			elementRemovedFrom(dialogicalFramework, role);
			return true;
		}

		/// <summary>
		/// Graph editor callback made while the graph itself removes the node, so only the model is
		/// updated here. It returns true when the node is null or carries no Role, and false when
		/// its role is still in a relation; in both cases the model is left unchanged.
		/// </summary>
		public virtual bool removeNode(GraphNode node)
		{
			if (node == null || dialogicalFramework == null || !(node.getUserObject() is Role))
				return true;
			if (isInARoleRelation((Role) node.getUserObject()))
				return false;
			
			Role role = (Role) node.getUserObject();
			List roles = dialogicalFramework.getRoles();

			if (!roles.remove(role))
				return false;
			
			role.removeAllParents();
			role.removeAllChildren();
			
			// Detaching the role from the node means the node the editor is deleting no longer
			// points at a role that has left the model.
			node.setUserObject(null);
			
			elementRemovedFrom(dialogicalFramework, role);
			return true;
		}

		/// <summary>
		/// Editor callback for a new edge. Only edge type ids "dsd" and "ssd" are accepted; they
		/// map to relation types 2 and 1, and any other id returns null with nothing changed.
		/// </summary>
		public virtual GraphEdge addEdge(GraphNode sourceNode, GraphNode targetNode, GraphEdge edge)
		{
			if (sourceNode == null || targetNode == null || edge == null || !(sourceNode.getUserObject() is Role) || !(targetNode.getUserObject() is Role))
				return null;
			
			System.String edgeTypeId = edge.getEdgeTypeId();
			int roleRelationType;
			if ("dsd".Equals(edgeTypeId))
				roleRelationType = 2;
			else if ("ssd".Equals(edgeTypeId))
				roleRelationType = 1;
			else
				return null;
			
			// The base name is "source - typeId - target". For example, roles R1 and R2 joined by
			// an "ssd" edge give "R1 - ssd - R2", which is then passed to buildName together with
			// the existing relations.
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			Role sourceRole = (Role) sourceNode.getUserObject();
			Role targetRole = (Role) targetNode.getUserObject();

			buffer.Append(sourceRole.getName());
			buffer.Append(" - ");
			buffer.Append(edgeTypeId);
			buffer.Append(" - ");
			buffer.Append(targetRole.getName());
			
			List roleRelations = dialogicalFramework.getRoleRelations();
			System.String roleRelationName = buildName(roleRelations, buffer.ToString());
			RoleRelation roleRelation = getDFComponentFactory().buildRoleRelation();
			roleRelation.setName(roleRelationName);
			roleRelation.setSource(sourceRole);
			roleRelation.setRelationType(roleRelationType);
			roleRelation.setTarget(targetRole);
			
			edge.setUserObject(roleRelation);
			roleRelations.add(roleRelation);
			
			DialogicalFrameworkStyler.style(edge);
			elementAddedTo(dialogicalFramework, roleRelation);
			return edge;
		}
		
		/// <summary>
		/// Model-side removal. It returns false when the relation is null or not listed. Otherwise
		/// it clears both endpoints, then deletes the graph edge whose user object is this
		/// relation, if one exists.
		/// </summary>
		public virtual bool removeRoleRelation(RoleRelation roleRelation)
		{
			if (roleRelation == null)
				return false;
			
			List roleRelations = dialogicalFramework.getRoleRelations();
			
			if (!roleRelations.remove(roleRelation))
				return false;
			
			roleRelation.setSource(null);
			roleRelation.setTarget(null);
			
			GraphData data = dialogicalFramework.getGraphData();
			GraphEdge edge = data.getEdgeByUserObject(roleRelation);
			
			if (edge != null)
			{
				data.removeEdge(edge.getId());
			}
			
			elementRemovedFrom(dialogicalFramework, roleRelation);
			return true;
		}

		/// <summary>
		/// Editor callback. A null edge or one without a RoleRelation returns true, so the removal
		/// goes ahead. It returns false when the relation list is missing or does not hold the
		/// relation; otherwise the endpoints are cleared and the user object stays on the edge.
		/// </summary>
		public virtual bool removeEdge(GraphEdge edge)
		{
			if (edge == null || dialogicalFramework == null || !(edge.getUserObject() is RoleRelation))
				return true;
			
			RoleRelation roleRelation = (RoleRelation) edge.getUserObject();
			List roleRelations = dialogicalFramework.getRoleRelations();

			if (roleRelations == null || !roleRelations.remove(roleRelation))
				return false;
			
			roleRelation.setSource(null);
			roleRelation.setTarget(null);
			
			elementRemovedFrom(dialogicalFramework, roleRelation);
			return true;
		}
		
		/// <summary>
		/// Offers only the candidates from getNotReferencedRoleNamesOf, so a role that is already
		/// an ancestor or descendant of the child cannot be chosen. It shows an error dialog and
		/// returns null when there are none, and returns null when the input dialog is cancelled.
		/// The chosen name is turned back into a Role with getRole.
		/// </summary>
		public virtual Role showAddParentRoleFor(_Component parentComponent, Role child)
		{
			DoubleResourceBundle localeResources = getLocaleResources();
			System.String[] childNames = new System.String[]{child.getName()};
			System.String[] notReferencedRoleNames = getNotReferencedRoleNamesOf(child);
			
			if (notReferencedRoleNames == null)
			{
				JOptionPane.showMessageDialog(parentComponent, localeResources.getValue("NO_PARENT_ROLE_TO_ADD_MESSAGE", childNames), localeResources.getValue("NO_PARENT_ROLE_TO_ADD_MESSAGE_TITLE"), JOptionPane.ERROR_MESSAGE);
				return null;
			}
			
			System.String roleName = (System.String) JOptionPane.showInputDialog(parentComponent, localeResources.getValue("ADD_PARENT_ROLE_QUESTION", childNames), localeResources.getValue("ADD_PARENT_ROLE_QUESTION_TITLE"), JOptionPane.PLAIN_MESSAGE, null, notReferencedRoleNames, "");
			if (roleName != null)
			{
				Role parent = dialogicalFramework.getRole(roleName);
				parent.addChild(child);
				elementModified(dialogicalFramework, parent);
				return parent;
			}
			
			return null;
		}

		/// <summary>
		/// Mirror of showAddParentRoleFor, except the chosen role becomes a child of the given
		/// parent. The parent is reported as modified and the chosen child is returned.
		/// </summary>
		public virtual Role showAddChildRoleFor(_Component parentComponent, Role parent)
		{
			DoubleResourceBundle localeResources = getLocaleResources();
			System.String[] parentNames = new System.String[]{parent.getName()};
			System.String[] notReferencedRoleNames = getNotReferencedRoleNamesOf(parent);
			
			if (notReferencedRoleNames == null)
			{
				JOptionPane.showMessageDialog(parentComponent, localeResources.getValue("NO_CHILD_ROLE_TO_ADD_MESSAGE", parentNames), localeResources.getValue("NO_CHILD_ROLE_TO_ADD_MESSAGE_TITLE"), JOptionPane.ERROR_MESSAGE);
				return null;
			}
			
			System.String roleName = (System.String) JOptionPane.showInputDialog(parentComponent, localeResources.getValue("ADD_CHILD_ROLE_QUESTION", parentNames), localeResources.getValue("ADD_CHILD_ROLE_QUESTION_TITLE"), JOptionPane.PLAIN_MESSAGE, null, notReferencedRoleNames, "");
			if (roleName != null)
			{
				Role child = dialogicalFramework.getRole(roleName);
				parent.addChild(child);
				elementModified(dialogicalFramework, parent);
				return child;
			}
			
			return null;
		}
		
		/// <summary>
		/// Lists only the child's current parents. Choosing one removes the link but keeps both
		/// roles in the model, and the returned parent is the one reported as modified.
		/// </summary>
		public virtual Role showRemoveParentRoleFrom(_Component parentComponent, Role child)
		{
			DoubleResourceBundle localeResources = getLocaleResources();
			System.String[] childNames = new System.String[]{child.getName()};
			List parentList = child.getParents();
			
			if (parentList == null || parentList.isEmpty())
			{
				JOptionPane.showMessageDialog(parentComponent, localeResources.getValue("NO_PARENT_ROLE_TO_REMOVE_MESSAGE", childNames), localeResources.getValue("NO_PARENT_ROLE_TO_REMOVE_MESSAGE_TITLE"), JOptionPane.ERROR_MESSAGE);
				return null;
			}
			
			int nParents = parentList.size();
			System.String[] parents = new System.String[nParents];
			
			for (int i = 0; i < nParents; i++)
			{
				Role parentRole = (Role) parentList.get(i);
				parents[i] = parentRole.getName();
			}
			
			// Sorting puts the choices in alphabetical order, the same order the TreeSet gives in
			// the add dialogs.
			java.util.Arrays.sort(parents);
			
			System.String roleName = (System.String) JOptionPane.showInputDialog(parentComponent, localeResources.getValue("REMOVE_PARENT_ROLE_QUESTION", childNames), localeResources.getValue("REMOVE_PARENT_ROLE_QUESTION_TITLE"), JOptionPane.PLAIN_MESSAGE, null, parents, "");
			if (roleName != null)
			{
				Role parent = dialogicalFramework.getRole(roleName);
				parent.removeChild(child);
				elementModified(dialogicalFramework, parent);
				return parent;
			}

			return null;
		}
		
		/// <summary>
		/// Mirror of showRemoveParentRoleFrom over the parent's current children. It unlinks the
		/// chosen child, reports the parent as modified and returns the child.
		/// </summary>
		public virtual Role showRemoveChildRoleFrom(_Component parentComponent, Role parent)
		{
			DoubleResourceBundle localeResources = getLocaleResources();
			System.String[] parentNames = new System.String[]{parent.getName()};
			List childList = parent.getChildren();
			
			if (childList == null || childList.isEmpty())
			{
				JOptionPane.showMessageDialog(parentComponent, localeResources.getValue("NO_CHILD_ROLE_TO_REMOVE_MESSAGE", parentNames), localeResources.getValue("NO_CHILD_ROLE_TO_REMOVE_MESSAGE_TITLE"), JOptionPane.ERROR_MESSAGE);
				return null;
			}
			
			int nChildren = childList.size();
			System.String[] children = new System.String[nChildren];
			
			for (int i = 0; i < nChildren; i++)
			{
				Role childRole = (Role) childList.get(i);
				children[i] = childRole.getName();
			}
			
			java.util.Arrays.sort(children);
			
			System.String roleName = (System.String) JOptionPane.showInputDialog(parentComponent, localeResources.getValue("REMOVE_CHILD_ROLE_QUESTION", parentNames), localeResources.getValue("REMOVE_CHILD_ROLE_QUESTION_TITLE"), JOptionPane.PLAIN_MESSAGE, null, children, "");
			if (roleName != null)
			{
				Role child = dialogicalFramework.getRole(roleName);
				parent.removeChild(child);
				elementModified(dialogicalFramework, parent);
				return child;
			}

			return null;
		}
	}
}
