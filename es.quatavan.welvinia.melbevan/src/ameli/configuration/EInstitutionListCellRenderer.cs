using System;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.ameli.configuration
{
	/// <summary>
	/// Shows an institution of a platform configuration in a list or combo box by its full name
	/// ("federation.institution"); other values are shown as the default renderer shows them.
	/// </summary>
	[Serializable]
	public class EInstitutionListCellRenderer : DefaultListCellRenderer
	{
		private const long serialVersionUID = 1L;

		public EInstitutionListCellRenderer()
		{
		}

		public override java.awt.Component getListCellRendererComponent(JList list, object value, int index, bool isSelected, bool cellHasFocus)
		{
			base.getListCellRendererComponent(list, value, index, isSelected, cellHasFocus);
			if (value == null)
			{
				setText("");
			}
			else if (value is EInstitutionProperties)
			{
				setText(((EInstitutionProperties)value).getFullName());
			}
			return this;
		}

		[IKVM.Attributes.HideFromJava]
		protected EInstitutionListCellRenderer(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
