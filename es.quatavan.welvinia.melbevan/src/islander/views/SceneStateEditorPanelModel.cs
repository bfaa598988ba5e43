using System;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.renvilor.gui;
using javax.swing.table;
using javax.swing;
using es.quatavan.welvinia.melbevan.islander.controllers;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.gui;
using System.Collections.Generic;
using java.util;

namespace es.quatavan.welvinia.melbevan.islander.views
{
	using System.Runtime.CompilerServices;

	/// <summary>
	/// PropertiedButtonedTablePanelModel for the scene state editor in ISLANDER.
	/// </summary>
	/// <seealso cref= PropertiedButtonedTablePanelModel </seealso>
	/// <seealso cref= PropertiedButtonedTablePanelModel.DoublePropertyResourceBundle
	/// @version $Revision$ </seealso>
	public class SceneStateEditorPanelModel : PropertiedButtonedTablePanelModel
	{
		/// <summary>
		/// Column indexes used by getColumnEditor, getCellValue, setCellValue and getCellText; a
		/// column outside 0 to 3 falls through to the base editor or to null.
		/// </summary>
		public const int AGENT_VARIABLE_COLUMN = 0;

		public const int CONSTRAINTS_COLUMN = 1;
		public const int ACTION_TYPE_COLUMN = 2;
		public const int ACTIONS_COLUMN = 3;

		protected internal SceneStateController controller;

		protected internal AgentVariableCellEditor agentVariableCellEditor;
		protected internal ConstraintsCellEditor constraintsCellEditor;
		protected internal DefaultCellEditor actionTypeCellEditor;
		protected internal ActionsCellEditor actionsCellEditor;

		/// <summary>
		/// Creates a new scene state model editor using the given controller.
		/// </summary>
		/// <param name="controller"> the controller for the scene state. </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SceneStateEditorPanelModel(SceneStateController controller)
		{
			// Resource lookups that this model's own bundle lacks fall back to the bundle of
			// PropertiedButtonedTablePanelModel.
			properties.setGrandParent(new DoubleResourceBundle(typeof(PropertiedButtonedTablePanelModel)));
			this.controller = controller;
			// Each column keeps one editor instance for the model's lifetime, so setLocale can
			// reach all of them and getCellText can format with them.
			this.agentVariableCellEditor = new AgentVariableCellEditor(controller);
			this.constraintsCellEditor = new ConstraintsCellEditor();
			this.actionTypeCellEditor = new DefaultCellEditor(new SceneIOActionTypeComboBox());
			this.actionsCellEditor = new ActionsCellEditor();
		}

