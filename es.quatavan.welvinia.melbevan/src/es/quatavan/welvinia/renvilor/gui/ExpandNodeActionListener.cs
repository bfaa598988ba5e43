namespace es.quatavan.welvinia.renvilor.gui
{
	
/// <summary>
/// Action listener holding one tree path; when fired, it passes that path to the popup menu's
/// expandAll method.
/// </summary>
internal sealed class ExpandNodeActionListener : java.lang.Object, java.awt.@event.ActionListener
{
	internal javax.swing.tree.TreePath path;

	internal JTreePopupMenu popupMenu;

	public void actionPerformed(java.awt.@event.ActionEvent e)
	{
		popupMenu.expandAll(this.path);
	}

	internal ExpandNodeActionListener(JTreePopupMenu outerInstance, javax.swing.tree.TreePath valPath)
	{
		popupMenu = outerInstance;
		path = valPath;
	}
}
}
