/*
 * Lets the user derive a new series from an existing one through a modal dialog. actionPerformed
 * builds an editor panel listing every series of the view's first series collection, plus an
 * "absolute" check box. On OK it asks the subclass's buildOperator to turn that panel into an
 * operator and applies it through XYSeriesPropertyHelper. Any series that comes back is added to
 * collection 0. Subclasses read the panel back through getSelectedOperandSeries and
 * isOperatorAbsolute, which find components by their child index.
 */
using System;
using System.Runtime.Serialization;
using java.awt.@event;
using javax.swing.tree;
using javax.swing;
using java.awt;
using org.jfree.data.xy;
using es.quatavan.welvinia.renvilor.properties;
namespace es.quatavan.welvinia.melbevan.common.chart
{
	[Serializable]
	public abstract class AbstractAddUnaryOperatorAction : AbstractChartViewAction
	{
		/// <summary>
		/// These indices are passed to add() and read back with getComponent(), so they must match
		/// the order the components are inserted, starting at 0; a mismatch makes the getters cast
		/// the wrong component type.
		/// </summary>
		protected internal const int OPERAND_LABEL = 0;
		protected internal const int OPERAND_COMBO_BOX = 1;
		protected internal const int ABSOLUTE_CHECK_BOX = 2;
		protected internal abstract object buildOperator(JPanel jp);
		protected internal virtual JPanel buildEditor(DoubleResourceBundle l10n)
		{
			JPanel jp = new JPanel(new GridBagLayout());
			GridBagConstraints gbc = new GridBagConstraints();
			gbc.insets = new Insets(5, 5, 5, 5);
			gbc.fill = GridBagConstraints.HORIZONTAL;
			gbc.anchor = GridBagConstraints.WEST;
			gbc.gridy = 0;
			gbc.gridx = 0;
			gbc.weightx = 0;
			gbc.weighty = 0;
			// RELATIVE leaves the label in the next-to-last cell of the row, and the combo box
			// then takes the REMAINDER.
			gbc.gridwidth = GridBagConstraints.RELATIVE;
			JLabel jl = new JLabel(l10n.getValue("OPERAND_LABEL_TEXT"));
			jl.setToolTipText(l10n.getValue("OPERAND_LABEL_TOOL_TIP_TEXT"));
			jp.add(jl, gbc, OPERAND_LABEL);
			gbc.gridx++;
			gbc.weightx = 1;
			gbc.gridwidth = GridBagConstraints.REMAINDER;
			JComboBox operandCB = new JComboBox();
			operandCB.setRenderer(new XYSeriesListCellRenderer());
			// The series list is captured when the editor is built, so later changes to the
			// collection are not shown; if the collection is empty, the combo box stays empty and
			// its selection is null.
			int seriesC = ((ChartView)view).getSeriesCollection(0).getSeriesCount();
			for (int i = 0; i < seriesC; i++)
				operandCB.addItem(((ChartView)view).getSeriesCollection(0).getSeries(i));
			jp.add(operandCB, gbc, OPERAND_COMBO_BOX);
			gbc.gridx = 0;
			gbc.gridy++;
			gbc.gridwidth = GridBagConstraints.REMAINDER;
			JCheckBox absoluteCB = new JCheckBox(l10n.getValue("ABSOLUTE_OPERATOR_LABEL_TEXT"));
			absoluteCB.setToolTipText(l10n.getValue("ABSOLUTE_OPERATOR_LABEL_TOOL_TIP_TEXT"));
			jp.add(absoluteCB, gbc, ABSOLUTE_CHECK_BOX);
			return jp;
		}
		protected internal AbstractAddUnaryOperatorAction(object view) : base(view)
		{}
		protected internal virtual object getSelectedOperandSeries(JPanel editor)
		{
			JComboBox operand = (JComboBox)editor.getComponent(OPERAND_COMBO_BOX);
			return (XYSeries)operand.getSelectedItem();
		}
		protected internal virtual bool isOperatorAbsolute(JPanel editor)
		{
			JCheckBox absolute = (JCheckBox)editor.getComponent(ABSOLUTE_CHECK_BOX);
			return absolute.isSelected();
		}
		public override void actionPerformed(ActionEvent @event)
		{
			DoubleResourceBundle l10n = getLocalization();
			JPanel editor = buildEditor(l10n);
			// The event source is cast to Component and used as the dialog's parent, so this
			// action must be fired from a Swing component.
			int selOption = JOptionPane.showConfirmDialog((Component)@event.getSource(), editor, l10n.getValue("ADD_OPERATOR_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			if (selOption == JOptionPane.OK_OPTION)
			{
				object oper = buildOperator(editor);
				// Subclasses must return an AbstractUnaryChartPropertyOperator from buildOperator,
				// or this cast throws.
				AbstractUnaryChartPropertyOperator cpo = (AbstractUnaryChartPropertyOperator)oper;
				// The new series label is built from the operator's simple class name and the
				// operand series key; when the helper returns null, nothing is added.
				object newSeries = XYSeriesPropertyHelper.applyChartPropOperator((ChartView)view, cpo, l10n.getValue("OPERATOR_SERIES_LABEL_TEXT", new object[]{cpo.getClass().getSimpleName(), cpo.getOperand().getKey()}));
				if (newSeries != null)
					((ChartView)view).getSeriesCollection(0).addSeries((XYSeries)newSeries);
			}
		}
		protected AbstractAddUnaryOperatorAction(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}
}
