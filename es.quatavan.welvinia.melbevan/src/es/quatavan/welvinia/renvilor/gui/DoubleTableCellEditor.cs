/*
 * Table cell editor showing a combo box of candidate numbers: the cell's value scaled by fixed
 * factors and rounded, plus the numbers already in that column. Each edit clears and rebuilds the
 * item list from scratch.
 */
using System;
using System.Runtime.Serialization;

namespace es.quatavan.welvinia.renvilor.gui
{
	
	[Serializable]
	public class DoubleTableCellEditor : AbstractComboBoxTableCellEditor
	{

		private const long serialVersionUID = 1L;

		/// <summary>
		/// Static and shared by every instance; the factors property returns this same array, so
		/// changes through it affect all editors.
		/// </summary>
		internal static double[] factorValues;

		public static double[] factors
		{
			get
			{
				return DoubleTableCellEditor.factorValues;
			}
		}

		static DoubleTableCellEditor()
		{
			DoubleTableCellEditor.factorValues = new double[]
				{
					2.0,
					1.5,
					1.1,
					1.0,
					0.9,
					0.5,
					0.1
				};
		}

		public DoubleTableCellEditor() : base()
		{
		}

		public override java.awt.Component getTableCellEditorComponent(javax.swing.JTable table, object value, bool isSelected, int row, int column)
		{
			javax.swing.JComboBox jComboBox = (javax.swing.JComboBox) base.getTableCellEditorComponent(table, value, isSelected, row, column);
			jComboBox.removeAllItems();
			// A null or non-numeric cell value leaves the base at 0, so every scaled candidate
			// becomes 0.0.
			double baseValue = 0.0;
			if (value is java.lang.Number)
			{
				baseValue = ((java.lang.Number) value).doubleValue();
			}
			// The TreeSet sorts ascending and drops duplicates; for value 1.0 the items are 0.1,
			// 0.5, 0.9, 1.0, 1.1, 1.5, 2.0.
			java.util.TreeSet treeSet = new java.util.TreeSet();
			double[] factorArray = DoubleTableCellEditor.factorValues;
			int count = factorArray.Length;
			for (int i = 0; i < count; i++)
			{
				double factor = factorArray[i];
				double scaled = baseValue * factor;
				// Rounds to three decimals, e.g. 1.2345 times 1.1 is 1.35795, times 1000 rounds to
				// 1358, giving 1.358.
				double rounded = java.lang.Math.round(scaled * 1000.0) / 1000.0;
				treeSet.add(java.lang.Double.valueOf(rounded));
			}
			int rowCount = table.getRowCount();
			// Values already in the same column are offered only when the table has more than one
			// row; null or non-numeric cells there are skipped.
			if (rowCount > 1)
			{
				for (int j = 0; j < rowCount; j++)
				{
					java.lang.Number number = table.getValueAt(j, column) as java.lang.Number;
					if (number != null)
					{
						treeSet.add(java.lang.Double.valueOf(number.doubleValue()));
					}
				}
			}
			java.util.Iterator iterator = treeSet.iterator();
			while (iterator.hasNext())
			{
				java.lang.Double item = (java.lang.Double) iterator.next();
				jComboBox.addItem(item);
			}
			// Selects the cell's original object, not a rounded candidate.
			jComboBox.setSelectedItem(value);
			return jComboBox;
		}

		protected DoubleTableCellEditor(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
