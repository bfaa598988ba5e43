/*
 * A table model for a two-column grid of agent variables, name and role, that edits the given list
 * in place. Rows map directly to list positions, and add, remove, move and sort act on that list.
 * The role column uses an editable combo box seeded with the framework's role names in sorted
 * order. Typing an unknown role creates one, through the controller when there is one, and adds it
 * to the combo box. Name cells store the value as given, while role text is trimmed and blank text
 * clears the role.
 */
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using es.quatavan.welvinia.melbevan.islander.controllers;
using es.quatavan.welvinia.renvilor.gui;
using ikvm.@internal;
using java.lang;
using java.util;
using javax.swing;
using javax.swing.table;


namespace es.quatavan.welvinia.melbevan.islander.views
{
	public class AgentVariablesEditorPanelModel : PropertiedButtonedTablePanelModel
	{
		public const int NAME_COLUMN = 0;

		public const int ROLE_COLUMN = 1;

		protected internal List agentVariables;

		protected internal DialogicalFrameworkController dialogicalFrameworkController;

		protected internal DefaultCellEditor roleEditor;

		public AgentVariablesEditorPanelModel(List agentVariables, DialogicalFrameworkController dialogicalFrameworkController)
		{
			// Links the base model class's resource bundle into the properties as their
			// grandparent.
			properties.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ClassLiteral<PropertiedButtonedTablePanelModel>.Value));
			this.agentVariables = agentVariables;
			this.dialogicalFrameworkController = dialogicalFrameworkController;
			// Built after the controller is stored, because the combo box items come from it.
			roleEditor = buildRoleCellEditor();
		}

		protected internal virtual DefaultCellEditor buildRoleCellEditor()
		{
			JComboBox jComboBox = new JComboBox();
			jComboBox.setEditable(true);
			if (dialogicalFrameworkController != null)
			{
				DialogicalFrameworkGraph dialogicalFramework = dialogicalFrameworkController.getDialogicalFramework();
				if (dialogicalFramework != null)
				{
					List roles = dialogicalFramework.getRoles();
					if (roles != null)
					{
						// The TreeSet drops duplicate names and sorts them; for example, roles B,
						// A, B become the items A, B. Null roles and null names are skipped.
						java.util.TreeSet treeSet = new java.util.TreeSet();
						int size = roles.size();
						for (int i = 0; i < size; i++)
						{
							Role role = (Role)roles.get(i);
							if (role != null)
							{
								string name = role.getName();
								if (name != null)
								{
									treeSet.add(name);
								}
							}
						}
						java.util.Iterator iterator = ((java.util.Set)treeSet).iterator();
						while (iterator.hasNext())
						{
							string anItem = (string)iterator.next();
							jComboBox.addItem(anItem);
						}
					}
				}
			}
			return new DefaultCellEditor(jComboBox);
		}

		public override int getRowCount()
		{
			return agentVariables.size();
		}

		public override TableCellEditor getColumnEditor(int column)
		{
			if (column == ROLE_COLUMN)
			{
				return roleEditor;
			}
			return base.getColumnEditor(column);
		}

		public override bool isCellEditable(int row, int column)
		{
			// Every valid cell is editable; checkCell validates the position first.
			checkCell(row, column);
			return true;
		}

		public override object getCellValue(int row, int column)
		{
			checkCell(row, column);
			AgentVariable agentVariable = (AgentVariable)agentVariables.get(row);
			switch (column)
			{
			case NAME_COLUMN:
				return agentVariable.getName();
			case ROLE_COLUMN:
			{
				Role role = agentVariable.getRole();
				if (role == null)
				{
					// A missing role is shown as null rather than as an empty string.
					return null;
				}
				return role.getName();
			}
			default:
				return null;
			}
		}

		public override void setCellValue(object value, int row, int column)
		{
			checkCell(row, column);
			AgentVariable agentVariable = (AgentVariable)agentVariables.get(row);
			switch (column)
			{
			case NAME_COLUMN:
				// The name is stored as given, without the trimming applied to role text.
				agentVariable.setName((string)value);
				break;
			case ROLE_COLUMN:
			{
				string text = (string)value;
				if (text == null)
				{
					agentVariable.setRole(null);
				}
				else
				{
					text = text.Trim();
					if ("".Equals(text))
					{
						agentVariable.setRole(null);
					}
					else if (dialogicalFrameworkController == null)
					{
						// Without a controller, each typed name makes a new RoleImpl and is added
						// to the combo box again. Typing the same name twice therefore gives two
						// separate roles and two identical items.
						RoleImpl roleImpl = new RoleImpl(text);
						JComboBox jComboBox = (JComboBox)roleEditor.getComponent();
						jComboBox.addItem(text);
						agentVariable.setRole(roleImpl);
					}
					else
					{
						DialogicalFrameworkGraph dialogicalFramework = dialogicalFrameworkController.getDialogicalFramework();
						// A role with that name already in the framework is reused. Otherwise the
						// controller creates it and its name is added to the combo box, so other
						// rows can pick it.
						Role role = dialogicalFramework.getRole(text);
						if (role == null)
						{
							role = dialogicalFrameworkController.addNewRole(text);
							JComboBox jComboBox2 = (JComboBox)roleEditor.getComponent();
							jComboBox2.addItem(role.getName());
						}
						agentVariable.setRole(role);
					}
				}
				break;
			}
			}
		}

		public override string getCellText(int row, int column)
		{
			// Only the row is checked here; an unknown column falls through to the base class.
			checkRow(row);
			AgentVariable agentVariable = (AgentVariable)agentVariables.get(row);
			switch (column)
			{
			case NAME_COLUMN:
				return agentVariable.getName();
			case ROLE_COLUMN:
			{
				Role role = agentVariable.getRole();
				if (role == null)
				{
					return null;
				}
				return role.getName();
			}
			default:
				return base.getCellText(row, column);
			}
		}

		public override void addRow()
		{
			AgentVariableImpl @object = new AgentVariableImpl();
			agentVariables.add(@object);
		}

		public override void removeRow(int row)
		{
			checkRow(row);
			agentVariables.remove(row);
		}

		public override void moveRow(int sourceRow, int targetRow)
		{
			checkRow(sourceRow);
			checkRow(targetRow);
			// The row is removed first and reinserted at targetRow in the shortened list; for
			// example, moving row 0 to row 2 in [a, b, c] gives [b, c, a].
			AgentVariable @object = (AgentVariable)agentVariables.remove(sourceRow);
			agentVariables.add(targetRow, @object);
		}

		public override void sortRows()
		{
			// Order follows the elements' own compareTo, so every item in the list must be
			// comparable with the others.
			Collections.sort(agentVariables);
		}
	}
}
