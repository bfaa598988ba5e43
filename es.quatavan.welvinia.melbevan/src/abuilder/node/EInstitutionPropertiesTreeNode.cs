/*
 * Tree node for an EInstitutionProperties model that sits under a federation node, which in turn
 * sits under a platform node. This class declares its own typed userObject field. setUserObject
 * fills it first and then calls the base, which stores the same object in the base field.
 * buildPopupMenu walks two levels up the tree so its remove and edit-specification actions get the
 * institution, its federation and its platform. searchNodeWithModel returns this node for the
 * institution or one of its services and otherwise returns null; edits and undos only repaint the
 * node.
 */
using System;
using IKVM.Attributes;
using ikvm.@internal;

namespace es.quatavan.welvinia.melbevan.abuilder.node
{
	
	[Implements(new string[]{  })]
	[Serializable]
	public class EInstitutionPropertiesTreeNode : AbstractElementPropertiesTreeNode
	{
		
		private const long serialVersionUID = 1L;
		
		// Hides the base class's userObject field; both fields hold the same object after
		// setUserObject.
		protected internal es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties userObject;
		
		protected internal es.quatavan.welvinia.melbevan.abuilder.editor.EInstitutionPropertiesEditor editor;
		
		[LineNumberTable(new byte[]{ 58, 135})]
		public EInstitutionPropertiesTreeNode(es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties eInstitution) : 
		        base(eInstitution)
		{
		}
		
		[LineNumberTable(new byte[]{ 79, 108, 140})]
		public override void  setUserObject(System.Object model)
		{
			// The own field is assigned before the base call, so the base's setUserObject re-casts
			// the same object to ElementProperties and stores it in its field as well.
			userObject = (es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties) model;
			base.setUserObject(userObject);
		}
		
		[LineNumberTable(new byte[]{ 92, 136, 103, 200})]
		public override java.awt.Component getEditorComponent(es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder)
		{
			if (userObject == null)
			{
				this.editor = null;
				return new javax.swing.JPanel();
			}
			else
			{
				// A new editor is built on each call; the returned instance is not kept in this
				// node.
				return new es.quatavan.welvinia.melbevan.abuilder.editor.EInstitutionPropertiesEditor(agentBuilder, userObject);
			}
		}
		
		[LineNumberTable(new byte[]{ 116, 139, 134, 177, 140, 177, 140, 140, 141, 104, 136, 141, 142, 104, 136, 104, 136, 194})]
		public override javax.swing.JPopupMenu buildPopupMenu(es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder)
		{
			if (userObject == null)
			{
				return null;
			}
			else
			{
				javax.swing.JPopupMenu popupMenu = new javax.swing.JPopupMenu();
				// Both actions are looked up by class from agentBuilder and are given their
				// targets just before the menu is shown.
				es.quatavan.welvinia.melbevan.abuilder.action.RemoveEInstitutionAction removeAction = (es.quatavan.welvinia.melbevan.abuilder.action.RemoveEInstitutionAction) agentBuilder.getABuilderAction(ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.action.RemoveEInstitutionAction>.Value);
				removeAction.setEInstitutionProperties(userObject);
				es.quatavan.welvinia.melbevan.abuilder.action.EditEInstitutionSpecificationAction editSpecificationAction = (es.quatavan.welvinia.melbevan.abuilder.action.EditEInstitutionSpecificationAction) agentBuilder.getABuilderAction(ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.action.EditEInstitutionSpecificationAction>.Value);
				editSpecificationAction.setEInstitutionProperties(userObject);
				// Precondition: the parent must be a FederationPropertiesTreeNode and the
				// grandparent a PlatformPropertiesTreeNode; otherwise these casts throw.
				es.quatavan.welvinia.melbevan.abuilder.node.FederationPropertiesTreeNode federationNode = (es.quatavan.welvinia.melbevan.abuilder.node.FederationPropertiesTreeNode) getParent();
				es.quatavan.welvinia.melbevan.ameli.configuration.FederationProperties federation = (es.quatavan.welvinia.melbevan.ameli.configuration.FederationProperties) federationNode.getUserObject();
				// The federation and platform are set on both actions, together with the
				// institution set above.
				removeAction.setFederationProperties(federation);
				editSpecificationAction.setFederationProperties(federation);
				es.quatavan.welvinia.melbevan.abuilder.node.PlatformPropertiesTreeNode pNode = (es.quatavan.welvinia.melbevan.abuilder.node.PlatformPropertiesTreeNode) federationNode.getParent();
				es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties pp = (es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties) pNode.getUserObject();
				removeAction.setPlatformProperties(pp);
				editSpecificationAction.setPlatformProperties(pp);
				// Menu order is remove first, then edit specification.
				popupMenu.add(removeAction);
				popupMenu.add(editSpecificationAction);
				return popupMenu;
			}
		}
		
		[LineNumberTable(new byte[]{ 160, 104, 137, 130, 136, 147, 194, 226, 69})]
		public override es.quatavan.welvinia.melbevan.abuilder.node.ABuilderTreeNode searchNodeWithModel(System.Object model)
		{
			if (model == userObject)
			{
				return this;
			}
			else if (model is es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties)
			{
				// Ownership of a service is decided by containsService alone. There is no fallback
				// to the base search, so a service this institution does not contain yields null.
				if (userObject.containsService((es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties) model))
				{
					return this;
				}
				else
				{
					return null;
				}
			}
			else
			{
				// Any other model type is not owned by this node.
				return null;
			}
		}
		
		[LineNumberTable(new byte[]{ 160, 137, 135})]
		[Signature("(Les/quatavan/welvinia/renvilor/app/ModelUndoableEdit<*>;Ljavax/swing/tree/DefaultTreeModel;)V")]
		public override void  nodeChanged(es.quatavan.welvinia.renvilor.app.ModelUndoableEdit edit, javax.swing.tree.DefaultTreeModel model)
		{
			// Edits only change how this node is shown, so the tree model is asked to repaint it.
			model.nodeChanged(this);
		}
		
		[LineNumberTable(new byte[]{ 160, 152, 135})]
		[Signature("(Les/quatavan/welvinia/renvilor/app/ModelUndoableEdit<*>;Ljavax/swing/tree/DefaultTreeModel;)V")]
		public override void  undoPerformed(es.quatavan.welvinia.renvilor.app.ModelUndoableEdit edit, javax.swing.tree.DefaultTreeModel model)
		{
			// Undo affects the display in the same way, so it triggers the same repaint.
			model.nodeChanged(this);
		}
		
		[HideFromJava]
		protected EInstitutionPropertiesTreeNode(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
		        base(info, context)
		{
		}
	}
}
