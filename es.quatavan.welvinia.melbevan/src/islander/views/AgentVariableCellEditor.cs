/*
 * Edits a table cell that holds an AgentVariable, shown as a button labelled "name:role". Clicking
 * the button builds a new variable through the controller's scene type component factory and
 * copies the current name and role into it. It then shows that copy in an AgentVariableEditorPanel
 * inside an OK/Cancel dialog. On OK the panel's variable becomes the cell value, and editing stops
 * in either case so the table reads it back.
 */
using es.quatavan.welvinia.melbevan.common.model;
using java.util;
using javax.swing;
using javax.swing.table;
using java.awt;
using java.awt.@event;
using javax.swing.@event;
using es.quatavan.welvinia.melbevan.islander.controllers;
using es.quatavan.welvinia.renvilor.properties;
using System.Runtime.Serialization;

namespace es.quatavan.welvinia.melbevan.islander.views
{
	[System.Serializable()]
	public class AgentVariableCellEditor:AbstractCellEditor, TableCellEditor, ActionListener
	{
		protected internal DoubleResourceBundle l10nResources;
		
		/// <summary>
		/// Shared between the cell setup, the dialog and getCellEditorValue, and replaced only when
		/// the dialog is confirmed.
		/// </summary>
		protected internal AgentVariable editingAgentVariable;
		protected internal JButton button;
		
		protected internal SceneStateController controller;
		
		/// <summary>
		/// For example, name "x" with role "r" gives "x:r", a null name gives ":r", a null role or
		/// role name gives "x:", and a null variable gives "" with no colon.
		/// </summary>
		public virtual System.String formatAgentVariable(AgentVariable variable)
		{
			if (variable != null)
			{
				java.lang.StringBuffer buffer = new java.lang.StringBuffer();
				System.String name = variable.getName();
				if (name != null)
				{
					buffer.append(name);
				}
				buffer.append(":");
				Role role = variable.getRole();
				if (role != null)
				{
					name = role.getName();
					if (name != null)
					{
						buffer.append(name);
					}
				}
				return buffer.toString();
			}
			return "";
		}
		
		/// <summary>
		/// The controller is not used until a click, so a null controller fails only in
		/// actionPerformed.
		/// </summary>
		public AgentVariableCellEditor(SceneStateController controller)
		{
			l10nResources = new DoubleResourceBundle(typeof(AgentVariableCellEditor));
			
			button = null;
			
			editingAgentVariable = null;
			
			this.controller = controller;
		}
		
		/// <exception cref="java.util.MissingResourceException">java.util.MissingResourceException</exception>
		public virtual void  setLocale(Locale locale)
		{
			if (l10nResources.getLocale() != locale)
			{
				if (l10nResources.getLocale() == null || !l10nResources.getLocale().equals(locale))
				{
					l10nResources.setLocale(locale);
				}
			}
		}
		public virtual Locale getLocale()
		{
			return l10nResources.getLocale();
		}
		
		public virtual Component getTableCellEditorComponent(JTable table, object value, bool isSelected, int row, int column)
		{
			// The value must be an AgentVariable or null, otherwise the cast throws.
			editingAgentVariable = (AgentVariable) value;
			if (button == null)
			{
				button = new JButton();
				button.addActionListener(this);
			}
			button.setText(formatAgentVariable(editingAgentVariable));
			return button;
		}
		
		public override System.Object getCellEditorValue()
		{
			return editingAgentVariable;
		}
		
		public virtual void  actionPerformed(ActionEvent @event)
		{
			if (@event.getSource() == button)
			{
				
				// The dialog edits a new object, so cancelling leaves editingAgentVariable
				// untouched. Only the name and role references are copied into it.
				AgentVariable variable = controller.getSceneTypeComponentFactory().buildAgentVariable();
				if (editingAgentVariable != null)
				{
					variable.setName(editingAgentVariable.getName());
					variable.setRole(editingAgentVariable.getRole());
				}
				
				AgentVariableEditorPanel panel = new AgentVariableEditorPanel(variable, controller.getDialogicalFrameworkController());
				int result = JOptionPane.showConfirmDialog(button, panel, l10nResources.getValue("AGENT_VARIABLE_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
				if (result == JOptionPane.OK_OPTION)
				{
					// The result is whatever object the panel returns, not necessarily the one
					// built above.
					editingAgentVariable = panel.getAgentVariable();
				}
				// Called after both OK and cancel, so the table always stores getCellEditorValue.
				fireEditingStopped();
			}
		}

        /// <summary>
        /// The explicit CellEditor implementations forward to the public methods inherited from
        /// AbstractCellEditor.
        /// </summary>
        bool CellEditor.stopCellEditing()
		{
			bool ret_V;

			ret_V = this.stopCellEditing();
			return ret_V;

		}

		void CellEditor.removeCellEditorListener(CellEditorListener @listener)
		{
			this.removeCellEditorListener(@listener);
		}
		void CellEditor.addCellEditorListener(CellEditorListener @listener)
		{
            this.addCellEditorListener(@listener);
        }

		void CellEditor.cancelCellEditing()
		{
			this.cancelCellEditing();
		}

		bool CellEditor.isCellEditable(EventObject @event)
		{
			bool ret_V;

			ret_V = this.isCellEditable(@event);
			return ret_V;

		}

		bool CellEditor.shouldSelectCell(EventObject @event)
		{
			bool ret_V;

			ret_V = this.shouldSelectCell(@event);
			return ret_V;

		}

		/// <summary>
		/// Used for deserialization, since the class is marked Serializable.
		/// </summary>
		protected AgentVariableCellEditor(SerializationInfo p0, StreamingContext p1)
			:
			base(p0, p1)
		{
		}
    }
}
