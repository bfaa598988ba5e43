/*
 * Backs an editable table in which each row holds one reactive agent's launch settings, stored as
 * ReactiveEIAgentProperties in a synchronized list, with columns 0 to 3 for name, initial role,
 * monitoring flag and property list. The table reads and writes cells through getCellValue and
 * setCellValue, which map each column onto a field of the row's entry. Choosing a different role
 * replaces the row's properties with the launcher's list for that role. The nested
 * PropertiesCellEditor lets a user edit a copy of that list in a dialog. launch builds a new entry
 * from a row and hands it to the launcher, returning the launcher's result.
 */
using System;
using es.quatavan.welvinia.renvilor.gui;
using java.awt.@event;
using java.util;
using javax.swing;
using javax.swing.table;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive
{
	public class ReactiveAgentsEditorPanelModel : PropertiedButtonedTablePanelModel
	{
		public const int NAME_COLUMN = 0;

		public const int ROLE_COLUMN = 1;

		public const int MONITORING_COLUMN = 2;

		public const int PROPERTIES_COLUMN = 3;

		/// <summary>
		/// Shows a row's property list as a button. A click opens a dialog on a copy of the list,
		/// so Cancel leaves the stored list untouched and OK makes the edited copy the editor
		/// value.
		/// </summary>
		[System.Serializable]
		public class PropertiesCellEditor : AbstractCellEditor, TableCellEditor, ActionListener
		{
			protected internal ReactiveAgentsEditorPanelModel model;

			protected internal JButton button;

			protected internal List editingProperties;

			protected internal ButtonedTablePanel panel;

			internal ReactiveAgentsEditorPanelModel owner;

			/// <summary>
			/// Wraps each Property in a new PropertyImpl while holding the list's lock, so edits in
			/// the dialog are made on separate objects. A null or empty list gives a new empty
			/// list.
			/// </summary>
			public virtual List buildCopyOfEditingProperties()
			{
				if (editingProperties != null && !editingProperties.isEmpty())
				{
					lock (editingProperties)
					{
						int count = editingProperties.size();
						ArrayList arrayList = new ArrayList(count);
						for (int i = 0; i < count; i++)
						{
							es.quatavan.welvinia.melbevan.common.model.Property property = (es.quatavan.welvinia.melbevan.common.model.Property)editingProperties.get(i);
							arrayList.add(new es.quatavan.welvinia.melbevan.common.model.impl.PropertyImpl(property));
						}
						return arrayList;
					}
				}
				return new ArrayList(0);
			}

			/// <summary>
			/// getColumnEditor passes the same model as both raepm and model.
			/// </summary>
			public PropertiesCellEditor(ReactiveAgentsEditorPanelModel raepm, ReactiveAgentsEditorPanelModel model)
			{
				owner = raepm;
				this.model = model;
				button = null;
				editingProperties = null;
			}

			/// <summary>
			/// The button is created and given its listener only on the first call, then reused.
			/// Its caption is the list's ToString.
			/// </summary>
			public virtual java.awt.Component getTableCellEditorComponent(JTable table, object value, bool isSelected, int row, int column)
			{
				editingProperties = (List)value;
				if (button == null)
				{
					button = new JButton();
					button.addActionListener(this);
				}
				button.setText(editingProperties.ToString());
				return button;
			}

			public override object getCellEditorValue()
			{
				return editingProperties;
			}

			public virtual void actionPerformed(ActionEvent @event)
			{
				if (@event.getSource() == button)
				{
					List list = buildCopyOfEditingProperties();
					ReactiveAgentPropertiesEditorPanelModel reactiveAgentPropertiesEditorPanelModel = new ReactiveAgentPropertiesEditorPanelModel(list);
					if (panel == null)
					{
						// The dialog panel is created once and later reused by swapping in a fresh
						// model for each click.
						panel = new ButtonedTablePanel(reactiveAgentPropertiesEditorPanelModel);
					}
					else
					{
						panel.setModel(reactiveAgentPropertiesEditorPanelModel);
					}
					panel.setLocale(model.getLocale());
					int answer = JOptionPane.showConfirmDialog(button, panel, model.properties.getValue("VALUE_EDITOR_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE);
					if (answer == JOptionPane.OK_OPTION)
					{
						editingProperties = list;
					}
					// Editing stops after both OK and Cancel. After Cancel the value is the
					// original list, which setCellValue recognises by reference at column 3.
					fireEditingStopped();
				}
			}
		}

		protected internal DefaultReactiveEIAgentLauncher launcher;

		protected internal List agents;

		public ReactiveAgentsEditorPanelModel()
			: this(null)
		{
		}

		public ReactiveAgentsEditorPanelModel(DefaultReactiveEIAgentLauncher launcher)
		{
			properties.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ikvm.runtime.Util.getClassFromTypeHandle(typeof(PropertiedButtonedTablePanelModel).TypeHandle)));
			this.launcher = launcher;
			agents = Collections.synchronizedList(new ArrayList(0));
		}

		public virtual void addReactiveRoleRows()
		{
			TreeSet reactiveRoles = launcher.getReactiveRoles();
			if (reactiveRoles != null && !reactiveRoles.isEmpty())
			{
				int count = reactiveRoles.size();
				Iterator iterator = reactiveRoles.iterator();
				for (int i = 0; i < count; i++)
				{
					// Each role is appended as a new row and filled at the last index, so any
					// existing rows are kept as they are.
					addRow();
					int row = getRowCount() - 1;
					string value = (string)iterator.next();
					// The role name fills both the name and the role. Writing column 1 also loads
					// that role's properties from the launcher.
					setCellValue(value, row, 0);
					setCellValue(value, row, 1);
				}
			}
		}

		/// <summary>
		/// Errors are returned, not thrown. With no launcher the result is a Throwable carrying the
		/// NULL_LAUNCHER text. Otherwise it is whatever enterAgent returns for a new entry built
		/// from the row.
		/// </summary>
		public virtual Exception launch(int row)
		{
			checkRow(row);
			if (launcher == null)
			{
				return new java.lang.Throwable(properties.getValue("NULL_LAUNCHER"));
			}
			ReactiveEIAgentProperties rep = (ReactiveEIAgentProperties)agents.get(row);
			return launcher.enterAgent(new ReactiveEIAgentProperties(rep));
		}

		public virtual List getAgents()
		{
			return agents;
		}

		public override void addRow()
		{
			// getRowCount reads the list size, so the appended entry becomes the last row.
			agents.add(new ReactiveEIAgentProperties());
		}

		public override void setCellValue(object value, int row, int column)
		{
			checkCell(row, column);
			ReactiveEIAgentProperties reactiveEIAgentProperties = (ReactiveEIAgentProperties)agents.get(row);
			switch (column)
			{
			case 0:
				reactiveEIAgentProperties.setName((string)value);
				break;
			case 1:
			{
				string roleName = (string)value;
				string initialRoleName = reactiveEIAgentProperties.getInitialRoleName();
				// Properties are reset only when the role changes. Setting "A" on a row already at
				// "A" keeps any edits. Switching to "B" clears the list and copies in the
				// launcher's list for "B", if the launcher exists and returns one.
				if (initialRoleName == null || !string.Equals(initialRoleName, roleName))
				{
					reactiveEIAgentProperties.getProperties().clear();
					if (launcher != null)
					{
						List agentProperties = launcher.getAgentProperties(roleName);
						if (agentProperties != null)
						{
							reactiveEIAgentProperties.getProperties().addAll(agentProperties);
						}
					}
				}
				reactiveEIAgentProperties.setInitialRoleName(roleName);
				break;
			}
			case 2:
				reactiveEIAgentProperties.setMonitoring(((java.lang.Boolean)value).booleanValue());
				break;
			case 3:
				// When the editor hands back the very list stored in the row, clearing it first
				// would empty it before addAll reads it, so that case is skipped.
				if (reactiveEIAgentProperties.getProperties() != value)
				{
					reactiveEIAgentProperties.getProperties().clear();
					reactiveEIAgentProperties.getProperties().addAll((List)value);
				}
				break;
			default:
				checkCell(-1, -1);
				break;
			}
		}

		public override void setLocale(Locale locale)
		{
			// base.setLocale runs only when the locale really differs, tested first by reference
			// and then by equals.
			if (properties.getLocale() != locale && (properties.getLocale() == null || !properties.getLocale().equals(locale)))
			{
				base.setLocale(locale);
			}
		}

		public override int getRowCount()
		{
			return agents.size();
		}

		public override TableCellEditor getColumnEditor(int column)
		{
			switch (column)
			{
			case 1:
				if (launcher != null)
				{
					TreeSet reactiveRoles = launcher.getReactiveRoles();
					// The combo lists the launcher's roles in TreeSet order. Without a launcher
					// the combo is empty.
					return new DefaultCellEditor(new JComboBox(reactiveRoles.toArray()));
				}
				return new DefaultCellEditor(new JComboBox());
			case 3:
				return new PropertiesCellEditor(this, this);
			default:
				return base.getColumnEditor(column);
			}
		}

		public override bool isCellEditable(int row, int column)
		{
			checkCell(row, column);
			if (column == 3)
			{
				ReactiveEIAgentProperties reactiveEIAgentProperties = (ReactiveEIAgentProperties)agents.get(row);
				// The properties cell is editable only after a role is set and that role has
				// supplied at least one property.
				return reactiveEIAgentProperties.getInitialRoleName() != null && !reactiveEIAgentProperties.getProperties().isEmpty();
			}
			return true;
		}

		public override object getCellValue(int row, int column)
		{
			checkCell(row, column);
			ReactiveEIAgentProperties reactiveEIAgentProperties = (ReactiveEIAgentProperties)agents.get(row);
			switch (column)
			{
			case 0:
				return reactiveEIAgentProperties.getName();
			case 1:
				return reactiveEIAgentProperties.getInitialRoleName();
			case 2:
				// The flag is boxed as java.lang.Boolean, which is the type setCellValue casts
				// column 2 to.
				return new java.lang.Boolean(reactiveEIAgentProperties.isMonitoring());
			case 3:
				return reactiveEIAgentProperties.getProperties();
			default:
				return null;
			}
		}

		public override void removeRow(int row)
		{
			checkRow(row);
			agents.remove(row);
		}

		public override void moveRow(int sourceRow, int targetRow)
		{
			checkRow(sourceRow);
			checkRow(targetRow);
			// Inserts into the already shortened list. Moving row 0 to row 2 in [a,b,c] gives
			// [b,c] and then [b,c,a].
			object agent = agents.remove(sourceRow);
			agents.add(targetRow, agent);
		}

		public override void sortRows()
		{
			// Uses the entries' natural ordering, so they must be mutually comparable.
			Collections.sort(agents);
		}
	}
}
