/*
 * Base class for every node in the project tree: it wraps one model object as the Swing user
 * object, and subclasses define how a node refreshes through changeModel and finds nodes through
 * search. The label comes from the model's name when the model object is Named.
 */
using System;
using es.quatavan.welvinia.melbevan.common.model;
using java.lang;
using javax.swing.tree;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
    [Serializable()]
	public abstract class ProjectTreeNode : DefaultMutableTreeNode
	{
		public abstract void changeModel(es.quatavan.welvinia.melbevan.islander.gui.ProjectStructureTreeModel pstm);

		public abstract es.quatavan.welvinia.melbevan.islander.gui.ProjectTreeNode search(object obj);

		protected internal ProjectTreeNode(object model) : base(model)
		{
		}

		/// <summary>
		/// Compares references, not equals, so only the very same model instance matches.
		/// </summary>
		public virtual bool hasSameModel(object @object)
		{
			return userObject == @object;
		}

		/// <summary>
		/// The cast fails if the parent is not a ProjectTreeNode.
		/// </summary>
		public virtual ProjectTreeNode getParentNode()
		{
			return (ProjectTreeNode)parent;
		}

		/// <summary>
		/// Returns null for model objects that are not Named.
		/// </summary>
		public override string toString()
		{
			if (userObject is Named)
			{
                return ((Named)userObject).getName();
			}
			else
			{
				return null;
			}
		}
	}
}
