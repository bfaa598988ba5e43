/*
 * Shows one task generator as a tree node whose editor is a PerformativeStructureNavigationEditor
 * and whose popup holds a single remove action. Its model search also claims the task's own action
 * generators and the actions they wrap, so a search for those finds this node rather than a child.
 * The popup expects the parent node to be a PerformanceAgentTypeTreeNode, because it takes the
 * owning agent type from there.
 */
using System;

using System.Runtime.CompilerServices;

using System.Runtime.Serialization;

using IKVM.Attributes;

using java.util;

using javax.swing;

using es.quatavan.welvinia.melbevan.abuilder.generators.performance;

using es.quatavan.welvinia.melbevan.abuilder.architecture.performance.editor;

using es.quatavan.welvinia.melbevan.abuilder.node;

using es.quatavan.welvinia.melbevan.abuilder.architecture.performance.action;

using Action = javax.swing.Action;

using Component = java.awt.Component;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.node
{

	[Serializable]
	public class TaskGeneratorTreeNode : AbstractClassGeneratorTreeNode
	{

		/// <summary>
		/// Typed copy of the model; it is null until setUserObject receives a TaskGenerator.
		/// </summary>
		protected internal TaskGenerator userObject;

		[IKVM.Attributes.LineNumberTable(new byte[]
		{
			70, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TaskGeneratorTreeNode(TaskGenerator task) : base(task)
		{
		}

		[IKVM.Attributes.LineNumberTable(new byte[]
		{
			89, 108, 140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setUserObject(object model)
		{
			// A null model passes the cast; a model of another type throws before the base is
			// updated.
			userObject = (TaskGenerator)model;
			base.setUserObject(userObject);
		}

		[IKVM.Attributes.LineNumberTable(new byte[]
		{
			104, 136, 200
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Component getEditorComponent(AgentBuilder agentBuilder)
		{
			if (userObject == null)
			{
				return new JPanel();
			}
			// The editor receives both the builder and this task generator.
			return new PerformativeStructureNavigationEditor(agentBuilder, userObject);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 64, 137, 130, 136, 108, 131, 103, 134, 109, 
			132, 226, 59, 230, 76, 130, 136, 108, 131, 103, 
			134, 109, 137, 226, 59, 230, 76, 194
		})]
		public override ABuilderTreeNode searchNodeWithModel(object model)
		{
			// All of the matches below compare by reference identity.
			if (model == userObject)
			{
				return this;
			}
			// A task action generator matches when it is in this task's list. When it is not, the
			// result is null and the base search is never tried for it.
			if (model is TaskActionGenerator)
			{
				List taskActions = userObject.getTaskActions();
				// A null list of task actions gives null, just like an empty one.
				if (taskActions != null)
				{
					int count = taskActions.size();
					for (int i = 0; i < count; i++)
					{
						TaskActionGenerator taskActionGenerator = (TaskActionGenerator)taskActions.get(i);
						if (model == taskActionGenerator)
						{
							return this;
						}
					}
				}
				return null;
			}
			// A task action matches when one of this task's generators wraps that very object, as
			// returned by getAction. If none does, the result is null.
			if (model is TaskAction)
			{
				List taskActions = userObject.getTaskActions();
				if (taskActions != null)
				{
					int count = taskActions.size();
					for (int i = 0; i < count; i++)
					{
						TaskActionGenerator taskActionGenerator = (TaskActionGenerator)taskActions.get(i);
						if (model == taskActionGenerator.getAction())
						{
							return this;
						}
					}
				}
				return null;
			}
			// Models of every other type go to the base search.
			return base.searchNodeWithModel(model);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 126, 136, 134, 209, 108, 140, 177, 136, 194
		})]
		public override JPopupMenu buildPopupMenu(AgentBuilder agentBuilder)
		{
			if (userObject != null)
			{
				JPopupMenu jPopupMenu = new JPopupMenu();
				RemoveTaskGeneratorAction removeTaskGeneratorAction = (RemoveTaskGeneratorAction)agentBuilder.getABuilderAction(ikvm.@internal.ClassLiteral<RemoveTaskGeneratorAction>.Value);
				removeTaskGeneratorAction.setTaskGenerator(userObject);
				// The parent cast throws unless this node sits directly under a
				// PerformanceAgentTypeTreeNode; the agent type it holds tells the remove action
				// which agent type to remove the task from.
				PerformanceAgentTypeTreeNode performanceAgentTypeTreeNode = (PerformanceAgentTypeTreeNode)getParent();
				removeTaskGeneratorAction.setPerformanceAgentType((PerformanceAgentType)performanceAgentTypeTreeNode.getUserObject());
				jPopupMenu.add(removeTaskGeneratorAction);
				return jPopupMenu;
			}
			return null;
		}

		[IKVM.Attributes.HideFromJava]
		protected TaskGeneratorTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
