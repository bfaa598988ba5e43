/*
 * Tree node for one scene generator placed under an agent type node. It keeps a typed copy of its
 * model and opens an AutomateSceneEditor for it. Its menu has one entry, a remove action bound to
 * the scene and to the agent type read from the parent node.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using System.Runtime.CompilerServices;using ikvm.@internal;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.node
{
	
	[Serializable]public class AutomateSceneTreeNode : es.quatavan.welvinia.melbevan.abuilder.architecture.performance.node.AbstractClassGeneratorTreeNode
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void us()
		{
		}

		
		/// <summary>
		/// Scene model set through setUserObject; when it is null the editor is a blank panel and
		/// no menu is built.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator userObject;

		[LineNumberTable(new byte[] { 68, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AutomateSceneTreeNode(es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator scene) : base(scene)
		{
		}

		[LineNumberTable(new byte[] { 87, 108, 140 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setUserObject(object model)
		{
			// A null model is accepted; a model of another type throws InvalidCastException.
			this.userObject = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator) model;
			base.setUserObject(this.userObject);
		}

		[LineNumberTable(new byte[]
		{
			102, 136, 200
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override java.awt.Component getEditorComponent(AgentBuilder agentBuilder)
		{
			if (this.userObject == null)
			{
				return new javax.swing.JPanel();
			}
			// A fresh editor for this scene is made on every call.
			return new es.quatavan.welvinia.melbevan.abuilder.architecture.automate.editor.AutomateSceneEditor(agentBuilder, this.userObject);
		}

		[LineNumberTable(new byte[]
		{
			124, 136, 134, 209, 108, 140, 177, 136, 194
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override javax.swing.JPopupMenu buildPopupMenu(AgentBuilder agentBuilder)
		{
			// Callers must cope with a null menu when the node has no scene.
			if (this.userObject == null)
			{
				return null;
			}
			javax.swing.JPopupMenu jPopupMenu = new javax.swing.JPopupMenu();
			es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.RemoveSceneGeneratorAction removeSceneGeneratorAction;
			removeSceneGeneratorAction = (es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.RemoveSceneGeneratorAction)agentBuilder.getABuilderAction(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.RemoveSceneGeneratorAction>.Value);
			removeSceneGeneratorAction.setSceneGenerator(this.userObject);
			// Assumes the parent is the owning AutomateAgentTypeTreeNode. With another parent type
			// the cast throws, and with no parent getUserObject fails.
			AutomateAgentTypeTreeNode node = (AutomateAgentTypeTreeNode)getParent();
			// The agent type taken from the parent tells the action which agent type to remove the
			// scene from.
			removeSceneGeneratorAction.setAutomateAgentType((AutomateAgentType)node.getUserObject());
			jPopupMenu.add(removeSceneGeneratorAction);
			return jPopupMenu;
		}

		[HideFromJava]
		static AutomateSceneTreeNode()
		{
		}

		[HideFromJava]
		protected AutomateSceneTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
