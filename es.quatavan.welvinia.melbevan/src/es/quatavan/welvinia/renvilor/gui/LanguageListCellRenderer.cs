/*
 * Renders Locale entries of a list as localized language names by looking up each language code in
 * a resource bundle tied to this class.
 */
using System;
using javax.swing;

using java.awt;
using System.Resources;

using ikvm.extensions;
using es.quatavan.welvinia.renvilor.properties;
namespace es.quatavan.welvinia.renvilor.gui
{
	[Serializable]
	public class LanguageListCellRenderer:DefaultListCellRenderer
	{
		private const long serialVersionUID = 1L;
            
		public LanguageListCellRenderer()
		{
		}
		
		/// <summary>
		/// Accepts only null or a Locale and throws IllegalArgumentException otherwise. Null shows
		/// empty text, and an empty language code shows the DEFAULT_LANGUAGE entry. Any other code,
		/// such as "fr", is used as the key, and the code itself is shown when the lookup yields an
		/// empty string.
		/// </summary>
		public override java.awt.Component getListCellRendererComponent(JList list, System.Object value, int index, bool isSelected, bool cellHasFocus)
		{
			if ((value == null || value is java.util.Locale))
			{
				base.getListCellRendererComponent(list, value, index, isSelected, cellHasFocus);
				
				if (value == null)
				{
					this.setText("");
				}
				else
				{
					
					java.util.Locale locale = (java.util.Locale) value;
			   
					DoubleResourceBundle properties = new DoubleResourceBundle(this.getClass());
							
					System.String code = locale.getLanguage();
					
					if ("".Equals(code))
					{
						this.setText(properties.getValue("DEFAULT_LANGUAGE"));
					}
					else
					{
						System.String label = properties.getValue(code);
						if ("".Equals(label))
							this.setText(code);
						else
							this.setText(label);
					}
				}
			
				return this;
			}
			else
			{
				System.String msg = new System.Text.StringBuilder().Append("The value '").Append(value).Append("' is not a Locale object.").ToString();
				throw new java.lang.IllegalArgumentException(msg);
			}
		}
	}
}
