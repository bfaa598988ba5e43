/*
 * Shows a performance agent type as a Swing tree node whose children mirror the agent, task and
 * scene generators of its project generator. setUserObject adds those children in three groups:
 * agents first, then tasks, then scenes. nodeChanged applies add and remove edits to the tree: an
 * add appends a new child node at the end, and a remove finds the child by its model and detaches
 * it. undoPerformed does the reverse of each edit. Any other edit only refreshes this node, and
 * the editor and popup fall back to an empty panel or no menu while no model is set.
 */
using System.Runtime.CompilerServices;

using System.Runtime.Serialization;

using IKVM.Attributes;

using java.util;

using javax.swing;

using javax.swing.tree;

using es.quatavan.welvinia.melbevan.abuilder.architecture.performance.action;

using es.quatavan.welvinia.melbevan.abuilder.architecture.performance.editor;

using es.quatavan.welvinia.melbevan.abuilder.generators.performance;

using es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo;

using es.quatavan.welvinia.melbevan.abuilder.action;

using es.quatavan.welvinia.melbevan.abuilder.node;

using Action = javax.swing.Action;

using Component = java.awt.Component;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.node
{

	/// <summary>
	/// Root node of one performance agent type; its child nodes read the agent type back through
	/// getUserObject on this node when they build their own popup menus.
	/// </summary>
	[System.Serializable]
	public class PerformanceAgentTypeTreeNode : AbstractABuilderAgentTypeTreeNode
	{

		/// <summary>
		/// Typed copy of the model, so the methods below can call PerformanceAgentType members
		/// without casting; it is null until setUserObject gets a non-null model.
		/// </summary>
		protected internal PerformanceAgentType userObject;

		/// <summary>
		/// The agent goes to the base constructor only; in this class the typed field and the child
		/// nodes are filled by setUserObject.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] {88, 135})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PerformanceAgentTypeTreeNode(PerformanceAgentType agent) : base(agent)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			107, 108, 140, 139, 140, 103, 103, 134, 110, 137, 
			232, 59, 230, 73, 104, 105, 137, 112, 105, 232, 
			60, 232, 72, 104, 105, 137, 112, 105, 232, 60, 
			232, 73
		})]
		public override void setUserObject(object model)
		{
			// A null model passes the cast and leaves the field null; a model of any other type
			// makes the cast throw before anything is stored.
			userObject = (PerformanceAgentType)model;
			// The base receives the same object, so getUserObject returns it;
			// SceneGeneratorTreeNode and TaskGeneratorTreeNode rely on this when they cast their
			// parent's user object to PerformanceAgentType.
			base.setUserObject(userObject);
			// With a null model no children are added.
			if (userObject != null)
			{
				// All three child groups come from this one project generator.
				ProjectGenerator projectGenerator = userObject.getProjectGenerator();
				List agentGenerators = projectGenerator.getAgents();
				int agentCount = agentGenerators.size();
				// The loop order sets the child order. For example, two agents, one task and one
				// scene give agent nodes at indexes 0 and 1, the task at 2 and the scene at 3.
				// Nodes added later through nodeChanged go to the end, so after edits the groups
				// can be mixed.
				for (int i = 0; i < agentCount; i++)
				{
					// Each list element is cast, so an element of another type throws here.
					EIAgentGenerator eIAgentGenerator = (EIAgentGenerator)agentGenerators.get(i);
					EIAgentGeneratorTreeNode eIAgentGeneratorTreeNode = new EIAgentGeneratorTreeNode(eIAgentGenerator);
					add(eIAgentGeneratorTreeNode);
				}
				List taskGenerators = projectGenerator.getTasks();
				int taskCount = taskGenerators.size();
				for (int i = 0; i < taskCount; i++)
				{
					TaskGenerator taskGenerator = (TaskGenerator)taskGenerators.get(i);
					TaskGeneratorTreeNode taskGeneratorTreeNode = new TaskGeneratorTreeNode(taskGenerator);
					add(taskGeneratorTreeNode);
				}
				List sceneGenerators = projectGenerator.getScenes();
				int sceneCount = sceneGenerators.size();
				for (int i = 0; i < sceneCount; i++)
				{
					SceneGenerator sceneGenerator = (SceneGenerator)sceneGenerators.get(i);
					SceneGeneratorTreeNode sceneGeneratorTreeNode = new SceneGeneratorTreeNode(sceneGenerator);
					add(sceneGeneratorTreeNode);
				}
			}
		}

		[IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 94, 136, 200
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Component getEditorComponent(AgentBuilder agentBuilder)
		{
			// An empty panel stands in for the editor while no agent type is set.
			if (userObject == null)
			{
				return new JPanel();
			}
			return new PerformanceAgentTypeEditor(agentBuilder, userObject);
		}

		[IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 116, 139, 134, 209, 108, 136, 209, 108, 136, 209, 108, 136, 210, 109, 137, 210, 109, 137, 194
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override JPopupMenu buildPopupMenu(AgentBuilder agentBuilder)
		{
			// Without a model no menu is built and callers get null.
			if (userObject != null)
			{
				JPopupMenu jPopupMenu = new JPopupMenu();
				// Each action is fetched from the builder by its class and pointed at this node's
				// agent type before it is added. The menu order is code generation, remove agent
				// type, add agent, add task and add scene.
				PerformanceCodeGenerationAction performanceCodeGenerationAction = (PerformanceCodeGenerationAction)agentBuilder.getABuilderAction(ikvm.@internal.ClassLiteral<PerformanceCodeGenerationAction>.Value);
				performanceCodeGenerationAction.setPerformanceAgentType(userObject);
				jPopupMenu.add(performanceCodeGenerationAction);
				RemoveAgentTypeAction removeAgentTypeAction = (RemoveAgentTypeAction)agentBuilder.getABuilderAction(ikvm.@internal.ClassLiteral<RemoveAgentTypeAction>.Value);
				removeAgentTypeAction.setABuilderAgentType(userObject);
				jPopupMenu.add(removeAgentTypeAction);
				AddEIAgentAction addEIAgentAction = (AddEIAgentAction)agentBuilder.getABuilderAction(ikvm.@internal.ClassLiteral<AddEIAgentAction>.Value);
				addEIAgentAction.setPerformanceAgentType(userObject);
				jPopupMenu.add(addEIAgentAction);
				AddTaskGeneratorAction addTaskGeneratorAction = (AddTaskGeneratorAction)agentBuilder.getABuilderAction(ikvm.@internal.ClassLiteral<AddTaskGeneratorAction>.Value);
				addTaskGeneratorAction.setPerformanceAgentType(userObject);
				jPopupMenu.add(addTaskGeneratorAction);
				AddSceneGeneratorAction addSceneGeneratorAction = (AddSceneGeneratorAction)agentBuilder.getABuilderAction(ikvm.@internal.ClassLiteral<AddSceneGeneratorAction>.Value);
				addSceneGeneratorAction.setPerformanceAgentType(userObject);
				jPopupMenu.add(addSceneGeneratorAction);
				return jPopupMenu;
			}
			return null;
		}

		[IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 175, 137, 130, 136, 214, 194, 162, 136, 103, 
			251, 70, 202, 162, 248, 69, 202
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override ABuilderTreeNode searchNodeWithModel(object model)
		{
			// The match uses reference identity, not equals.
			if (model == userObject)
			{
				return this;
			}
			// A project generator matches this node itself, never a child, and only when it is
			// this agent type's own project generator.
			if (model is ProjectGenerator)
			{
				if (userObject != null && userObject.getProjectGenerator() == model)
				{
					return this;
				}
				return null;
			}
			// Class generators are searched for among the children only when they belong to this
			// node's project. Otherwise the result is null, so a search never ends under the node
			// of another agent type.
			if (model is ClassGenerator)
			{
				ClassGenerator classGenerator = (ClassGenerator)model;
				if (userObject != null && userObject.getProjectGenerator() == classGenerator.getProject())
				{
					return base.searchNodeWithModel(model);
				}
				return null;
			}
			// Properties, task actions and task action generators go to the base search without a
			// project check. Every other type of model gives null.
			if (model is es.quatavan.welvinia.melbevan.common.model.Property || model is TaskAction || model is TaskActionGenerator)
			{
				return base.searchNodeWithModel(model);
			}
			return null;
		}

		[IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 232, 136, 135, 103, 135, 142, 141, 135, 103, 
			137, 132, 168, 141, 136, 105, 137, 143, 141, 136, 
			105, 138, 132, 168, 141, 136, 105, 137, 143, 138, 
			136, 105, 138, 132, 168, 130, 167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void nodeChanged(es.quatavan.welvinia.renvilor.app.ModelUndoableEdit edit, DefaultTreeModel model)
		{
			// Changes go through DefaultTreeModel.insertNodeInto and removeNodeFromParent rather
			// than add and remove, so the tree model fires the events that make a JTree show the
			// change.
			if (edit is AddEIAgentGeneratorUndoableEdit)
			{
				AddEIAgentGeneratorUndoableEdit addEIAgentGeneratorUndoableEdit = (AddEIAgentGeneratorUndoableEdit)edit;
				EIAgentGenerator eIAgentGenerator = addEIAgentGeneratorUndoableEdit.getEIAgentGenerator();
				EIAgentGeneratorTreeNode child = new EIAgentGeneratorTreeNode(eIAgentGenerator);
				// The index getChildCount() appends the node. With four children, the new agent
				// node lands at index 4.
				model.insertNodeInto(child, this, getChildCount());
			}
			else
			{
				if (edit is RemoveEIAgentGeneratorUndoableEdit)
				{
					RemoveEIAgentGeneratorUndoableEdit removeEIAgentGeneratorUndoableEdit = (RemoveEIAgentGeneratorUndoableEdit)edit;
					EIAgentGenerator eIAgentGenerator = removeEIAgentGeneratorUndoableEdit.getEIAgentGenerator();
					// getChildWithModel gives null when no child holds this generator; in that
					// case the tree is left as it is.
					AbstractABuilderTreeNode childWithModel = getChildWithModel(eIAgentGenerator);
					if (childWithModel != null)
					{
						model.removeNodeFromParent(childWithModel);
					}
				}
				else
				{
					if (edit is AddTaskGeneratorUndoableEdit)
					{
						AddTaskGeneratorUndoableEdit addTaskGeneratorUndoableEdit = (AddTaskGeneratorUndoableEdit)edit;
						TaskGenerator taskGenerator = addTaskGeneratorUndoableEdit.getTaskGenerator();
						TaskGeneratorTreeNode child2 = new TaskGeneratorTreeNode(taskGenerator);
						model.insertNodeInto(child2, this, getChildCount());
					}
					else
					{
						if (edit is RemoveTaskGeneratorUndoableEdit)
						{
							RemoveTaskGeneratorUndoableEdit removeTaskGeneratorUndoableEdit = (RemoveTaskGeneratorUndoableEdit)edit;
							TaskGenerator taskGenerator = removeTaskGeneratorUndoableEdit.getTaskGenerator();
							AbstractABuilderTreeNode childWithModel2 = getChildWithModel(taskGenerator);
							if (childWithModel2 != null)
							{
								model.removeNodeFromParent(childWithModel2);
							}
						}
						else
						{
							if (edit is AddSceneGeneratorUndoableEdit)
							{
								AddSceneGeneratorUndoableEdit addSceneGeneratorUndoableEdit = (AddSceneGeneratorUndoableEdit)edit;
								SceneGenerator sceneGenerator = addSceneGeneratorUndoableEdit.getSceneGenerator();
								SceneGeneratorTreeNode child3 = new SceneGeneratorTreeNode(sceneGenerator);
								model.insertNodeInto(child3, this, getChildCount());
							}
							else
							{
								if (edit is RemoveSceneGeneratorUndoableEdit)
								{
									RemoveSceneGeneratorUndoableEdit removeSceneGeneratorUndoableEdit = (RemoveSceneGeneratorUndoableEdit)edit;
									SceneGenerator sceneGenerator = removeSceneGeneratorUndoableEdit.getSceneGenerator();
									AbstractABuilderTreeNode childWithModel3 = getChildWithModel(sceneGenerator);
									if (childWithModel3 != null)
									{
										model.removeNodeFromParent(childWithModel3);
									}
								}
								else
								{
									// Any edit other than the six add and remove kinds leaves the
									// children alone and only makes the tree redraw this node.
									model.nodeChanged(this);
								}
							}
						}
					}
				}
			}
		}

		[IKVM.Attributes.LineNumberTable(new byte[]
		{
			161, 56, 136, 135, 103, 136, 131, 167, 141, 135, 
			103, 136, 143, 141, 136, 105, 137, 131, 167, 141, 
			136, 105, 137, 143, 141, 136, 105, 137, 131, 167, 
			138, 136, 105, 137, 143, 130, 167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void undoPerformed(es.quatavan.welvinia.renvilor.app.ModelUndoableEdit edit, DefaultTreeModel model)
		{
			// Each branch is the reverse of the same branch in nodeChanged. Undoing a remove
			// builds a new node and appends it, so it does not go back to its old index. For
			// example, undoing the removal of the task at index 2 of 4 children puts the new node
			// at index 3.
			if (edit is AddEIAgentGeneratorUndoableEdit)
			{
				AddEIAgentGeneratorUndoableEdit addEIAgentGeneratorUndoableEdit = (AddEIAgentGeneratorUndoableEdit)edit;
				EIAgentGenerator eIAgentGenerator = addEIAgentGeneratorUndoableEdit.getEIAgentGenerator();
				AbstractABuilderTreeNode childWithModel = getChildWithModel(eIAgentGenerator);
				if (childWithModel != null)
				{
					model.removeNodeFromParent(childWithModel);
				}
			}
			else
			{
				if (edit is RemoveEIAgentGeneratorUndoableEdit)
				{
					RemoveEIAgentGeneratorUndoableEdit removeEIAgentGeneratorUndoableEdit = (RemoveEIAgentGeneratorUndoableEdit)edit;
					EIAgentGenerator eIAgentGenerator = removeEIAgentGeneratorUndoableEdit.getEIAgentGenerator();
					EIAgentGeneratorTreeNode child = new EIAgentGeneratorTreeNode(eIAgentGenerator);
					model.insertNodeInto(child, this, getChildCount());
				}
				else
				{
					if (edit is AddTaskGeneratorUndoableEdit)
					{
						AddTaskGeneratorUndoableEdit addTaskGeneratorUndoableEdit = (AddTaskGeneratorUndoableEdit)edit;
						TaskGenerator taskGenerator = addTaskGeneratorUndoableEdit.getTaskGenerator();
						AbstractABuilderTreeNode childWithModel2 = getChildWithModel(taskGenerator);
						if (childWithModel2 != null)
						{
							model.removeNodeFromParent(childWithModel2);
						}
					}
					else
					{
						if (edit is RemoveTaskGeneratorUndoableEdit)
						{
							RemoveTaskGeneratorUndoableEdit removeTaskGeneratorUndoableEdit = (RemoveTaskGeneratorUndoableEdit)edit;
							TaskGenerator taskGenerator = removeTaskGeneratorUndoableEdit.getTaskGenerator();
							TaskGeneratorTreeNode child2 = new TaskGeneratorTreeNode(taskGenerator);
							model.insertNodeInto(child2, this, getChildCount());
						}
						else
						{
							if (edit is AddSceneGeneratorUndoableEdit)
							{
								AddSceneGeneratorUndoableEdit addSceneGeneratorUndoableEdit = (AddSceneGeneratorUndoableEdit)edit;
								SceneGenerator sceneGenerator = addSceneGeneratorUndoableEdit.getSceneGenerator();
								AbstractABuilderTreeNode childWithModel3 = getChildWithModel(sceneGenerator);
								if (childWithModel3 != null)
								{
									model.removeNodeFromParent(childWithModel3);
								}
							}
							else
							{
								if (edit is RemoveSceneGeneratorUndoableEdit)
								{
									RemoveSceneGeneratorUndoableEdit removeSceneGeneratorUndoableEdit = (RemoveSceneGeneratorUndoableEdit)edit;
									SceneGenerator sceneGenerator = removeSceneGeneratorUndoableEdit.getSceneGenerator();
									SceneGeneratorTreeNode child3 = new SceneGeneratorTreeNode(sceneGenerator);
									model.insertNodeInto(child3, this, getChildCount());
								}
								else
								{
									// Other edits again only refresh this node's display.
									model.nodeChanged(this);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Deserialization constructor; it only hands off to the base.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		protected PerformanceAgentTypeTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
