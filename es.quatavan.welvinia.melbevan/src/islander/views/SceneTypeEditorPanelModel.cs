using System;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.renvilor.gui;
using javax.swing.table;
using javax.swing;
using es.quatavan.welvinia.melbevan.islander.controllers;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander.views
{
	using System.Runtime.CompilerServices;

	/// <summary>
	/// PropertiedButtonedTablePanelModel for the scene type editor in ISLANDER.
	/// </summary>
	/// <seealso cref= PropertiedButtonedTablePanelModel </seealso>
	/// <seealso cref= PropertiedButtonedTablePanelModel.DoublePropertyResourceBundle
	/// @version $Revision$ </seealso>
	public class SceneTypeEditorPanelModel : PropertiedButtonedTablePanelModel
	{
		/// <summary>
		/// ROLE_COLUMN sits between the minimum and maximum counts; only that column has its own
		/// editor, and the count columns use the base editor.
		/// </summary>
		public const int MIN_AGENTS_COLUMN = 0;
		public const int ROLE_COLUMN = 1;
		public const int MAX_AGENTS_COLUMN = 2;

		protected internal SceneTypeController controller;

		protected internal DefaultCellEditor roleEditor;

		/// <summary>
		/// Creates a new scene type model editor using the given controller.
		/// </summary>
		/// <param name="controller"> the controller for the scene type. </param>
		/// <param name="dfController"> the controller for the dialogical framework. </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SceneTypeEditorPanelModel(SceneTypeController controller, DialogicalFrameworkController dfController)
		{
			// Missing resource keys fall back to the bundle of PropertiedButtonedTablePanelModel.
			properties.setGrandParent(new DoubleResourceBundle(typeof(PropertiedButtonedTablePanelModel)));
			this.controller = controller;
			this.roleEditor = new DefaultCellEditor(new RoleComboBox(dfController));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DialogicalFramework getDialogicalFramework()
		{
			if(controller != null)
			{
				return controller.getDialogicalFramework();
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setDialogicalFramework(DialogicalFramework dialogicalFramework)
		{
			// Changing the framework changes the roles that can be chosen, so the role combo box
			// is moved over to the framework controller the scene type returns.
			DialogicalFrameworkController dfController = controller.setDialogicalFramework(dialogicalFramework);

			RoleComboBox roleEditor = (RoleComboBox) this.roleEditor.getComponent();
			roleEditor.setDialogicalFrameworkController(dfController);
		}

		/// <summary>
		/// Returns the name of the scene type editor panel.
		/// </summary>
		/// <returns> the name of the scene type editor panel. </returns>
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
		/// Sets the name of the scene type editor panel.
		/// </summary>
		/// <param name="name"> the new name of the scene type editor panel. </param>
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
			if(controller != null)
			{
				return controller.getRoleConstraintsCount();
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
				case ROLE_COLUMN:
					return roleEditor;
			}
			return base.getColumnEditor(column);
		}

		/// <summary>
		/// Returns <code>true</code> except for the column <code>ROLE_COLUMN</code>,
		/// which is editable only while the role editor is visible.
		/// </summary>
		/// <seealso cref= #ROLE_COLUMN
		/// </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool isCellEditable(int row, int column)
		{
			checkCell(row, column);

			// Role cells can be edited only while the role combo box is visible; the count cells
			// are always editable.
			if(column == ROLE_COLUMN)
			{
				RoleComboBox field = (RoleComboBox) this.roleEditor.getComponent();
				return field.isVisible();
			}

			return true;
		}

		/// <summary>
		/// Returns the value in a cell located in the given row and the given column.
		/// </summary>
		/// <param name="row"> the row. </param>
		/// <param name="column"> the column. </param>
		/// <returns> the value in a cell located in the given row and the given column. </returns>
		/// <seealso cref= #MIN_AGENTS_COLUMN </seealso>
		/// <seealso cref= #ROLE_COLUMN </seealso>
		/// <seealso cref= #MAX_AGENTS_COLUMN
		/// </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object getCellValue(int row, int column)
		{
			checkCell(row, column);

			if (controller != null)
			{
				es.quatavan.welvinia.melbevan.common.model.RoleConstraint constraint = controller.getRoleConstraint(row);

				switch (column)
				{
					case MIN_AGENTS_COLUMN:
						// The counts are boxed as java.lang.Integer, and setCellValue takes any
						// java.lang.Number back.
						return new java.lang.Integer(constraint.getMinimumAgents());
					case ROLE_COLUMN:
						return constraint.getRole();
					case MAX_AGENTS_COLUMN:
						return new java.lang.Integer(constraint.getMaximumAgents());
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

			// No check is made here for changes, and no modification event is fired; the
			// constraint is changed directly. A null controller fails here.
			RoleConstraint constraint = controller.getRoleConstraint(row);

			switch (column)
			{
				case MIN_AGENTS_COLUMN:
					constraint.setMinimumAgents(((java.lang.Number) value).intValue());
					break;
				case ROLE_COLUMN:
					constraint.setRole((Role) value);
					break;
				case MAX_AGENTS_COLUMN:
					constraint.setMaximumAgents(((java.lang.Number) value).intValue());
					break;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getCellText(int row, int column)
		{
			checkRow(row);

			if (controller != null)
			{
				RoleConstraint constraint = controller.getRoleConstraint(row);

				switch (column)
				{
					case MIN_AGENTS_COLUMN:
						int min = constraint.getMinimumAgents();
						// A minimum of 0 or less shows as an empty cell, while a maximum is shown
						// from 0 up; for example min 0 and max 0 show as "" and "0", and max -1
						// shows as "".
						if(min > 0)
							return java.lang.String.valueOf(min);
						return "";
					case ROLE_COLUMN:
						Role role = constraint.getRole();
						// A missing role, or a role with no name, shows as an empty cell rather
						// than as null.
						if(role != null && role.getName() != null)
							return role.getName();
						return "";
					case MAX_AGENTS_COLUMN:
						int max = constraint.getMaximumAgents();
						if(max >= 0)
							return java.lang.String.valueOf(max);
						return "";
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void addRow()
		{
			if (controller != null)
			{
				controller.addNewRoleConstraint();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void removeRow(int row)
		{
			checkRow(row);

			if (controller != null)
			{
				controller.removeRoleConstraint(row);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void moveRow(int sourceRow, int targetRow)
		{
			// Both rows have to exist before the move reaches the controller.
			checkRow(sourceRow);
			checkRow(targetRow);
			if (controller != null)
			{
				controller.moveRoleConstraint(sourceRow, targetRow);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void sortRows()
		{
			// The order of the sort is set by the controller; with no controller nothing happens.
			if (controller != null)
			{
				controller.sortRoleConstraints();
			}
		}
	}
}
