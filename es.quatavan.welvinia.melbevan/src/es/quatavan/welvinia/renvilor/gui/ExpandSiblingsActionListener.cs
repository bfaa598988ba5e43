namespace es.quatavan.welvinia.renvilor.gui
{
	
/// <summary>
/// Action listener holding one tree path; when fired, it hands that path to the popup menu's
/// expandSiblings method.
/// </summary>
internal sealed class ExpandSiblingsActionListener : java.lang.Object, java.awt.@event.ActionListener
{
	internal javax.swing.tree.TreePath path;

	internal JTreePopupMenu popupMenu;

	public void actionPerformed(java.awt.@event.ActionEvent e)
	{
		popupMenu.expandSiblings(this.path);
	}

	internal ExpandSiblingsActionListener(JTreePopupMenu outerInstance, javax.swing.tree.TreePath valPath)
	{
		popupMenu = outerInstance;
		path = valPath;
	}
}
}
