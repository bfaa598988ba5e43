/*
 * Action listener holding one tree path; when fired, it hands that path to the popup menu's
 * collapseSiblings method and does no tree work itself.
 */
namespace es.quatavan.welvinia.renvilor.gui
{
	
internal sealed class CollapseSiblingsActionListener : java.lang.Object, java.awt.@event.ActionListener
{
	internal javax.swing.tree.TreePath path;

	internal JTreePopupMenu popupMenu;

	public void actionPerformed(java.awt.@event.ActionEvent e)
	{
		popupMenu.collapseSiblings(this.path);
	}

	internal CollapseSiblingsActionListener(JTreePopupMenu outerInstance, javax.swing.tree.TreePath valPath)
	{
		popupMenu = outerInstance;
		path = valPath;
	}
}
}
