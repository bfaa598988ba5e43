/*
 * Adds a mean series through the base dialog flow, with a third input for the mean type.
 * buildEditor adds a mean-type label and combo box on a row below the base controls. buildOperator
 * passes the operand, the absolute flag and the selected mean type to MeanOperator.
 */
using System;
using System.Runtime.Serialization;
using java.awt.@event;
using javax.swing.tree;
using javax.swing;
using java.awt;
using org.jfree.data.xy;
using es.quatavan.welvinia.renvilor.properties;
using java.beans;
namespace es.quatavan.welvinia.melbevan.common.chart
{
	[Serializable]
	public class AddMeanOperatorAction : AbstractAddUnaryOperatorAction
	{
		/// <summary>
		/// These continue the base indices 0 to 2, so both components must be added after the base
		/// ones.
		/// </summary>
		protected internal const int MEAN_TYPE_LABEL = 3;
		protected internal const int MEAN_TYPE_COMBO_BOX = 4;
		protected internal virtual int getSelectedMeanType(JPanel editor)
		{
			JComboBox meanType = (JComboBox)editor.getComponent(MEAN_TYPE_COMBO_BOX);
			// The combo box holds java.lang.Integer items, so the Number cast always succeeds for
			// them.
			return ((java.lang.Number)meanType.getSelectedItem()).intValue();
		}
		protected internal AddMeanOperatorAction(object view) : base(view)
		{}
		protected internal override JPanel buildEditor(DoubleResourceBundle l10n)
		{
			JPanel jp = base.buildEditor(l10n);
			GridBagConstraints gbc = new GridBagConstraints();
			gbc.insets = new Insets(5, 5, 5, 5);
			gbc.fill = GridBagConstraints.HORIZONTAL;
			gbc.anchor = GridBagConstraints.WEST;
			// Row 2 places the mean-type controls under the absolute check box, which the base
			// puts on row 1.
			gbc.gridy = 2;
			gbc.gridx = 0;
			gbc.weightx = 0;
			gbc.weighty = 0;
			gbc.gridwidth = GridBagConstraints.RELATIVE;
			JLabel jl = new JLabel(l10n.getValue("MEAN_TYPE_LABEL_TEXT"));
			jl.setToolTipText(l10n.getValue("MEAN_TYPE_LABEL_TOOL_TIP_TEXT"));
			jp.add(jl, gbc, MEAN_TYPE_LABEL);
			gbc.gridx++;
			gbc.weightx = 1;
			gbc.gridwidth = GridBagConstraints.REMAINDER;
			JComboBox meanType = new JComboBox();
			meanType.setRenderer(new MeanTypeListCellRenderer(l10n.getLocale()));
			// The codes are listed in the order 0, 2, 3, 1, and the renderer turns each into
			// display text; the first item added, 0, is selected by default.
			meanType.addItem(new java.lang.Integer(0));
			meanType.addItem(new java.lang.Integer(2));
			meanType.addItem(new java.lang.Integer(3));
			meanType.addItem(new java.lang.Integer(1));
			jp.add(meanType, gbc, MEAN_TYPE_COMBO_BOX);
			return jp;
		}
		protected internal override object buildOperator(JPanel editor)
		{
			return new MeanOperator((XYSeries)getSelectedOperandSeries(editor), isOperatorAbsolute(editor), getSelectedMeanType(editor));
		}
		protected AddMeanOperatorAction(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}
}
