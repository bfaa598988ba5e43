namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor
{
	using Component = java.awt.Component;
	using JTree = javax.swing.JTree;
	using DefaultTreeCellRenderer = javax.swing.tree.DefaultTreeCellRenderer;

	/// <summary>
	/// Lets each tree node decide how its own row looks.
	/// </summary>
	public class PerformanceTreeCellRenderer : DefaultTreeCellRenderer
	{
		/// <summary>
		/// Configures the component to render a tree node.
		/// </summary>
		/// <param name="tree"> The tree. </param>
		/// <param name="value"> The object to render. </param>
		/// <param name="sel"> Whether it is selected or not. </param>
		/// <param name="expanded"> Whether it is expanded or not. </param>
		/// <param name="leaf"> Whether it is a leaf or not. </param>
		/// <param name="row"> The row. </param>
		/// <param name="hasFocus"> Whether the node has the focus or not. </param>
		/// <returns> The component properly configured. </returns>
		public override Component getTreeCellRendererComponent(JTree tree, object value, bool sel, bool expanded, bool leaf, int row, bool hasFocus)
		{
			// The base sets the selection colours and default icons first. The node's render call
			// then adjusts this same label. The cast throws for any node that is not a
			// DefaultAgentMonitorTreeNode.
			base.getTreeCellRendererComponent(tree, value, sel, expanded, leaf, row, hasFocus);
			DefaultAgentMonitorTreeNode amtn = (DefaultAgentMonitorTreeNode) value;
			amtn.render(this);
			return this;
		}
	}
}
