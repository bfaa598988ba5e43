/*
 * Renders list cells for Named values by showing their name. A null value or a null name shows
 * empty text.
 */
using System;
using es.quatavan.welvinia.melbevan.common.model;
using javax.swing;


namespace es.quatavan.welvinia.melbevan.common.gui
{
	[Serializable()]
	public class NamedListCellRenderer : javax.swing.DefaultListCellRenderer
	{
		
		public NamedListCellRenderer() : base()
		{
		}
		
		
		public override java.awt.Component getListCellRendererComponent(javax.swing.JList list, System.Object value, int index, bool isSelected, bool cellHasFocus)
		{
			if (value == null || value is Named)
			{
				// The base call applies selection colours, font and focus border. After it the
				// text is overwritten with the name.
				base.getListCellRendererComponent(list, value, index, isSelected, cellHasFocus);
				if (value == null)
					setText("");
				else
				{
					System.String name = ((Named) value).getName();
					if (name == null)
						setText("");
					else
						setText(name);
				}
				// The renderer is itself the label that gets drawn.
				return this;
			}
			// Any value that is neither null nor Named throws.
			throw new java.lang.IllegalArgumentException("The value '" + value + "' is not a Named object.");
		}
	}
}
