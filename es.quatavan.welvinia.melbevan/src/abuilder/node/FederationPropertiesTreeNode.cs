/*
 * Tree node for a FederationProperties model whose children are EInstitutionPropertiesTreeNode
 * nodes, one per institution. setUserObject rebuilds those children from the model in sorted
 * order. nodeChanged and undoPerformed keep the children in step with insert and remove
 * institution edits by changing them through the DefaultTreeModel, so the view is notified.
 * Applying an insert edit adds a child and undoing it removes that child; a remove edit works the
 * other way round. The popup's remove and add actions both receive the platform taken from the
 * parent PlatformPropertiesTreeNode.
 */
using System;
using IKVM.Attributes;
using ikvm.@internal;

namespace es.quatavan.welvinia.melbevan.abuilder.node
{
	
	[Implements(new string[]{  })]
	[Serializable]
	public class FederationPropertiesTreeNode : AbstractElementPropertiesTreeNode
	{
		
		private const long serialVersionUID = 1L;
		
		// Hides the base class's userObject field; setUserObject fills this field first and then
		// the base field with the same object.
		protected internal es.quatavan.welvinia.melbevan.ameli.configuration.FederationProperties userObject;
		
		[LineNumberTable(new byte[]{ 53, 135})]
		public FederationPropertiesTreeNode(es.quatavan.welvinia.melbevan.ameli.configuration.FederationProperties federation) : 
		        base(federation)
		{
		}
		
		[LineNumberTable(new byte[]{ 74, 108, 140, 134, 136, 140, 131, 102, 99, 134, 19, 230, 72})]
		public override void  setUserObject(System.Object model)
		{
			userObject = (es.quatavan.welvinia.melbevan.ameli.configuration.FederationProperties) model;
			base.setUserObject(userObject);
			// Old children are dropped first so a repeated call does not duplicate them. A null
			// model or a null institution array leaves the node with no children.
			removeAllChildren();
			if (userObject != null)
			{
				es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties[] eInstitutions = userObject.getEInstitutions();
				if (eInstitutions != null)
				{
					// Arrays.sort uses the elements' natural order, so the institutions must be
					// Comparable; the returned array is reordered in place. For example,
					// institutions that compare as C, A, B become children A, B, C.
					java.util.Arrays.sort(eInstitutions);
					int eInstitutionsSize = eInstitutions.Length;
					for (int i = 0; i < eInstitutionsSize; i++)
					{
						// Children are attached here with add, not through a DefaultTreeModel as
						// in nodeChanged.
						add(new EInstitutionPropertiesTreeNode(eInstitutions[i]));
					}
				}
			}
		}
		
		[LineNumberTable(new byte[]{ 109, 139, 134, 177, 108, 140, 145, 136, 177, 108, 145, 136, 194})]
		public override javax.swing.JPopupMenu buildPopupMenu(es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder)
		{
			if (userObject == null)
			{
				// Without a federation there is nothing to remove or add to, so no popup is
				// offered.
				return null;
			}
			else
			{
				javax.swing.JPopupMenu menu = new javax.swing.JPopupMenu();
				// Actions are looked up by class and given this federation just before the menu is
				// built.
				es.quatavan.welvinia.melbevan.abuilder.action.RemoveFederationAction removeAction = (es.quatavan.welvinia.melbevan.abuilder.action.RemoveFederationAction) agentBuilder.getABuilderAction(ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.action.RemoveFederationAction>.Value);
				removeAction.setFederationProperties(userObject);
				// Precondition: the parent must be a PlatformPropertiesTreeNode; its platform
				// model goes to both actions.
				es.quatavan.welvinia.melbevan.abuilder.node.PlatformPropertiesTreeNode pNode = (es.quatavan.welvinia.melbevan.abuilder.node.PlatformPropertiesTreeNode) getParent();
				removeAction.setPlatformProperties((es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties) pNode.getUserObject());
				menu.add(removeAction);
				es.quatavan.welvinia.melbevan.abuilder.action.AddEInstitutionAction addEInstitutionAction = (es.quatavan.welvinia.melbevan.abuilder.action.AddEInstitutionAction) agentBuilder.getABuilderAction(ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.action.AddEInstitutionAction>.Value);
				// The add action is given this federation and its platform, so a new institution
				// is created inside this federation.
				addEInstitutionAction.setFederationProperties(userObject);
				addEInstitutionAction.setPlatformProperties((es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties) pNode.getUserObject());
				menu.add(addEInstitutionAction);
				return menu;
			}
		}
		
