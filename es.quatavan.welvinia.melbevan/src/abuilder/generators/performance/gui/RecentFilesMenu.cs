/*
 * Builds a menu with one item per label in the given list, in list order, and sends every item's
 * clicks to the single listener passed at construction; clear removes all items.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	using JMenu = javax.swing.JMenu;
    using JMenuItem = javax.swing.JMenuItem;
	using ActionListener = java.awt.@event.ActionListener;
	
	
	[System.Serializable]
	public class RecentFilesMenu : JMenu, ListChangeListener
	{
		protected internal ActionListener guiObject;
		
		public virtual void  addItem(System.String itemLabel)
		{
			JMenuItem item = new JMenuItem(itemLabel);
			item.addActionListener(guiObject);
			add(item);
		}
		
		public RecentFilesMenu(System.String label, java.util.List itemList, ActionListener guiObject) : base (label)
		{
			// Stored before the loop because addItem attaches it to each new item.
			this.guiObject = guiObject;
			java.util.Iterator iter = itemList.iterator();
            while (iter.hasNext())
            {
                addItem((System.String) iter.next());
            }
		}

		public virtual void  clear()
		{
			removeAll();
		}
	}
}
