using java.awt;
using javax.swing;
using javax.swing.tree;
using es.quatavan.welvinia.renvilor.app;

namespace es.quatavan.welvinia.melbevan.abuilder.node
{
	/// <summary>
	/// A node of the agent builder project tree: it finds the node showing a model, gives the
	/// editor and popup menu of its model, renders itself, and follows model edits and undos.
	/// </summary>
	public interface ABuilderTreeNode : MutableTreeNode
	{
		ABuilderTreeNode searchNodeWithModel(object model);

		Component getEditorComponent(AgentBuilder agentBuilder);

		JPopupMenu buildPopupMenu(AgentBuilder agentBuilder);

		void renderer(DefaultTreeCellRenderer component, AgentBuilder agentBuilder);

		void nodeChanged(ModelUndoableEdit edit, DefaultTreeModel treeModel);

		void undoPerformed(ModelUndoableEdit edit, DefaultTreeModel treeModel);
	}
}
