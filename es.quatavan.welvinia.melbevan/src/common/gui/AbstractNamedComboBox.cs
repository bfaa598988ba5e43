/*
 * Combo box for Named items that accepts typed text. Subclasses supply the lookup by name and the
 * creation of a new item, and the shared editor calls both.
 */
using System;
using javax.swing;
using es.quatavan.welvinia.melbevan.common.model;


namespace es.quatavan.welvinia.melbevan.common.gui
{
	[Serializable()]
	abstract public class AbstractNamedComboBox : javax.swing.JComboBox
	{
		
		abstract public Named getDefinedNamed(System.String str);
		
		
		abstract public Named addNewNamedAndItem(System.String str);
		
		
		public AbstractNamedComboBox() : base()
		{
			setEditable(true);
			setRenderer(new NamedListCellRenderer());
			// The editor gets this box so it can call getDefinedNamed and addNewNamedAndItem.
			setEditor(new NamedComboBoxEditor(this));
		}
	}
}
