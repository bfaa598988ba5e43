/*
 * A Swing tree node that also exposes a property name string and an untyped value for it.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model
{
	[Implements(new string[] { "javax.swing.tree.TreeNode" })]
	public interface PropertyStatusTreeNode : global::javax.swing.tree.TreeNode
	{
		string getProperty();

		object getValue();
	}
}
