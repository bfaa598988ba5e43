/*
 * Action listener tied to one tree path, fixed at construction; when fired, it collapses exactly
 * that path in the tree held by the popup menu.
 */
namespace es.quatavan.welvinia.renvilor.gui
{
	
internal sealed class CollapseNodeActionListener : java.lang.Object, java.awt.@event.ActionListener
{
	internal javax.swing.tree.TreePath path;

	internal JTreePopupMenu popupMenu;

	public void actionPerformed(java.awt.@event.ActionEvent e)
	{
		popupMenu.tree.collapsePath(this.path);
	}

	internal CollapseNodeActionListener(JTreePopupMenu outerInstance, javax.swing.tree.TreePath valPath)
	{
		popupMenu = outerInstance;
		path = valPath;
	}
}
}
