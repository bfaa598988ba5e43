using System;
using System.Runtime.Serialization;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.abuilder.node;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.node
{
	/// <summary>
	/// Base of the tree nodes of one class generator (agent, task, scene) below an agent type:
	/// the node shows the generated class name and is repainted on every edit of its generator.
	/// </summary>
	[Serializable]
	public abstract class AbstractClassGeneratorTreeNode : AbstractABuilderTreeNode
	{
		protected internal ClassGenerator generator;

		protected internal AbstractClassGeneratorTreeNode(ClassGenerator generator) : base(generator)
		{
		}

		public override void setUserObject(object model)
		{
			generator = (ClassGenerator)model;
			base.setUserObject(model);
		}

		public override java.awt.Component getEditorComponent(AgentBuilder agentBuilder)
		{
			return new javax.swing.JPanel();
		}

		public override javax.swing.JPopupMenu buildPopupMenu(AgentBuilder agentBuilder)
		{
			return null;
		}

		public override void renderer(javax.swing.tree.DefaultTreeCellRenderer component, AgentBuilder agentBuilder)
		{
			base.renderer(component, agentBuilder);
			if (generator != null && generator.getClassName() != null)
			{
				component.setText(generator.getClassName());
			}
		}

		public override void nodeChanged(es.quatavan.welvinia.renvilor.app.ModelUndoableEdit edit, javax.swing.tree.DefaultTreeModel model)
		{
			model.nodeChanged(this);
		}

		public override void undoPerformed(es.quatavan.welvinia.renvilor.app.ModelUndoableEdit edit, javax.swing.tree.DefaultTreeModel model)
		{
			model.nodeChanged(this);
		}

		protected AbstractClassGeneratorTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
