/*
 * A table cell editor for a column whose values are lists of agent variables, shown as a button
 * labelled with the list in name:role form. Clicking the button opens an OK/Cancel dialog holding
 * a table panel backed by AgentVariablesEditorPanelModel. That dialog works on a fresh copy of the
 * list, so cancelled changes are dropped. On OK the copy replaces the edited list, which
 * getCellEditorValue then returns; after either answer, editing is ended through
 * fireEditingStopped. A single button is created lazily and reused for every cell.
 */
using System;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using es.quatavan.welvinia.melbevan.islander.controllers;
using ikvm.@internal;
using java.awt.@event;
using java.lang;
using java.util;
using javax.swing;
using javax.swing.table;


namespace es.quatavan.welvinia.melbevan.islander.views
{
	[Serializable]
	public class AgentVariablesCellEditor : AbstractCellEditor, TableCellEditor, CellEditor, ActionListener, EventListener
	{
		protected internal es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10nResources;

		/// <summary>
		/// List of the cell being edited, taken from the cell value and replaced by the edited copy
		/// only on OK.
		/// </summary>
		protected internal List editingAgentVariables;

		protected internal JButton button;

		protected internal DialogicalFrameworkController dialogicalFrameworkController;

		/// <summary>
		/// Joins the items with ", "; for example, x with role Buyer and y with no role give
		/// "x:Buyer, y". Null or empty lists give an empty string.
		/// </summary>
		public virtual string formatAgentVariables(List agentVariables)
		{
			if (agentVariables == null || agentVariables.isEmpty())
			{
				return "";
			}
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			AgentVariable agentVariable = (AgentVariable)agentVariables.get(0);
			stringBuffer.append(formatAgentVariable(agentVariable));
			int size = agentVariables.size();
			for (int i = 1; i < size; i++)
			{
				stringBuffer.append(", ");
				agentVariable = (AgentVariable)agentVariables.get(i);
				stringBuffer.append(formatAgentVariable(agentVariable));
			}
			return stringBuffer.toString();
		}

		/// <summary>
		/// Builds new AgentVariableImpl objects with the same name and role, so the dialog can
		/// change them without altering the variables in the original list. A null list yields an
		/// empty one.
		/// </summary>
		protected internal virtual List buildEditingAgentVariablesCopy()
		{
			if (editingAgentVariables == null)
			{
				return new ArrayList(0);
			}
			int size = editingAgentVariables.size();
			ArrayList copy = new ArrayList(size);
			for (int i = 0; i < size; i++)
			{
				AgentVariable agentVariable = (AgentVariable)editingAgentVariables.get(i);
				AgentVariableImpl @object = new AgentVariableImpl(agentVariable.getName(), agentVariable.getRole());
				((List)copy).add(@object);
			}
			return copy;
		}

		/// <summary>
		/// Writes the name, then ":" and the role name if a role exists. A variable with only a
		/// role gives ":Buyer", and one whose role has a null name gives "x:".
		/// </summary>
		public virtual string formatAgentVariable(AgentVariable agentVariable)
		{
			if (agentVariable == null)
			{
				return "";
			}
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			string name = agentVariable.getName();
			if (name != null)
			{
				stringBuffer.append(name);
			}
			Role role = agentVariable.getRole();
			if (role != null)
			{
				stringBuffer.append(":");
				name = role.getName();
				if (name != null)
				{
					stringBuffer.append(name);
				}
			}
			return stringBuffer.toString();
		}

		public AgentVariablesCellEditor(DialogicalFrameworkController dialogicalFrameworkController)
		{
			// Resources are loaded without a locale here; setLocale can change the locale later.
			l10nResources = new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ClassLiteral<AgentVariablesCellEditor>.Value);
			button = null;
			editingAgentVariables = null;
			this.dialogicalFrameworkController = dialogicalFrameworkController;
		}

		public virtual void setLocale(Locale locale)
		{
			if (l10nResources.getLocale() != locale && (l10nResources.getLocale() == null || !l10nResources.getLocale().equals(locale)))
			{
				l10nResources.setLocale(locale);
			}
		}

		public virtual Locale getLocale()
		{
			return l10nResources.getLocale();
		}

		public virtual java.awt.Component getTableCellEditorComponent(JTable table, object value, bool isSelected, int row, int column)
		{
			// Keeps the original list reference; it is replaced only when the dialog is confirmed.
			editingAgentVariables = (List)value;
			if (button == null)
			{
				button = new JButton();
				// Registered once, when the button is first created, so repeated edits do not
				// stack listeners.
				button.addActionListener(this);
			}
			button.setText(formatAgentVariables(editingAgentVariables));
			return button;
		}

		public override object getCellEditorValue()
		{
			return editingAgentVariables;
		}

		public virtual void actionPerformed(java.awt.@event.ActionEvent @event)
		{
			if (@event.getSource() == button)
			{
				List list = buildEditingAgentVariablesCopy();
				AgentVariablesEditorPanelModel agentVariablesEditorPanelModel = new AgentVariablesEditorPanelModel(list, dialogicalFrameworkController);
				es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel buttonedTablePanel = new es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel(agentVariablesEditorPanelModel);
				buttonedTablePanel.setToolTipText(l10nResources.getValue("AGENT_VARIABLES_TEXT_AREA_HELP"));
				es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel buttonedTablePanel2 = buttonedTablePanel;
				// The preferred width and height of the table panel are read as integers from the
				// resources.
				java.awt.Dimension dimension = new java.awt.Dimension(l10nResources.getIntValue("AGENT_VARIABLES_TEXT_AREA_WIDTH"), l10nResources.getIntValue("AGENT_VARIABLES_TEXT_AREA_HEIHT"));
				buttonedTablePanel2.setPreferredSize(dimension);
				int answer = JOptionPane.showConfirmDialog(button, buttonedTablePanel, l10nResources.getValue("AGENT_VARIABLES_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
				// Ends any cell edit still open in the dialog's table before the answer is acted
				// on.
				buttonedTablePanel.stopEditing();
				if (answer == JOptionPane.OK_OPTION)
				{
					editingAgentVariables = list;
				}
				// Runs after Cancel as well, so the table then reads the unchanged original list
				// from getCellEditorValue.
				fireEditingStopped();
			}
		}
	}
}
