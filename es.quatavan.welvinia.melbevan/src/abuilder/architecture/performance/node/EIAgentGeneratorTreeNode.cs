/*
 * Tree node for one EI agent generator, which keeps a typed reference to it in userObject next to
 * the base class's generator field. getEditorComponent builds a generator pane tied to the
 * builder's undo manager. buildPopupMenu offers the builder's remove action, pointed at this
 * generator and at the agent type of the parent node. Both fall back, to an empty panel or to no
 * menu, while no generator is set.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using System.Runtime.CompilerServices;using ikvm.@internal;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.node
{
	
	/// <summary>
	/// Tree node for one EI agent generator under a performance agent type node.
	/// </summary>
	[Serializable]public class EIAgentGeneratorTreeNode : es.quatavan.welvinia.melbevan.abuilder.architecture.performance.node.AbstractClassGeneratorTreeNode
	{
		/// <summary>
		/// Typed copy of the node's model, written only by setUserObject; while it is null the node
		/// shows an empty editor and no popup menu.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.abuilder.generators.performance.EIAgentGenerator userObject;

		[LineNumberTable(new byte[] { 68, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EIAgentGeneratorTreeNode(es.quatavan.welvinia.melbevan.abuilder.generators.performance.EIAgentGenerator eIAgent) : base(eIAgent)
		{
		}

		[LineNumberTable(new byte[] { 87, 108, 140 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setUserObject(object model)
		{
			// Any model that is not an EIAgentGenerator fails on this cast; the typed field is
			// stored first, then the base class stores its own generator field.
			this.userObject = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.EIAgentGenerator) model;
			base.setUserObject(this.userObject);
		}

		[LineNumberTable(new byte[]
		{
			102, 136, 200, 103, 103, 108, 108, 103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override java.awt.Component getEditorComponent(AgentBuilder agentBuilder)
		{
			if (this.userObject == null)
			{
				return new javax.swing.JPanel();
			}
			// The pane's edits go through the builder's undo manager, and its class package field
			// is hidden.
			es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.EIAgentGeneratorPane eIAgentGeneratorPane = new es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.EIAgentGeneratorPane(null);
			eIAgentGeneratorPane.setChangeListener(null);
			eIAgentGeneratorPane.setUndoManager(agentBuilder.getUndoManager());
			eIAgentGeneratorPane.updatePane(this.userObject);
			eIAgentGeneratorPane.setClassPackageVisible(false);
			return eIAgentGeneratorPane;
		}

		[LineNumberTable(new byte[]
		{
			160, 65, 136, 134, 209, 108, 140, 177, 136, 194
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override javax.swing.JPopupMenu buildPopupMenu(AgentBuilder agentBuilder)
		{
			if (this.userObject == null)
			{
				return null;
			}
			javax.swing.JPopupMenu jPopupMenu = new javax.swing.JPopupMenu();
			es.quatavan.welvinia.melbevan.abuilder.architecture.performance.action.RemoveEIAgentGeneratorAction removeEIAgentGeneratorAction;
			// The action comes from the builder by class and is re-targeted on every menu build,
			// so it acts on the generator and agent type of the most recently built menu.
			removeEIAgentGeneratorAction = (es.quatavan.welvinia.melbevan.abuilder.architecture.performance.action.RemoveEIAgentGeneratorAction)agentBuilder.getABuilderAction(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.architecture.performance.action.RemoveEIAgentGeneratorAction>.Value);
			removeEIAgentGeneratorAction.setEIAgentGenerator(this.userObject);
			// Assumes the parent is an PerformanceAgentTypeTreeNode. A node with any other parent, or
			// none, fails here when the menu is built.
			PerformanceAgentTypeTreeNode node = (PerformanceAgentTypeTreeNode)getParent();
			// The agent type is taken from the parent node's user object, so the remove action
			// knows which agent type owns the generator.
			removeEIAgentGeneratorAction.setPerformanceAgentType((es.quatavan.welvinia.melbevan.abuilder.architecture.performance.PerformanceAgentType)node.getUserObject());
			jPopupMenu.add(removeEIAgentGeneratorAction);
			return jPopupMenu;
		}

		[HideFromJava]
		protected EIAgentGeneratorTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
