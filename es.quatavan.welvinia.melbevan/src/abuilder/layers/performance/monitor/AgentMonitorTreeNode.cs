using javax.swing.tree;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor
{
	/// <summary>
	/// A node of the performance monitor's tree: it shows one monitor model and refreshes its
	/// property leaves from it.
	/// </summary>
	public interface AgentMonitorTreeNode : MutableTreeNode
	{
		Model getModel();

		void updateProperties(DefaultTreeModel treeModel);
	}
}