		[LineNumberTable(new byte[]{ 160, 88, 137, 130, 136, 147, 194, 170, 136, 202})]
		public override es.quatavan.welvinia.melbevan.abuilder.node.ABuilderTreeNode searchNodeWithModel(System.Object model)
		{
			if (model == userObject)
			{
				return this;
			}
			else if (model is es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties)
			{
				// The federation's own services claim this node; any other service is passed to
				// the inherited search, which scans this element's services by index before
				// delegating further.
				if (userObject.containsService((es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties) model))
				{
					return this;
				}
				else
				{
					return base.searchNodeWithModel(model);
				}
			}
			else if (model is es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties)
			{
				// An institution that is not this federation's model also goes to the inherited
				// search; every other type returns null straight away.
				return base.searchNodeWithModel(model);
			}
			else
			{
				return null;
			}
		}
		
		[LineNumberTable(new byte[]{ 160, 125, 136, 135, 103, 135, 142, 138, 135, 103, 137, 132, 168, 130, 167})]
		[Signature("(Les/quatavan/welvinia/renvilor/app/ModelUndoableEdit<*>;Ljavax/swing/tree/DefaultTreeModel;)V")]
		public override void  nodeChanged(es.quatavan.welvinia.renvilor.app.ModelUndoableEdit edit, javax.swing.tree.DefaultTreeModel model)
		{
			if (edit is es.quatavan.welvinia.melbevan.abuilder.undo.InsertEInstitutionUndoableEdit)
			{
				es.quatavan.welvinia.melbevan.abuilder.undo.InsertEInstitutionUndoableEdit insertEInstitutionEdit = (es.quatavan.welvinia.melbevan.abuilder.undo.InsertEInstitutionUndoableEdit) edit;
				es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties eInstitution = insertEInstitutionEdit.getEInstitution();
				EInstitutionPropertiesTreeNode newChild = new EInstitutionPropertiesTreeNode(eInstitution);
				// The new child goes at index getChildCount(), the end of the list. With 3
				// children it lands at index 3, not at its sorted position as in setUserObject.
				model.insertNodeInto(newChild, this, getChildCount());
			}
			else if (edit is es.quatavan.welvinia.melbevan.abuilder.undo.RemoveEInstitutionUndoableEdit)
			{
				es.quatavan.welvinia.melbevan.abuilder.undo.RemoveEInstitutionUndoableEdit removeEInstitutionEdit = (es.quatavan.welvinia.melbevan.abuilder.undo.RemoveEInstitutionUndoableEdit) edit;
				es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties eInstitution = removeEInstitutionEdit.getEInstitution();
				// The child is found by its model; if no child holds that institution, nothing is
				// removed and no event fires.
				AbstractABuilderTreeNode childToRemove = getChildWithModel(eInstitution);
				if (childToRemove != null)
				{
					model.removeNodeFromParent(childToRemove);
				}
			}
			else
			{
				// Other edit kinds only repaint this node.
				model.nodeChanged(this);
			}
		}
		
		[LineNumberTable(new byte[]{ 160, 164, 136, 135, 103, 136, 131, 167, 138, 135, 103, 136, 143, 130, 167})]
		[Signature("(Les/quatavan/welvinia/renvilor/app/ModelUndoableEdit<*>;Ljavax/swing/tree/DefaultTreeModel;)V")]
		public override void  undoPerformed(es.quatavan.welvinia.renvilor.app.ModelUndoableEdit edit, javax.swing.tree.DefaultTreeModel model)
		{
			if (edit is es.quatavan.welvinia.melbevan.abuilder.undo.InsertEInstitutionUndoableEdit)
			{
				es.quatavan.welvinia.melbevan.abuilder.undo.InsertEInstitutionUndoableEdit insertEInstitutionEdit = (es.quatavan.welvinia.melbevan.abuilder.undo.InsertEInstitutionUndoableEdit) edit;
				es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties eInstitution = insertEInstitutionEdit.getEInstitution();
				// Undoing an insert removes the child that the insert appended, if it is still
				// present.
				AbstractABuilderTreeNode childToRemove = getChildWithModel(eInstitution);
				if (childToRemove != null)
				{
					model.removeNodeFromParent(childToRemove);
				}
			}
			else if (edit is es.quatavan.welvinia.melbevan.abuilder.undo.RemoveEInstitutionUndoableEdit)
			{
				es.quatavan.welvinia.melbevan.abuilder.undo.RemoveEInstitutionUndoableEdit removeEInstitutionEdit = (es.quatavan.welvinia.melbevan.abuilder.undo.RemoveEInstitutionUndoableEdit) edit;
				es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties eInstitution = removeEInstitutionEdit.getEInstitution();
				EInstitutionPropertiesTreeNode newChild = new EInstitutionPropertiesTreeNode(eInstitution);
				// Undoing a removal re-adds the institution at the end, so its position can differ
				// from where it was before removal.
				model.insertNodeInto(newChild, this, getChildCount());
			}
			else
			{
				// Undo of any other edit kind only repaints this node.
				model.nodeChanged(this);
			}
		}
		
		[HideFromJava]
		protected FederationPropertiesTreeNode(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
		        base(info, context)
		{
		}
	}
}