		/// <summary>
		/// With no controller the state reads as neither initial nor final; the setters below have
		/// no such guard and need a controller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isInitialState()
		{
			if(controller != null)
				return controller.isInitialState();
			else
				return false;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isFinalState()
		{
			if(controller != null)
				return controller.isFinalState();
			else
				return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setInitialState(bool isInitial)
		{
			controller.setInitialState(isInitial);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setFinalState(bool isFinal)
		{
			controller.setFinalState(isFinal);
		}

		/// <summary>
		/// Sets the locale to the corresponding editors.
		/// </summary>
		/// <param name="locale"> the new locale </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setLocale(Locale locale)
		{
			base.setLocale(locale);

			agentVariableCellEditor.setLocale(locale);
			constraintsCellEditor.setLocale(locale);

			// The action type editor is a plain DefaultCellEditor, so the locale has to reach the
			// combo box it wraps.
			SceneIOActionTypeComboBox combo = (SceneIOActionTypeComboBox) actionTypeCellEditor.getComponent();
			combo.setLocale(locale);

			actionsCellEditor.setLocale(locale);
		}

		/// <summary>
		/// Returns the name of the scene state editor panel.
		/// </summary>
		/// <returns> the name of the scene state editor panel. </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getName()
		{
			if (controller != null)
			{
				return controller.getName();
			}
			return null;
		}

		/// <summary>
		/// Sets the name of the scene state editor panel.
		/// </summary>
		/// <param name="name"> the new name of the scene state editor panel. </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setName(string name)
		{
			controller.setName(name);
		}

		/// <summary>
		/// Returns the number of rows.
		/// </summary>
		/// <returns> the number of rows. </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int getRowCount()
		{
			if (controller != null)
			{
				return controller.getSceneIOActionsCount();
			}
			return 0;
		}
		/// <summary>
		/// Returns the column editor corresponding to the given column.
		/// </summary>
		/// <returns> the column editor corresponding to the given column. </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override TableCellEditor getColumnEditor(int column)
		{
			switch (column)
			{
				case AGENT_VARIABLE_COLUMN:
					return agentVariableCellEditor;
				case CONSTRAINTS_COLUMN:
					return constraintsCellEditor;
				case ACTION_TYPE_COLUMN:
					return actionTypeCellEditor;
				case ACTIONS_COLUMN:
					return actionsCellEditor;
			}
			return base.getColumnEditor(column);
		}

		/// <summary>
		/// Returns <code>true</code> as all cells are editable. </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool isCellEditable(int row, int column)
		{
			// Every cell is editable, but checkCell still runs first so that an out of range cell
			// is rejected.
			checkCell(row, column);
			return true;
		}

		/// <summary>
		/// Returns the value in a cell located in the given row and the given column.
		/// </summary>
		/// <param name="row"> the row. </param>
		/// <param name="column"> the column. </param>
		/// <returns> the value in a cell located in the given row and the given column. </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object getCellValue(int row, int column)
		{
			checkCell(row, column);

			if (controller != null)
			{
				SceneIOAction action = controller.getSceneIOAction(row);

				switch (column)
				{
					case AGENT_VARIABLE_COLUMN:
						return action.getAgentVariable();
					case CONSTRAINTS_COLUMN:
						return action.getConstraints();
					case ACTION_TYPE_COLUMN:
						// The action type is stored as a byte and is boxed as java.lang.Byte so
						// the combo box editor gets an object value.
						return new java.lang.Byte(action.getActionType());
					case ACTIONS_COLUMN:
						return action.getActions();
				}
			}
			return null;
		}

		/// <summary>
		/// Sets the value in a cell located in the given row and the given column.
		/// </summary>
		/// <param name="value"> the new value. </param>
		/// <param name="row"> the row. </param>
		/// <param name="column"> the column. </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setCellValue(object value, int row, int column)
		{
			checkCell(row, column);

			// Unlike the getters, this needs a non-null controller; the edited action is changed
			// in place.
			SceneIOAction action = controller.getSceneIOAction(row);

			int ivalue;
			int aux;
			switch (column)
			{
				case AGENT_VARIABLE_COLUMN:
					AgentVariable avalue, aaux;
					avalue = (AgentVariable) value;
					aaux = action.getAgentVariable();

					// The state is marked modified only when the value really changes, so
					// reselecting the same variable raises no event.
					if (avalue != aaux && (avalue == null || !avalue.Equals(aaux)))
					{
						action.setAgentVariable(avalue);
						controller.fireStateModified();
					}
					break;
				case CONSTRAINTS_COLUMN:
					List lsvalue, lsaux;
					lsvalue = (List) value;
					lsaux = action.getConstraints();

					// The constraints list is refilled in place rather than replaced, so other
					// holders of the same list see the change.
					if (lsvalue != lsaux && (lsvalue == null || !lsvalue.Equals(lsaux)))
					{
						lsaux.clear();
						if (lsvalue != null)
							lsaux.addAll(lsvalue);
						controller.fireStateModified();
					}
					break;
				case ACTION_TYPE_COLUMN:
					// Both sides are cast to sbyte so they compare in the same signed range; for
					// example 200 becomes -56 on both sides and still compares equal.
					ivalue = (sbyte) ((java.lang.Number) value).byteValue();
					aux = (sbyte) action.getActionType();

					if (ivalue != aux)
					{
						action.setActionType((byte) ivalue);
						controller.fireStateModified();
					}
					break;
				case ACTIONS_COLUMN:
					lsvalue = (List) value;
					lsaux = action.getActions();

					// Same in-place refill as the constraints column; the action's own list object
					// is kept.
					if (lsvalue != lsaux && (lsvalue == null || !lsvalue.Equals(lsaux)))
					{
						lsaux.clear();
						if (lsvalue != null)
							lsaux.addAll(lsvalue);
						controller.fireStateModified();
					}
					break;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getCellText(int row, int column)
		{
			// Only the row is checked here; an unknown column returns null.
			checkRow(row);

			if (controller != null)
			{
				SceneIOAction action = controller.getSceneIOAction(row);

				switch (column)
				{
					case AGENT_VARIABLE_COLUMN: 
						return agentVariableCellEditor.formatAgentVariable(action.getAgentVariable());
					case CONSTRAINTS_COLUMN:
						// Constraints and actions are formatted as HTML so a cell can show several
						// entries.
						return constraintsCellEditor.formatConstraintsInHTML(action.getConstraints());
					case ACTION_TYPE_COLUMN:
						java.awt.Component editor = actionTypeCellEditor.getComponent();
						SceneIOActionTypeComboBox combo = (SceneIOActionTypeComboBox) editor;
						return combo.formatSceneIOActionType(action);
					case ACTIONS_COLUMN:
						return actionsCellEditor.formatActionsInHTML(action.getActions());
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void addRow()
		{
			if (controller != null)
			{
				controller.addNewSceneIOAction();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void removeRow(int row)
		{
			checkRow(row);

			if (controller != null)
			{
				controller.removeSceneIOAction(row);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void moveRow(int sourceRow, int targetRow)
		{
			// Both rows have to exist before the move is passed to the controller.
			checkRow(sourceRow);
			checkRow(targetRow);
			if (controller != null)
			{
				controller.moveSceneIOAction(sourceRow, targetRow);
			}
		}
	}
}
