/*
 * The table counterpart of the list renderer: it alternates row backgrounds, takes its locale from
 * the table and delegates the cell content to a ModelLabelRenderer.
 */
using System;
using javax.swing.table;

using javax.swing;

using java.awt;

namespace es.quatavan.welvinia.renvilor.gui
{
	
	[Serializable]
	public class ModelTableCellRenderer:DefaultTableCellRenderer
	{
		private const long serialVersionUID = 1L;

		protected internal ModelLabelRenderer renderer;
		protected internal int horizontalAlignment;
		protected internal java.awt.Color oddRowBackground;
		protected internal java.awt.Color evenRowBackground;
		/// <summary>
		/// Goes through the setters, so any override of them receives the constructor's arguments.
		/// </summary>
		public ModelTableCellRenderer(ModelLabelRenderer renderer, int horizontalAlignment, java.awt.Color oddRowBackground, java.awt.Color evenRowBackground)
		{
			setModelRenderer(renderer);
			setHorizontalAlignment(horizontalAlignment);
			setOddRowBackground(oddRowBackground);
			setEvenRowBackground(evenRowBackground);
		}
		public virtual void  setModelRenderer(ModelLabelRenderer renderer)
		{
			this.renderer = renderer;
		}
		public override void  setHorizontalAlignment(int aligmnet)
		{
			this.horizontalAlignment = aligmnet;
		}
		
		public virtual void  setOddRowBackground(java.awt.Color background)
		{
			this.oddRowBackground = background;
		}
		
		public virtual void  setEvenRowBackground(java.awt.Color background)
		{
			this.evenRowBackground = background;
		}
		/// <summary>
		/// Uses alignment 0 and no row colours.
		/// </summary>
		public ModelTableCellRenderer(ModelLabelRenderer renderer):this(renderer, 0, null, null)
		{
		}
		public virtual ModelLabelRenderer getModelRenderer()
		{
			return renderer;
		}
		public override int getHorizontalAlignment()
		{
			return this.horizontalAlignment;
		}
		
		public virtual java.awt.Color getOddRowBackground()
		{
			return this.oddRowBackground;
		}
		
		public virtual java.awt.Color getEvenRowBackground()
		{
			return this.evenRowBackground;
		}
		
		/// <summary>
		/// The base call receives null, so only its colours, font and border are used and the text
		/// is blank. The model renderer then fills the label from value. Parity follows the view
		/// row: rows 0 and 2 take evenRowBackground and rows 1 and 3 take oddRowBackground. A null
		/// colour or a selected row leaves the base background.
		/// </summary>
		public override java.awt.Component getTableCellRendererComponent(JTable table, System.Object value, bool isSelected, bool hasFocus, int row, int column)
		{
			base.getTableCellRendererComponent(table, null, isSelected, hasFocus, row, column);
			this.setLocale(table.getLocale());
			setHorizontalAlignment(this.horizontalAlignment);
			if (!isSelected)
			{
                int i = row % 2;
				if (i == 0)
				{
					if (this.evenRowBackground != null)
						this.setBackground(evenRowBackground);
				}
				else
				{
					if (this.oddRowBackground != null)
						this.setBackground(oddRowBackground);
				}
			}
			renderer.render(value, this);
			
			return this;
		}
	}
}
