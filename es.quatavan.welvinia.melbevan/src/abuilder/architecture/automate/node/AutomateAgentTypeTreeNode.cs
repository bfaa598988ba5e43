/*
 * Shows one agent type in the builder's tree and keeps its children in step with the project
 * behind it. setUserObject reads the agent type's project generator and appends one child node per
 * EI agent, then one per task, then one per scene generator. getEditorComponent and buildPopupMenu
 * give the UI an editor and a menu of add and remove actions bound to that agent type.
 * searchNodeWithModel decides whether a model object belongs under this node. nodeChanged and
 * undoPerformed apply add and remove edits to the live tree through the DefaultTreeModel, and undo
 * does the inverse of each edit.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using System.Runtime.CompilerServices;using ikvm.@internal;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.node
{
	
	
	/// <summary>
	/// Tree node whose model is an AutomateAgentType; its children are AutomateEIAgentTreeNode,
	/// AutomateTaskTreeNode and AutomateSceneTreeNode objects, and each of those casts its parent
	/// back to this class when building its own menu.
	/// </summary>
	[Serializable]public class AutomateAgentTypeTreeNode : es.quatavan.welvinia.melbevan.abuilder.node.AbstractABuilderAgentTypeTreeNode
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void uq()
		{
		}

		
		/// <summary>
		/// Typed copy of the node's model, assigned in this class only by setUserObject; the editor
		/// and menu methods treat null as no model and fall back to an empty panel or no menu.
		/// </summary>
		protected internal AutomateAgentType userObject;

		/// <summary>
		/// The agent type goes to the base node; in this class, userObject and the child nodes are
		/// filled only when setUserObject runs.
		/// </summary>
		[LineNumberTable(new byte[] { 87, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AutomateAgentTypeTreeNode(AutomateAgentType agent) : base(agent)
		{
		}

		[LineNumberTable(new byte[]
		{
			106, 108, 140, 139, 140, 103, 103, 134, 110, 105,
			232, 60, 230, 72, 104, 105, 137, 112, 105, 232, 60, 232,
			72, 104, 105, 137, 112, 105, 232, 60, 232, 73
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setUserObject(object model)
		{
			// The cast lets null through but throws InvalidCastException for any other type, so
			// only an AutomateAgentType or null can be set.
			this.userObject = (AutomateAgentType) model;
			// The base is updated before the null check, so clearing the model still reaches it.
			base.setUserObject(this.userObject);
			// With no model there is no project to read, so no children are built.
			if (this.userObject == null) return;
			// One project generator supplies all three groups of children built below.
			es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator projectGenerator = this.userObject.getProjectGenerator();
			java.util.List agents = projectGenerator.getAgents();
			// The size is read once, and the index runs from 0 to size-1.
			int i = agents.size();
			int j = 0;

			for (; j < i; j++)
			{
				// Every entry of the agents list must be an EIAgentGenerator, or this cast throws.
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.EIAgentGenerator eIAgentGenerator
					= (es.quatavan.welvinia.melbevan.abuilder.generators.performance.EIAgentGenerator)
						agents.get(j);

				AutomateEIAgentTreeNode classNode = new AutomateEIAgentTreeNode(eIAgentGenerator);

				// Agents are appended in list order before any task or scene. With 2 agents, 1
				// task and 3 scenes, the children sit at indices 0-1, 2 and 3-5.
				add(classNode);
			}

			// Tasks follow the agents, each wrapped in an AutomateTaskTreeNode; each entry must be
			// a TaskGenerator, or the cast throws.
			java.util.List tasks = projectGenerator.getTasks();
			int len = tasks.size();
			int k = 0;

			for (; k < len; k++)
			{
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator task
					= (es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator)
						tasks.get(k);

				AutomateTaskTreeNode taskNode = new AutomateTaskTreeNode(task);

				add(taskNode);
			}

			// Scenes come last, after every agent and task node, and each entry must be a
			// SceneGenerator.
			java.util.List scenes = projectGenerator.getScenes();
			int sc = scenes.size();
			int l = 0;

			for (; l < sc; l++)
			{
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator scene
					= (es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator)
						scenes.get(l);

				AutomateSceneTreeNode sceneNode = new AutomateSceneTreeNode(scene);

				add(sceneNode);
			}
		}

		[LineNumberTable(new byte[] { 160, 92, 136, 200 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override java.awt.Component getEditorComponent(AgentBuilder agentBuilder)
		{
			// A blank panel keeps the caller's contract of always getting a component back.
			if (this.userObject == null)
			{
				return new javax.swing.JPanel();
			}
			// A new editor bound to this agent type is built on every call.
			return new es.quatavan.welvinia.melbevan.abuilder.architecture.automate.editor.AutomateAgentTypeEditor(agentBuilder, this.userObject);
		}

		[LineNumberTable(new byte[]
		{
			
			160, 114, 139, 134, 209, 108, 136, 209, 108, 136, 209,
			108, 136, 210, 109, 137, 194
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override javax.swing.JPopupMenu buildPopupMenu(AgentBuilder agentBuilder)
		{
			// No model means no menu, so callers must handle a null return.
			if (this.userObject == null)
			{
				return null;
			}
			javax.swing.JPopupMenu jPopupMenu = new javax.swing.JPopupMenu();
			es.quatavan.welvinia.melbevan.abuilder.action.RemoveAgentTypeAction removeAgentTypeAction;
			// Each action is fetched from agentBuilder by its class and pointed at this agent type
			// before it is added. The menu then reads: remove agent type, add EI agent, add task,
			// add scene.
			removeAgentTypeAction = (es.quatavan.welvinia.melbevan.abuilder.action.RemoveAgentTypeAction)agentBuilder.getABuilderAction(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.action.RemoveAgentTypeAction>.Value);
			removeAgentTypeAction.setABuilderAgentType(this.userObject);
			jPopupMenu.add(removeAgentTypeAction);
			es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.AddEIAgentAction addEIAgentAction;
			addEIAgentAction = (es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.AddEIAgentAction)agentBuilder.getABuilderAction(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.AddEIAgentAction>.Value);
			addEIAgentAction.setAutomateAgentType(this.userObject);
			jPopupMenu.add(addEIAgentAction);
			es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.AddTaskGeneratorAction addTaskGeneratorAction;
			addTaskGeneratorAction = (es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.AddTaskGeneratorAction)agentBuilder.getABuilderAction(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.AddTaskGeneratorAction>.Value);
			addTaskGeneratorAction.setAutomateAgentType(this.userObject);
			jPopupMenu.add(addTaskGeneratorAction);
			es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.AddSceneGeneratorAction addSceneGeneratorAction;
			addSceneGeneratorAction = (es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.AddSceneGeneratorAction)agentBuilder.getABuilderAction(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.AddSceneGeneratorAction>.Value);
			addSceneGeneratorAction.setAutomateAgentType(this.userObject);
			jPopupMenu.add(addSceneGeneratorAction);
			return jPopupMenu;
		}

		[LineNumberTable(new byte[]
		{
			160, 166, 137, 130, 136, 214, 194, 162, 136, 103,
			251, 70, 202, 162, 248, 69, 202
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override es.quatavan.welvinia.melbevan.abuilder.node.ABuilderTreeNode searchNodeWithModel(object model)
		{
			// This is a reference comparison, so when both model and userObject are null it also
			// returns this node.
			if (model == this.userObject)
			{
				return this;
			}
			// A project generator matches only if it is the very instance this agent type holds;
			// an equal but different object does not.
			if (model is es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator)
			{
				if (this.userObject == null || (es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator)model != this.userObject.getProjectGenerator())
				{
					return null;
				}
				return this;
			}
			else
			{
				// Property, TaskAction and TaskActionGenerator objects go to the base search with
				// no project check; any other type that is not a ClassGenerator gets null.
				if (!(model is es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator))
				{
					if (!((model is es.quatavan.welvinia.melbevan.common.model.Property) ||
					      (model is es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskAction) ||
					      (model is es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskActionGenerator)))
					{
						return null;
					}
					return base.searchNodeWithModel(model);
				}
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator classGenerator = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator)model;
				// A ClassGenerator is searched for in the subtree only when its project is this
				// agent type's project generator. One from another project gets null without the
				// children being searched.
				if (this.userObject == null || this.userObject.getProjectGenerator() != classGenerator.getProject())
				{
					return null;
				}
				return base.searchNodeWithModel(model);
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 223, 136,
			135, 103, 135, 142, 141, 135, 103, 137, 132, 168, 141,
			136, 105, 137, 143, 141, 136, 105, 138, 132, 168, 141,
			136, 105, 137, 143, 138, 136, 105, 138, 132, 168, 130, 167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void nodeChanged(es.quatavan.welvinia.renvilor.app.ModelUndoableEdit edit, javax.swing.tree.DefaultTreeModel model)
		{
			// Each branch handles one edit type and returns; only an edit that matches none of the
			// six reaches the final nodeChanged.
			if (edit is es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddEIAgentGeneratorUndoableEdit)
			{
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddEIAgentGeneratorUndoableEdit ee = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddEIAgentGeneratorUndoableEdit)edit;
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.EIAgentGenerator eIAgent = ee.getEIAgentGenerator();
				AutomateEIAgentTreeNode automateEIAgentTreeNode = new AutomateEIAgentTreeNode(eIAgent);
				// Inserting through the tree model notifies its listeners. Index getChildCount()
				// appends, so with 6 children a new EI agent lands at index 6, after the scenes,
				// not beside the other agents.
				model.insertNodeInto(automateEIAgentTreeNode, this, getChildCount());
				return;
			}
			else
			{
				if (edit is es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveEIAgentGeneratorUndoableEdit)
				{
					es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveEIAgentGeneratorUndoableEdit rEdit = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveEIAgentGeneratorUndoableEdit)edit;
					es.quatavan.welvinia.melbevan.abuilder.generators.performance.EIAgentGenerator eIAgent = rEdit.getEIAgentGenerator();
					// The child is found by its model; if no child matches, the edit is ignored.
					es.quatavan.welvinia.melbevan.abuilder.node.AbstractABuilderTreeNode node = getChildWithModel(eIAgent);
					if (node != null)
					{
						model.removeNodeFromParent(node);
					}
					return;
				}
				else
				{
					if (edit is es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddTaskGeneratorUndoableEdit)
					{
						es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddTaskGeneratorUndoableEdit aEdit = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddTaskGeneratorUndoableEdit)edit;
						es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator taskGen = aEdit.getTaskGenerator();
						AutomateTaskTreeNode automateTaskTreeNode = new AutomateTaskTreeNode(taskGen);
						// Tasks added later are appended at the end too, not after the existing
						// tasks.
						model.insertNodeInto(automateTaskTreeNode, this, getChildCount());
						return;
					}
					else
					{
						if (edit is es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveTaskGeneratorUndoableEdit)
						{
							es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveTaskGeneratorUndoableEdit rEdit = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveTaskGeneratorUndoableEdit)edit;
							es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator taskGen = rEdit.getTaskGenerator();
							es.quatavan.welvinia.melbevan.abuilder.node.AbstractABuilderTreeNode node = getChildWithModel(taskGen);
							if (node != null)
							{
							    model.removeNodeFromParent(node);
							}
							return;
						}
						else
						{
							if (edit is es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddSceneGeneratorUndoableEdit)
							{
								es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddSceneGeneratorUndoableEdit aEdit = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddSceneGeneratorUndoableEdit)edit;
							   es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator scene = aEdit.getSceneGenerator();
							   AutomateSceneTreeNode automateSceneTreeNode = new AutomateSceneTreeNode(scene);
							   // New scenes are appended at the end like the other additions.
							   model.insertNodeInto(automateSceneTreeNode, this, getChildCount());
							   return;
							}
							else
							{
								if (edit is es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveSceneGeneratorUndoableEdit)
								{
									es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveSceneGeneratorUndoableEdit rEdit = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveSceneGeneratorUndoableEdit)edit;
									es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator scene = rEdit.getSceneGenerator();
									// Same find-then-remove step as for agents and tasks; a
									// missing child is skipped.
									es.quatavan.welvinia.melbevan.abuilder.node.AbstractABuilderTreeNode node = getChildWithModel(scene);
									if (node != null)
									{
									    model.removeNodeFromParent(node);
									}
									return;
								}
								// Any other edit only asks the model to redraw this node and
								// leaves the children as they are.
								model.nodeChanged(this);
							}
						}
					}
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			161, 47, 136, 135, 103, 136, 131, 167, 141, 135, 103, 136, 143, 141,
			136, 105, 137, 131, 167, 141, 136, 105, 137, 143, 141, 136, 105, 137, 131, 167,
			138, 136, 105, 137, 143, 130, 167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void undoPerformed(es.quatavan.welvinia.renvilor.app.ModelUndoableEdit edit, javax.swing.tree.DefaultTreeModel model)
		{
			 // Undoing an add removes the child that the add created, found by its EI agent
			 // generator.
			 if (edit is es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddEIAgentGeneratorUndoableEdit)
			 {
				 es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddEIAgentGeneratorUndoableEdit aEdit = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddEIAgentGeneratorUndoableEdit)edit;
			     es.quatavan.welvinia.melbevan.abuilder.generators.performance.EIAgentGenerator eIAgent = aEdit.getEIAgentGenerator();
				 es.quatavan.welvinia.melbevan.abuilder.node.AbstractABuilderTreeNode node = getChildWithModel(eIAgent);
				 if (node != null)
				 {
					 model.removeNodeFromParent(node);
				 }
				 return;
			 }
			 else
			 {
			 	if (edit is es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveEIAgentGeneratorUndoableEdit)
			 	{
			 		es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveEIAgentGeneratorUndoableEdit rEdit = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveEIAgentGeneratorUndoableEdit)edit;
					es.quatavan.welvinia.melbevan.abuilder.generators.performance.EIAgentGenerator eIAgent = rEdit.getEIAgentGenerator();
		            // Undoing a removal builds a new node and appends it at the end, so the item
		            // does not go back to its old index.
		            AutomateEIAgentTreeNode automateEIAgentTreeNode = new AutomateEIAgentTreeNode(eIAgent);
	                model.insertNodeInto(automateEIAgentTreeNode, this, getChildCount());
					return;
			 	}
			 	else
				{
		         if (edit is es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddTaskGeneratorUndoableEdit)
		         {
					es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddTaskGeneratorUndoableEdit aEdit = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddTaskGeneratorUndoableEdit)edit;
		            es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator taskGen = aEdit.getTaskGenerator();
					// Mirror of the task add in nodeChanged: the matching child is removed, and
					// nothing happens if none is found.
					es.quatavan.welvinia.melbevan.abuilder.node.AbstractABuilderTreeNode node = getChildWithModel(taskGen);
		            if (node != null)
					{
					    model.removeNodeFromParent(node);
		            }
	                return;
		         }
		         else 
		         {
		         	if (edit is es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveTaskGeneratorUndoableEdit)
					{
						es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveTaskGeneratorUndoableEdit rEdit = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveTaskGeneratorUndoableEdit)edit;
						es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator taskGen = rEdit.getTaskGenerator();
						AutomateTaskTreeNode automateTaskTreeNode = new AutomateTaskTreeNode(taskGen);
		                // Undoing the removal of the first of 3 tasks puts that task back as the
		                // last child, after any scenes.
		                model.insertNodeInto(automateTaskTreeNode, this, getChildCount());
					    return;
					}
					else
					{
			         if (edit is es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddSceneGeneratorUndoableEdit)
			         {
						es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddSceneGeneratorUndoableEdit aEdit = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddSceneGeneratorUndoableEdit)edit;
			            es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator sceneGen = aEdit.getSceneGenerator();
						// An undone scene add removes the matching child, if one exists.
						es.quatavan.welvinia.melbevan.abuilder.node.AbstractABuilderTreeNode node = getChildWithModel(sceneGen);
			            if (node != null)
			            {
							model.removeNodeFromParent(node);
			            }
		                return;
			         }
			         else 
			         {
			         	if (edit is es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveSceneGeneratorUndoableEdit)
						{
							es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveSceneGeneratorUndoableEdit rEdit = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveSceneGeneratorUndoableEdit)edit;
							es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator sceneGen = rEdit.getSceneGenerator();
							AutomateSceneTreeNode automateSceneTreeNode = new AutomateSceneTreeNode(sceneGen);
							// A restored scene is appended last, as a new node object.
							model.insertNodeInto(automateSceneTreeNode, this, getChildCount());
						    return;
						}
						// Edits outside these six only refresh this node's display.
						model.nodeChanged(this);
					}
					}
				}
				}
			}
		}

		[HideFromJava]
		static AutomateAgentTypeTreeNode()
		{
		}

		/// <summary>
		/// Deserialization constructor; it passes the stored data straight to the base class.
		/// </summary>
		[HideFromJava]
		protected AutomateAgentTypeTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
