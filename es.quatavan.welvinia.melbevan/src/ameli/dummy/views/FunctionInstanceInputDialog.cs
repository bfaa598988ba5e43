/*
 * Edits a FunctionInstance through a name text field placed above the base dialog's table, whose
 * rows are the function's arguments in order. setDialogContentElement copies the name into the
 * field. getDialogContentElement writes the trimmed name back and returns the same object, whose
 * arguments the table model has already changed in place. updateProperties and setLayout
 * dereference functionName and its labelFor field, so buildComponents has to have run first.
 */
using System;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	
	
	public class FunctionInstanceInputDialog
		: AbstractContentElementInputDialog
	{
		
		protected internal override void  buildComponents()
		{
			functionName = new javax.swing.JLabel();
			javax.swing.JTextField functionNameField = new javax.swing.JTextField();
			// Pressing Enter in the field is delivered to this dialog's actionPerformed.
			functionNameField.addActionListener(this);
			// The text field is kept only as the label's labelFor target, and other methods get it
			// back with getLabelFor and a cast.
			functionName.setLabelFor(functionNameField);
			base.buildComponents();
		}
		
		protected internal override void  updateProperties()
		{
			functionName.setText(properties.getValue("FUNCTION_NAME_LABEL"));
			functionName.setToolTipText(properties.getValue("FUNCTION_NAME_HELP"));
			((javax.swing.JTextField) functionName.getLabelFor()).setToolTipText(properties.getValue("FUNCTION_NAME_HELP"));
			base.updateProperties();
		}
		
		protected internal override void  setLayout(javax.swing.JPanel panel, java.awt.GridBagLayout layout, java.awt.GridBagConstraints constraints)
		{
			layout.setConstraints(functionName, constraints);
			panel.add(functionName);
			// The label takes the current cell and the field spans the next three columns. The
			// next row then starts with gridwidth reset to 1 before the base lays out its own
			// components.
			constraints.gridx++;
			constraints.gridwidth = 3;
			layout.setConstraints(functionName.getLabelFor(), constraints);
			panel.add(functionName.getLabelFor());
			constraints.gridy++;
			constraints.gridwidth = 1;
			base.setLayout(panel, layout, constraints);
		}
		
		protected internal override AbstractContentElementInputDialog.AbstractContentElementTableModel  buildTableModel()
		{
			return new FunctionInstanceInputDialog.FunctionInstanceArgumentTableModel(this);
		}
		
		protected internal override void  setDialogContentElement(object function)
		{
			this.function = (es.quatavan.welvinia.melbevan.common.model.FunctionInstance) function;
			javax.swing.JTextField functionNameField = (javax.swing.JTextField) functionName.getLabelFor();
			functionNameField.setText(this.function.getName());
		}
		
		protected internal override object  getDialogContentElement()
		{
			javax.swing.JTextField functionNameField = (javax.swing.JTextField) functionName.getLabelFor();
			string text = functionNameField.getText().Trim();
			// An empty or whitespace-only entry stores a null name instead of an empty string.
			if ("".Equals(text))
			{
				function.setName(null);
			}
			else
			{
				function.setName(text);
			}
			return function;
		}
		
		public FunctionInstanceInputDialog()
		{
			properties.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ikvm.runtime.Util.getClassFromTypeHandle(typeof(AbstractContentElementInputDialog).TypeHandle)));
			function = null;
			functionName = null;
		}
		
		protected internal es.quatavan.welvinia.melbevan.common.model.FunctionInstance function;
		
		protected internal javax.swing.JLabel functionName;
		
		public class FunctionInstanceArgumentTableModel : AbstractContentElementInputDialog.AbstractContentElementTableModel
		{
			internal FunctionInstanceInputDialog dialog;
			
			public FunctionInstanceArgumentTableModel(FunctionInstanceInputDialog fiid)
				: base(fiid)
			{
				dialog = fiid;
			}
			
			public override int getRowCount()
			{
				// With no function set, the table shows no rows.
				if (dialog.function == null)
				{
					return 0;
				}
				else
				{
					return dialog.function.getArgumentsCount();
				}
			}
			
			protected internal override object  getIdentifier(int row)
			{
				// The identifier column shows the argument's position, and editing it moves the
				// argument through setIdentifier.
				return new java.lang.Integer(row);
			}
			
			protected internal override object  getValue(int row)
			{
				return dialog.function.getArgument(row);
			}
			
			protected internal override void  setIdentifier(object identifier, int row)
			{
				int target = ((java.lang.Number) identifier).intValue();
				int argumentsCount = dialog.function.getArgumentsCount();
				// The target is clamped to the valid range. Example: with 5 arguments, 9 becomes 4
				// and -2 becomes 0.
				target = java.lang.Math.min(target, argumentsCount - 1);
				target = java.lang.Math.max(0, target);
				if (target != row)
				{
					// The argument is removed and then reinserted at the target, which shifts
					// every row in between. Example: row 1 moved to 3 refreshes rows 1 to 3.
					object argument = dialog.function.removeArgument(row);
					dialog.function.addArgument(target, argument);
					if (target < row)
					{
						fireTableRowsUpdated(target, row);
					}
					else
					{
						fireTableRowsUpdated(row, target);
					}
				}
			}
			
			protected internal override void  setValue(object value, int row)
			{
				object current = dialog.function.getArgument(row);
				// The comparison is by reference, so an equal but distinct value still replaces
				// the argument.
				if (current != value)
				{
					dialog.function.removeArgument(row);
					dialog.function.addArgument(row, value);
					fireTableCellUpdated(row, 2);
					bool sameType;
					if (value == null || current == null)
					{
						sameType = false;
					}
					else
					{
						// When the class changes, or either value is null, column 1 is also
						// refreshed, because its display depends on the value's class.
						sameType = object.ReferenceEquals(value.GetType(), current.GetType());
					}
					if (!sameType)
					{
						fireTableCellUpdated(row, 1);
					}
				}
			}
			
			public override void  addRow()
			{
				int argumentsCount = dialog.function.getArgumentsCount();
				// The new null argument is appended, so its row index equals the old count.
				dialog.function.addArgument(null);
				fireTableRowsInserted(argumentsCount, argumentsCount);
			}
			
			public override void  removeRow(int row)
			{
				dialog.function.removeArgument(row);
				fireTableRowsDeleted(row, row);
			}
		}
	}
}
