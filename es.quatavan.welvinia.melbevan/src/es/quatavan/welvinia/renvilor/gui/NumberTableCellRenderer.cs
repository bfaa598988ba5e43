/*
 * A table renderer for numbers that shows whole values without a fraction and puts the value's
 * share of its column total into the tooltip.
 */
using System;
using javax.swing.table;


using System.Resources;

using javax.swing;
using java.lang;
using java.awt;


namespace es.quatavan.welvinia.renvilor.gui
{
	[Serializable]
	public class NumberTableCellRenderer:DefaultTableCellRenderer
	{
		private const long serialVersionUID = 1L;
		
		/// <summary>
		/// A value equal to its long conversion prints as a long, so 3.0 shows as "3" and 2.5 as
		/// "2.5". The column is summed over every row on each call.
		/// </summary>
		protected internal virtual void  render(java.lang.Number number, JTable table, int column)
		{
      long anInt = number.longValue();
			double aDouble = number.doubleValue();
			if (aDouble == anInt)
			{
				this.setText(java.lang.String.valueOf(anInt));
			}
			else
			{
				this.setText(java.lang.String.valueOf(aDouble));
			}

			double sum_col = 0.0;
			int rows = table.getRowCount();
			// Null or non-numeric cells in the column are skipped when summing.
			for (int i = 0; i < rows; i++)
			{
				java.lang.Number num = table.getValueAt(i, column) as java.lang.Number;
				if (num != null)
				{
					sum_col += num.doubleValue();
				}
			}

			double percentage = number.doubleValue() / sum_col;
			percentage = percentage*100000.0;
			// Scaling by 100000, rounding and dividing by 1000 gives a percentage with three
			// decimals. For example, 1 of a total of 3 gives 33333.33, which rounds to 33333 and
			// shows as "33.333%".
			percentage = java.lang.Math.round(percentage)/1000.0;
			this.setToolTipText(java.lang.String.valueOf(percentage)+"%");
		}
		
		public NumberTableCellRenderer()
		{
		}
		
		public override java.awt.Component getTableCellRendererComponent(JTable table, System.Object value, bool isSelected, bool hasFocus, int row, int column)
		{
			base.getTableCellRendererComponent(table, value, isSelected, hasFocus, row, column);
      // Alignment 0 centers the text. Values that are not numbers keep only the base renderer's
      // text.
      this.setHorizontalAlignment(0);

			if (value is java.lang.Number)
			{
        java.lang.Number number = (java.lang.Number) value;
				render(number, table, column);
			}
			return this;
		}
	}
}
