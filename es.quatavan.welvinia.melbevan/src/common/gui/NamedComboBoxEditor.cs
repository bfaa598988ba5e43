/*
 * Combo box editor that shows a Named as its name and turns typed text back into a Named. An
 * unknown name makes the owning box create a new item.
 */
using System;
using es.quatavan.welvinia.melbevan.common.model;
using javax.swing;


namespace es.quatavan.welvinia.melbevan.common.gui
{
	public class NamedComboBoxEditor : javax.swing.plaf.basic.BasicComboBoxEditor
	{
		
		protected internal AbstractNamedComboBox comboBox;
		
		
		public NamedComboBoxEditor(AbstractNamedComboBox comboBox) : base()
		{
			this.comboBox = comboBox;
		}
		
		
		public virtual Named getEditedNamed()
		{
			// The cast holds because setNamedToEdit passes only a name string or null to the base
			// editor.
			System.String str = (System.String) base.getItem();
			if (str == null)
				return null;
			str = java.lang.String.instancehelper_trim(str);
			// Blank or whitespace-only text gives null. "  Red " is trimmed to "Red" before
			// lookup.
			if ("".Equals(str))
				return null;

			Named named = comboBox.getDefinedNamed(str);
			if (named == null)
				return comboBox.addNewNamedAndItem(str);
			return named;
		}
		
		
		public virtual void  setNamedToEdit(Named named)
		{
			if (named != null)
			{
				System.String str = named.getName();
				base.setItem(str);
			}
			else
				base.setItem(null);
		}
		
		
		public override System.Object getItem()
		{
			// Each call resolves the text again through getEditedNamed.
			return getEditedNamed();
		}
		
		
		public override void  setItem(System.Object item)
		{
			if (item is Named)
			{
				Named named = (Named) item;
				setNamedToEdit(named);
			}
			else if (item == null)
				setNamedToEdit(null);
			else
				throw new java.lang.IllegalArgumentException("Only can edit 'Named' objects and the item '" + item + "' is not an instance of them.");
		}
	}
}
