/*
 * Backs a one-column table for editing a list of agent status constraints, which are property
 * constraints or state constraints. The table's rows are the indices of the list handed to the
 * constructor, and add, remove, move and cell edits change that list directly. New rows come from
 * a type-choice dialog followed by a modal editor dialog, and the row is appended only on OK.
 * Existing rows are edited through a button cell editor that reopens the same dialogs on the same
 * constraint object. The two nested editor panels read their values from child components and turn
 * blank text into null.
 */
using System;
using javax.swing.border;
using javax.swing.text;
using javax.swing.table;
using javax.swing;
using java.util;
using java.awt;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.properties;
using java.awt.@event;
using List = java.util.List;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views
{
	public partial class AgentStatusConstraintsEditorPanelModel : PropertiedButtonedTablePanelModel
	{
		/// <summary>
		/// The switches below test the literal 0 for this column, and any other index falls through
		/// to the base class.
		/// </summary>
		public const int CONSTRAINT_COLUMN = 0;

		/// <summary>
		/// Held by reference, not copied, so every edit is seen by the caller. It may be null, in
		/// which case the table shows zero rows and addRow, removeRow and moveRow leave it alone.
		/// </summary>
		protected internal List constraints;

		/// <summary>
		/// Stored as passed and possibly null; buildStateCombo copes with a null scene type by
		/// offering only the blank entry.
		/// </summary>
		protected internal SceneType sceneType;

		public AgentStatusConstraintsEditorPanelModel(List constraints, SceneType sceneType, Locale locale)
		{
			// A null or English locale uses the base bundle without setting a locale on the
			// properties.
			if (locale == null || "en".Equals(locale.getLanguage()))
			{
				properties.setGrandParent(new DoubleResourceBundle(typeof(PropertiedButtonedTablePanelModel)));
			}
			else
			{
				try
				{
					// Only the language part is kept, so a locale such as fr_CA is looked up as fr
					// and country variants share one bundle.
					locale = new Locale(locale.getLanguage());
					properties.setLocale(locale);
					properties.setGrandParent(new DoubleResourceBundle(typeof(PropertiedButtonedTablePanelModel), locale));
				}
				catch (MissingResourceException e)
				{
					// If the language bundle is missing, the error is printed and the base bundle
					// is used, so construction still completes.
					global::java.lang.System.err.println("The language '" + locale.getLanguage() + "' isn't available.");

					e.printStackTrace();
					properties.setGrandParent(new DoubleResourceBundle(typeof(PropertiedButtonedTablePanelModel)));
				}
			}
			this.constraints = constraints;
			this.sceneType = sceneType;
		}

		/// <summary>
		/// Uses the JVM default locale.
		/// </summary>
		public AgentStatusConstraintsEditorPanelModel(List constraints, SceneType sceneType)
			: this(constraints, sceneType, Locale.getDefault())
		{
		}

		public override int getRowCount()
		{
			if (constraints != null)
			{
				return constraints.size();
			}
			return 0;
		}

		public override TableCellEditor getColumnEditor(int column)
		{
			switch (column)
			{
			case 0:
				// Each call builds a fresh button editor bound to this model.
				return new ArgumentConstraintTypeCellEditor(this);
			default:
				return base.getColumnEditor(column);
			}
		}

		public override bool isCellEditable(int row, int column)
		{
			checkCell(row, column);
			switch (column)
			{
			case 0:
				return true;
			default:
				return base.isCellEditable(row, column);
			}
		}

		public override object getCellValue(int row, int column)
		{
			checkCell(row, column);
			switch (column)
			{
			case 0:
				return constraints.get(row);
			default:
				return null;
			}
		}

		/// <summary>
		/// Replaces the row by removing and inserting at the same index, which keeps the list size
		/// and the other rows' positions; the column argument is not used.
		/// </summary>
		public override void setCellValue(object value, int row, int column)
		{
			checkCell(row, column);
			constraints.remove(row);
			constraints.add(row, (AgentStatusConstraint)value);
		}

		public override string getCellText(int row, int column)
		{
			checkCell(row, column);
			AgentStatusConstraint agentStatusConstraint = (AgentStatusConstraint)constraints.get(row);
			// A property constraint shows its expression and a state constraint shows its previous
			// and current state, each through a localized template; any other type falls back to
			// the base text.
			if (agentStatusConstraint is PropertyConstraint)
			{
				PropertyConstraint propertyConstraint = (PropertyConstraint)agentStatusConstraint;
				return properties.getValue("PROPERTY_CONSTRAINT_CELL_TEXT", new object[]
				{
					propertyConstraint.getExpression()
				});
			}
			if (agentStatusConstraint is StateConstraint)
			{
				StateConstraint stateConstraint = (StateConstraint)agentStatusConstraint;
				return properties.getValue("STATE_CONSTRAINT_CELL_TEXT", new object[]
				{
					stateConstraint.getPreviousState(),
					stateConstraint.getCurrentState()
				});
			}
			return base.getCellText(row, column);
		}

		public override void addRow()
		{
			if (constraints != null)
			{
				string[] typeNames = new string[]
				{
					properties.getValue("PROPERTY_CONSTRAINT_TYPE_NAME"),
					properties.getValue("STATE_CONSTRAINT_TYPE_NAME")
				};
				// The dialog returns null on cancel, which matches neither type name, so nothing
				// is added.
				string choice = (string)JOptionPane.showInputDialog(null, properties.getValue("SELECT_AGENT_CONSTRAINT_MESSAGE"), properties.getValue("SELECT_AGENT_CONSTRAINT_TITLE"), JOptionPane.PLAIN_MESSAGE, null, typeNames, typeNames[0]);
				if (typeNames[0].Equals(choice))
				{
					PropertyConstraint propertyConstraint = new PropertyConstraint();
					// The new constraint is appended only if its editor dialog ends with OK; on
					// cancel it is discarded.
					if (showEditorDialogFor(propertyConstraint))
					{
						constraints.add(propertyConstraint);
					}
				}
				else if (typeNames[1].Equals(choice))
				{
					StateConstraint stateConstraint = new StateConstraint();
					if (showEditorDialogFor(stateConstraint))
					{
						constraints.add(stateConstraint);
					}
				}
			}
		}

		public override void removeRow(int row)
		{
			checkRow(row);
			if (constraints != null)
			{
				constraints.remove(row);
			}
		}

		public override void moveRow(int sourceRow, int targetRow)
		{
			checkRow(sourceRow);
			checkRow(targetRow);
			if (constraints != null)
			{
				List list = constraints;
				// The target index counts against the shortened list: with rows A,B,C, moving 0 to
				// 2 removes A to give B,C, then inserts at 2 to give B,C,A.
				object value = list.remove(sourceRow);
				list.add(targetRow, value);
			}
		}

		protected internal virtual bool showEditorDialogFor(PropertyConstraint constraint)
		{
			PropertyConstraintEditor propertyConstraintEditor = new PropertyConstraintEditor(this, constraint);
			// The constraint is changed only on OK, and a cancel leaves it as it was.
			int answer = JOptionPane.showConfirmDialog(null, propertyConstraintEditor, properties.getValue("PROPERTY_CONSTRAINT_EDITOR_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			if (answer == JOptionPane.OK_OPTION)
			{
				// A blank expression is stored as null, as getExpression returns null for trimmed
				// empty text.
				constraint.setExpression(propertyConstraintEditor.getExpression());
				return true;
			}
			return false;
		}

		protected internal virtual bool showEditorDialogFor(StateConstraint constraint)
		{
			StateConstraintEditor stateConstraintEditor = new StateConstraintEditor(this, constraint);
			int answer = JOptionPane.showConfirmDialog(null, stateConstraintEditor, properties.getValue("STATE_CONSTRAINT_EDITOR_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			if (answer == JOptionPane.OK_OPTION)
			{
				// A blank selection in either combo is stored as null.
				constraint.setPreviousState(stateConstraintEditor.getPreviousState());
				constraint.setCurrentState(stateConstraintEditor.getCurrentState());
				return true;
			}
			return false;
		}

		/// <summary>
		/// Shows the row's cell text on a button; a click opens the dialog for the constraint's
		/// type, edits that same object, then ends editing so getCellEditorValue hands back the
		/// object.
		/// </summary>
		[Serializable]
		public class ArgumentConstraintTypeCellEditor : AbstractCellEditor, ActionListener, EventListener, TableCellEditor, CellEditor
		{
			protected internal JButton button;

			protected internal AgentStatusConstraint agentStatusConstraint;

			internal AgentStatusConstraintsEditorPanelModel model;

			public ArgumentConstraintTypeCellEditor(AgentStatusConstraintsEditorPanelModel model)
			{
				this.model = model;
			}

			public virtual Component getTableCellEditorComponent(JTable table, object value, bool isSelected, int row, int column)
			{
				agentStatusConstraint = (AgentStatusConstraint)value;
				// The button is built once and reused for every cell this editor serves, with only
				// its text reset.
				if (button == null)
				{
					button = new JButton();
					button.addActionListener(this);
				}
				button.setText(model.getCellText(row, column));
				return button;
			}

			public override object getCellEditorValue()
			{
				return agentStatusConstraint;
			}

			public virtual void actionPerformed(ActionEvent @event)
			{
				if (@event.getSource() == button)
				{
					if (agentStatusConstraint is PropertyConstraint)
					{
						model.showEditorDialogFor((PropertyConstraint)agentStatusConstraint);
					}
					else if (agentStatusConstraint is StateConstraint)
					{
						model.showEditorDialogFor((StateConstraint)agentStatusConstraint);
					}
					// Editing stops whether the dialog ended with OK or cancel; on cancel the
					// constraint keeps its old values.
					fireEditingStopped();
				}
			}
		}

		[Serializable]
		public partial class PropertyConstraintEditor : JScrollPane
		{
			internal AgentStatusConstraintsEditorPanelModel model;

			public virtual string getExpression()
			{
				// Expects the viewport's view to be a JTextArea.
				JTextArea jTextArea = (JTextArea)getViewport().getView();
				string text = global::java.lang.String.instancehelper_trim(jTextArea.getText());
				if ("".Equals(text))
				{
					return null;
				}
				return text;
			}
		}

		[Serializable]
		public partial class StateConstraintEditor : JPanel
		{
			internal AgentStatusConstraintsEditorPanelModel model;

			public virtual string getPreviousState()
			{
				// The previous state is read from the combo at child index 1 and the current state
				// from index 3, so these reads depend on the order the panel's children were
				// added.
				JComboBox jComboBox = (JComboBox)getComponent(1);
				string text = (string)jComboBox.getSelectedItem();
				if (text != null)
				{
					text = global::java.lang.String.instancehelper_trim(text);
					if ("".Equals(text))
					{
						text = null;
					}
				}
				return text;
			}

			public virtual string getCurrentState()
			{
				JComboBox jComboBox = (JComboBox)getComponent(3);
				string text = (string)jComboBox.getSelectedItem();
				if (text != null)
				{
					// The combo is editable, so typed text is trimmed, and a blank entry becomes
					// null.
					text = global::java.lang.String.instancehelper_trim(text);
					if ("".Equals(text))
					{
						text = null;
					}
				}
				return text;
			}

			public virtual JComboBox buildStateCombo(SceneType sceneType)
			{
				// Gives an editable combo with a blank first entry, read back as null, followed by
				// the scene's state names wrapped in double quotes; a state named idle appears as
				// "idle".
				JComboBox jComboBox = new JComboBox();
				jComboBox.setEditable(true);
				jComboBox.addItem("");
				if (sceneType != null)
				{
					List states = sceneType.getStates();
					if (states != null && !states.isEmpty())
					{
						// Collections.sort orders the list from getStates in place by the
						// elements' natural ordering before the names are added.
						Collections.sort(states);
						int count = states.size();
						for (int i = 0; i < count; i++)
						{
							SceneState sceneState = (SceneState)states.get(i);
							jComboBox.addItem(new global::java.lang.StringBuilder().append("\"").append(sceneState.getName()).append("\"").toString());
						}
					}
				}
				return jComboBox;
			}
		}
	}
}
