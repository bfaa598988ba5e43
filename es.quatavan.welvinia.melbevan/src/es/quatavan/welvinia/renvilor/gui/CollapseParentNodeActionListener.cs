/*
 * Action listener holding one tree path that, when fired, collapses that path's parent in the
 * popup menu's tree rather than the path itself.
 */
namespace es.quatavan.welvinia.renvilor.gui
{
	
internal sealed class CollapseParentNodeActionListener : java.lang.Object, java.awt.@event.ActionListener
{
	internal javax.swing.tree.TreePath path;

	internal JTreePopupMenu popupMenu;

	public void actionPerformed(java.awt.@event.ActionEvent e)
	{
		// For a path root/a/b this collapses root/a, hiding b and its siblings.
		popupMenu.tree.collapsePath(this.path.getParentPath());
	}

	internal CollapseParentNodeActionListener(JTreePopupMenu outerInstance, javax.swing.tree.TreePath valPath)
	{
		popupMenu = outerInstance;
		path = valPath;
	}
}
}
