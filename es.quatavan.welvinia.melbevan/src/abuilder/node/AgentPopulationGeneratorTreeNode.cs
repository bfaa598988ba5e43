/*
 * Tree node for an AgentPopulationGenerator model. It labels itself with the generator's agent
 * type name, offers an editor, and builds a popup with a remove action. It also reports whether it
 * owns a given model and repaints itself after edits and undos. The popup casts the parent node to
 * ABuilderExperimentTreeNode and passes that node's experiment to the action, so this node must
 * sit directly under an experiment node. searchNodeWithModel never delegates: it returns this node
 * or null.
 */
using System;
using IKVM.Attributes;
using ikvm.@internal;

namespace es.quatavan.welvinia.melbevan.abuilder.node
{
	
	[Implements(new string[]{  })]
	[Serializable]
	public class AgentPopulationGeneratorTreeNode : AbstractABuilderTreeNode
	{
		
		private const long serialVersionUID = 1L;
		
		// Typed reference to the generator, set by setUserObject; the other methods treat null as
		// "no model" and fall back to an empty panel or no menu.
		protected internal es.quatavan.welvinia.melbevan.abuilder.AgentPopulationGenerator userObject;
		
		[LineNumberTable(new byte[]{ 61, 135})]
		public AgentPopulationGeneratorTreeNode(es.quatavan.welvinia.melbevan.abuilder.AgentPopulationGenerator generator) : 
		        base(generator)
		{
		}
		
		[LineNumberTable(new byte[]{ 84, 108, 140})]
		public override void  setUserObject(System.Object model)
		{
			userObject = (es.quatavan.welvinia.melbevan.abuilder.AgentPopulationGenerator) model;
			base.setUserObject(userObject);
		}
		
		[LineNumberTable(new byte[]{ 106, 136, 136, 108, 131, 103, 131, 231, 69})]
		public override void  renderer(javax.swing.tree.DefaultTreeCellRenderer component, es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder)
		{
			// The base renders first so the text set below overrides its label. If the generator,
			// its agent type or the name is null, the base label stays.
			base.renderer(component, agentBuilder);
			if (userObject != null)
			{
				es.quatavan.welvinia.melbevan.abuilder.ABuilderAgentType agentType = userObject.getAgentType();
				if (agentType != null)
				{
					System.String name = agentType.getName();
					if (name != null)
					{
						component.setText(name);
					}
				}
			}
		}
		
		[LineNumberTable(new byte[]{ 160, 66, 136, 200})]
		public override java.awt.Component getEditorComponent(es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder)
		{
			if (userObject == null)
			{
				return new javax.swing.JPanel();
			}
			else
			{
				return new es.quatavan.welvinia.melbevan.abuilder.editor.AgentPopulationGeneratorEditor(agentBuilder, userObject);
			}
		}
		
		[LineNumberTable(new byte[]{ 160, 89, 136, 166, 177, 108, 140, 145, 136, 194})]
		public override javax.swing.JPopupMenu buildPopupMenu(es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder)
		{
			// Without a model there is nothing to remove, so no popup is offered.
			if (userObject == null)
			{
				return null;
			}
			else
			{
				javax.swing.JPopupMenu popupMenu = new javax.swing.JPopupMenu();
				// The action is looked up by its class from agentBuilder. Its generator and
				// experiment are set every time the menu is built, so it acts on the node that was
				// right-clicked.
				es.quatavan.welvinia.melbevan.abuilder.action.RemoveAgentPopulationGeneratorAction removeAgentAction = (es.quatavan.welvinia.melbevan.abuilder.action.RemoveAgentPopulationGeneratorAction) agentBuilder.getABuilderAction(ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.action.RemoveAgentPopulationGeneratorAction>.Value);
				removeAgentAction.setAgentPopulationGenerator(userObject);
				// Precondition: the parent must be an ABuilderExperimentTreeNode whose user object
				// is an ABuilderExperiment; otherwise the casts here throw.
				es.quatavan.welvinia.melbevan.abuilder.node.ABuilderExperimentTreeNode parentNode = (es.quatavan.welvinia.melbevan.abuilder.node.ABuilderExperimentTreeNode) getParent();
				removeAgentAction.setABuilderExperiment((es.quatavan.welvinia.melbevan.abuilder.ABuilderExperiment) parentNode.getUserObject());
				popupMenu.add(removeAgentAction);
				return popupMenu;
			}
		}
		
		[LineNumberTable(new byte[]{ 160, 125, 137, 130, 136, 191, 2, 194, 226, 69})]
		public override es.quatavan.welvinia.melbevan.abuilder.node.ABuilderTreeNode searchNodeWithModel(System.Object model)
		{
			if (model == userObject)
			{
				return this;
			}
			else if (model is ValueGenerator)
			{
				// A ValueGenerator belongs here if it is the same object as the agent-number
				// generator or if the generator's property values report containing it.
				if (userObject.getAgentNumber() == model || userObject.getPropertyValues().contains(model))
				{
					return this;
				}
				else
				{
					// Unlike the element-properties nodes, this search has no fallback to the
					// base, so an unmatched value generator yields null.
					return null;
				}
			}
			else
			{
				return null;
			}
		}
		
		[LineNumberTable(new byte[]{ 160, 159, 135})]
		[Signature("(Les/quatavan/welvinia/renvilor/app/ModelUndoableEdit<*>;Ljavax/swing/tree/DefaultTreeModel;)V")]
		public override void  nodeChanged(es.quatavan.welvinia.renvilor.app.ModelUndoableEdit edit, javax.swing.tree.DefaultTreeModel model)
		{
			// Every edit kind is handled the same way: the tree model repaints this node only, and
			// no children are added or removed.
			model.nodeChanged(this);
		}
		
		[LineNumberTable(new byte[]{ 160, 174, 135})]
		[Signature("(Les/quatavan/welvinia/renvilor/app/ModelUndoableEdit<*>;Ljavax/swing/tree/DefaultTreeModel;)V")]
		public override void  undoPerformed(es.quatavan.welvinia.renvilor.app.ModelUndoableEdit edit, javax.swing.tree.DefaultTreeModel model)
		{
			// An undo refreshes the node the same way as the edit itself, because only this node's
			// display can change.
			model.nodeChanged(this);
		}
		
		[HideFromJava]
		protected AgentPopulationGeneratorTreeNode(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
		        base(info, context)
		{
		}
	}
}
