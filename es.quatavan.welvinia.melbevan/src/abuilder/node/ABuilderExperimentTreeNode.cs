/*
 * Shows an ABuilderExperiment in the project tree and keeps its children in step with the
 * experiment's agent population generators. setUserObject builds the children from scratch. After
 * that, nodeChanged and undoPerformed add or remove one child per generator edit through
 * insertGenerator and removeGenerator, and both go through the DefaultTreeModel so tree listeners
 * are told. getEditorComponent and buildPopupMenu read the same userObject field and fall back to
 * an empty panel or no menu when it is null.
 */
using System;
using ikvm.@internal;
using es.quatavan.welvinia.melbevan.abuilder.action;
using es.quatavan.welvinia.melbevan.abuilder.undo;

namespace es.quatavan.welvinia.melbevan.abuilder.node
{
	/// <summary>
	/// Tree node of an experiment: one child per agent population generator, the experiment
	/// editor, and a popup to add or remove generators, launch or remove the experiment.
	/// </summary>
	[Serializable]
	public class ABuilderExperimentTreeNode : AbstractABuilderTreeNode
	{
		/// <summary>
		/// Typed copy of the experiment, set in setUserObject and read by every other method of the
		/// node.
		/// </summary>
		protected internal ABuilderExperiment userObject;

		public ABuilderExperimentTreeNode(ABuilderExperiment experiment) : base(experiment)
		{
		}

		/// <summary>
		/// Replacing the experiment rebuilds the generator children.
		/// </summary>
		public override void setUserObject(object model)
		{
			// The cast lets a null model through, which leaves userObject null and the node
			// childless; a model of another type throws InvalidCastException before anything has
			// changed.
			userObject = (ABuilderExperiment)model;
			base.setUserObject(userObject);
			removeAllChildren();
			if (userObject != null)
			{
				java.util.List generators = userObject.getGenerators();
				// Children follow the list order, so an experiment with three generators gets
				// children at indexes 0, 1 and 2.
				for (int i = 0; i < generators.size(); i++)
				{
					add(new AgentPopulationGeneratorTreeNode((AgentPopulationGenerator)generators.get(i)));
				}
			}
		}

		public override java.awt.Component getEditorComponent(AgentBuilder agentBuilder)
		{
			if (userObject == null)
			{
				return new javax.swing.JPanel();
			}
			return new es.quatavan.welvinia.melbevan.abuilder.editor.ABuilderExperimentEditor(agentBuilder, userObject);
		}

		public override javax.swing.JPopupMenu buildPopupMenu(AgentBuilder agentBuilder)
		{
			if (userObject == null)
			{
				return null;
			}
			javax.swing.JPopupMenu popupMenu = new javax.swing.JPopupMenu();
			// Each action comes from agentBuilder by its class and is pointed at this experiment
			// before it goes into the menu, so it works on the experiment of the node that was
			// clicked.
			AddAgentPopulationGeneratorAction addAction = (AddAgentPopulationGeneratorAction)agentBuilder.getABuilderAction(ClassLiteral<AddAgentPopulationGeneratorAction>.Value);
			addAction.setABuilderExperiment(userObject);
			popupMenu.add(addAction);
			LaunchExperimentAction launchAction = (LaunchExperimentAction)agentBuilder.getABuilderAction(ClassLiteral<LaunchExperimentAction>.Value);
			launchAction.setABuilderExperiment(userObject);
			popupMenu.add(launchAction);
			popupMenu.addSeparator();
			RemoveExperimentAction removeAction = (RemoveExperimentAction)agentBuilder.getABuilderAction(ClassLiteral<RemoveExperimentAction>.Value);
			removeAction.setABuilderExperiment(userObject);
			popupMenu.add(removeAction);
			return popupMenu;
		}

		/// <summary>
		/// Adds or removes the child of a generator an edit inserted or removed, else repaints.
		/// </summary>
		public override void nodeChanged(es.quatavan.welvinia.renvilor.app.ModelUndoableEdit edit, javax.swing.tree.DefaultTreeModel model)
		{
			if (edit is InsertAgentPopulationGeneratorUndoableEdit)
			{
				insertGenerator(((InsertAgentPopulationGeneratorUndoableEdit)edit).getAgentPopulationGenerator(), model);
			}
			else if (edit is RemoveAgentPopulationGeneratorUndoableEdit)
			{
				removeGenerator(((RemoveAgentPopulationGeneratorUndoableEdit)edit).getAgentPopulationGenerator(), model);
			}
			else
			{
				// Any other edit only redraws this node and leaves its children as they are.
				model.nodeChanged(this);
			}
		}

		public override void undoPerformed(es.quatavan.welvinia.renvilor.app.ModelUndoableEdit edit, javax.swing.tree.DefaultTreeModel model)
		{
			if (edit is InsertAgentPopulationGeneratorUndoableEdit)
			{
				// Undo runs the inverse: an undone insertion removes the child, and an undone
				// removal puts it back.
				removeGenerator(((InsertAgentPopulationGeneratorUndoableEdit)edit).getAgentPopulationGenerator(), model);
			}
			else if (edit is RemoveAgentPopulationGeneratorUndoableEdit)
			{
				insertGenerator(((RemoveAgentPopulationGeneratorUndoableEdit)edit).getAgentPopulationGenerator(), model);
			}
			else
			{
				model.nodeChanged(this);
			}
		}

		protected internal virtual void insertGenerator(AgentPopulationGenerator generator, javax.swing.tree.DefaultTreeModel model)
		{
			// A null generator, or one getChildWithModel already finds a child for, is ignored, so
			// the same edit arriving twice adds one child; a new child is appended after the last
			// one.
			if (generator != null && getChildWithModel(generator) == null)
			{
				model.insertNodeInto(new AgentPopulationGeneratorTreeNode(generator), this, getChildCount());
			}
		}

		protected internal virtual void removeGenerator(AgentPopulationGenerator generator, javax.swing.tree.DefaultTreeModel model)
		{
			AbstractABuilderTreeNode child = getChildWithModel(generator);
			if (child != null)
			{
				model.removeNodeFromParent(child);
			}
		}

		protected ABuilderExperimentTreeNode(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
