/*
 * Shows one scene generator as a tree node that keeps a typed copy of its model. The node builds a
 * SceneGeneratorPane editor tied to the builder's undo manager and offers a popup with one remove
 * action. The popup expects the parent node to be a PerformanceAgentTypeTreeNode, because the
 * remove action needs both the scene and the agent type that owns it.
 */
using System;

using System.Runtime.CompilerServices;

using System.Runtime.Serialization;

using IKVM.Attributes;

using javax.swing;

using es.quatavan.welvinia.melbevan.abuilder.generators.performance;

using es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui;

using es.quatavan.welvinia.melbevan.abuilder.node;

using es.quatavan.welvinia.melbevan.abuilder.architecture.performance.action;

using Action = javax.swing.Action;

using Component = java.awt.Component;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.node
{

	[Serializable]
	public class SceneGeneratorTreeNode : AbstractClassGeneratorTreeNode
	{

		/// <summary>
		/// Typed copy of the model; it is null until setUserObject receives a SceneGenerator.
		/// </summary>
		protected internal SceneGenerator userObject;

		[LineNumberTable(new byte[]
		{
			66, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SceneGeneratorTreeNode(SceneGenerator scene) : base(scene)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			85, 108, 140
		})]
		public override void setUserObject(object model)
		{
			// A null model passes the cast; a model of another type throws before the base is
			// updated.
			userObject = (SceneGenerator)model;
			base.setUserObject(userObject);
		}

		[IKVM.Attributes.LineNumberTable(new byte[]
		{
			100, 136, 200, 103, 103, 108, 108
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Component getEditorComponent(AgentBuilder agentBuilder)
		{
			if (userObject == null)
			{
				return new JPanel();
			}
			// The pane gets no change listener. It is tied to the builder's undo manager and then
			// loaded with this scene.
			SceneGeneratorPane sceneGeneratorPane = new SceneGeneratorPane(null);
			sceneGeneratorPane.setChangeListener(null);
			sceneGeneratorPane.setUndoManager(agentBuilder.getUndoManager());
			sceneGeneratorPane.updatePane(userObject);
			return sceneGeneratorPane;
		}

		[LineNumberTable(new byte[]
		{
			126, 136, 134, 209, 108, 140, 177, 136, 194
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override JPopupMenu buildPopupMenu(AgentBuilder agentBuilder)
		{
			if (userObject != null)
			{
				JPopupMenu jPopupMenu = new JPopupMenu();
				RemoveSceneGeneratorAction removeSceneGeneratorAction = (RemoveSceneGeneratorAction)agentBuilder.getABuilderAction(ikvm.@internal.ClassLiteral<RemoveSceneGeneratorAction>.Value);
				removeSceneGeneratorAction.setSceneGenerator(userObject);
				// The parent cast throws if this node is not directly under a
				// PerformanceAgentTypeTreeNode; it also fails when the node has no parent.
				PerformanceAgentTypeTreeNode performanceAgentTypeTreeNode = (PerformanceAgentTypeTreeNode)getParent();
				removeSceneGeneratorAction.setPerformanceAgentType((PerformanceAgentType)performanceAgentTypeTreeNode.getUserObject());
				jPopupMenu.add(removeSceneGeneratorAction);
				return jPopupMenu;
			}
			return null;
		}

		[IKVM.Attributes.HideFromJava]
		protected SceneGeneratorTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
