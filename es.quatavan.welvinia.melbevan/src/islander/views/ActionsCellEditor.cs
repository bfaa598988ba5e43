/*
 * Edits a table cell that holds a list of action strings. The cell shows a button labelled with
 * the actions as HTML lines, and clicking it opens an OK/Cancel dialog with a text area holding
 * one action per line. On OK the text is split back into a fresh list, which getCellEditorValue
 * then returns. editingActions is the state shared by the cell setup, the dialog and the returned
 * value, and the button is built once and reused for every cell.
 */
using java.util;
using javax.swing;
using javax.swing.table;
using java.awt;
using java.awt.@event;
using javax.swing.@event;
using es.quatavan.welvinia.renvilor.properties;
using System.Runtime.Serialization;
using List = java.util.List;

namespace es.quatavan.welvinia.melbevan.islander.views
{
	/// <summary>
	/// The protected constructor taking SerializationInfo and StreamingContext exists for
	/// deserialization.
	/// </summary>
	[System.Serializable()]
	public class ActionsCellEditor:AbstractCellEditor, TableCellEditor, ActionListener
	{
		protected internal DoubleResourceBundle l10nResources;
		
		/// <summary>
		/// Starts as the list the table passed in, and is replaced by a new ArrayList only when the
		/// dialog is confirmed, so the table's original list object is never modified here.
		/// </summary>
		protected internal List editingActions;
		protected internal JButton button;
		
		/// <summary>
		/// Trims each entry, skips blank ones, escapes the markup characters and ends each
		/// remaining entry with &lt;BR&gt;. For example, ["a&lt;b", " ", "c"] gives
		/// "&lt;HTML&gt;&lt;BODY&gt;a&amp;lt;b&lt;BR&gt;c&lt;BR&gt;&lt;/BODY&gt;&lt;/HTML&gt;".
		/// Every element must be a String or the cast fails, and a null or empty list gives "".
		/// </summary>
		public virtual System.String formatActionsInHTML(List actions)
		{
			if (actions == null || actions.isEmpty())
				return "";
			
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			buffer.append("<HTML><BODY>");
			for (int i = 0, n = actions.size(); i < n; i++)
			{
				System.String line = java.lang.String.instancehelper_trim((System.String) actions.get(i));
				if (!java.lang.String.instancehelper_equals("", line))
				{
					// The ampersand must be escaped first; doing it later would turn "&lt;" into
					// "&amp;lt;".
					line = java.lang.String.instancehelper_replaceAll(line, "&", "&amp;");
					line = java.lang.String.instancehelper_replaceAll(line, "<", "&lt;");
					line = java.lang.String.instancehelper_replaceAll(line, ">", "&gt;");
					buffer.append(line);
					buffer.append("<BR>");
				}
			}
			buffer.append("</BODY></HTML>");
			return buffer.toString();
		}
		
		/// <summary>
		/// Produces the plain-text form for the dialog: trimmed, non-blank entries, each followed
		/// by "\n", so the result ends with a newline. unformatActions reverses this.
		/// </summary>
		public virtual System.String formatActions(List actions)
		{
			if (actions == null || actions.isEmpty())
				return "";
			
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			for (int i = 0, n = actions.size(); i < n; i++)
			{
				System.String line = java.lang.String.instancehelper_trim((System.String) actions.get(i));
				if (!java.lang.String.instancehelper_equals("", line))
				{
					buffer.append(line);
					buffer.append("\n");
				}
			}
			return buffer.toString();
		}
		
		/// <summary>
		/// Splits the text on newlines, trims each piece and drops blank ones. For example, "a\n\n
		/// b \nc" becomes ["a","b","c"].
		/// </summary>
		protected internal virtual void unformatActions(System.String value)
		{
			// A new list is always created, so text that is empty or only whitespace yields an
			// empty list rather than null.
			editingActions = new java.util.ArrayList();
			value = java.lang.String.instancehelper_trim(value);
			if (!java.lang.String.instancehelper_equals("", value))
			{
				int index = java.lang.String.instancehelper_indexOf(value, '\n');
				while (index != - 1)
				{
					System.String subvalue = java.lang.String.instancehelper_trim(java.lang.String.instancehelper_substring(value, 0, index));
					// Moves past the newline just consumed, so the next search starts on the
					// following line.
					value = java.lang.String.instancehelper_substring(value, index + 1);
					if (!java.lang.String.instancehelper_equals("", subvalue))
					{
						editingActions.add(subvalue);
					}
					index = java.lang.String.instancehelper_indexOf(value, "\n");
				}
				// After the loop, value holds the text after the last newline, or the whole text
				// if there was no newline.
				System.String lastvalue = java.lang.String.instancehelper_trim(value);
				if (!java.lang.String.instancehelper_equals("", lastvalue))
				{
					editingActions.add(lastvalue);
				}
			}
		}
		
		public ActionsCellEditor()
		{
			l10nResources = new DoubleResourceBundle(typeof(ActionsCellEditor));
			
			button = null;
			
			editingActions = null;
		}
		
		/// <exception cref="java.util.MissingResourceException">java.util.MissingResourceException</exception>
		public virtual void  setLocale(Locale locale)
		{
			// The reference check is a quick path, and the equals check avoids reloading the
			// bundle when an equal but distinct Locale is passed.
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
		
		/// <summary>
		/// The value must be a java.util.List or null. The listener is attached only when the
		/// button is first created, so one click is never delivered twice.
		/// </summary>
		public virtual Component getTableCellEditorComponent(JTable table, object value, bool isSelected, int row, int column)
		{
			editingActions = (List) value;
			if (button == null)
			{
				button = new JButton();
				button.addActionListener(this);
			}
			button.setText(formatActionsInHTML(editingActions));
			return button;
		}
		
		public override System.Object getCellEditorValue()
		{
			return editingActions;
		}
		
		/// <summary>
		/// Reacts only to clicks on this editor's own button. The text area's size and the dialog's
		/// texts come from the resource bundle.
		/// </summary>
		public virtual void  actionPerformed(ActionEvent @event)
		{
			if (@event.getSource() == button)
			{
				JTextArea textArea = new JTextArea();
				textArea.setText(formatActions(editingActions));
				textArea.setToolTipText(l10nResources.getValue("ACTIONS_TEXT_AREA_HELP"));
				
				JScrollPane scrollPane = new JScrollPane(textArea);
				scrollPane.setPreferredSize(new Dimension(l10nResources.getIntValue("ACTIONS_TEXT_AREA_WIDTH"), l10nResources.getIntValue("ACTIONS_TEXT_AREA_HEIHT")));
				
				int result = JOptionPane.showConfirmDialog(button, scrollPane, l10nResources.getValue("ACTIONS_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
				// Cancel or closing the dialog leaves editingActions as the table supplied it.
				if (result == JOptionPane.OK_OPTION)
				{
					unformatActions(textArea.getText());
				}
				// Editing is stopped in both cases, so the table reads getCellEditorValue, which
				// is the new list after OK or the unchanged one otherwise.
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

		protected ActionsCellEditor(SerializationInfo p0, StreamingContext p1)
			:
			base(p0, p1)
		{
		}
    }
}
