/*
 * A table cell editor shows an Operation as a button whose text comes from a TextTypeFormatter.
 * Clicking the button opens the factory's editor dialog for that operation and the editor's
 * Ontology. The dialog's result becomes the editor value, and editing stops at once. The
 * formatter's locale serves as the editor's locale.
 */
namespace es.quatavan.welvinia.melbevan.islander.views
{

	using ResourceBundle = java.util.ResourceBundle;
	using AbstractButton = javax.swing.AbstractButton;
	using AbstractCellEditor = javax.swing.AbstractCellEditor;
	using TableCellEditor = javax.swing.table.TableCellEditor;
	using CellEditor = javax.swing.CellEditor;
	using ActionEvent = java.awt.@event.ActionEvent;
	using ActionListener = java.awt.@event.ActionListener;
	using Exception = java.lang.Exception;
	using LinkageError = java.lang.LinkageError;
	using Throwable = java.lang.Throwable;
	using String = java.lang.String;
	using Component = java.awt.Component;
	using EventListener = java.util.EventListener;
	using EventObject = java.util.EventObject;
	using Locale = java.util.Locale;
	using JButton = javax.swing.JButton;
	using JTable = javax.swing.JTable;
	using Operation = es.quatavan.welvinia.melbevan.common.model.Operation;
	using Ontology = es.quatavan.welvinia.melbevan.common.model.Ontology;
	using TextTypeFormatter = es.quatavan.welvinia.melbevan.common.formatters.TextTypeFormatter;
	using Localable = es.quatavan.welvinia.renvilor.i18n.Localable;
	using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;

	[System.Serializable]
	public class OperationCellEditor : AbstractCellEditor, TableCellEditor, CellEditor, ActionListener, EventListener, Localable
	{
		/// <summary>
		/// The operation of the cell being edited; the dialog's result replaces it, and
		/// getCellEditorValue returns it.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.common.model.Operation editingOperation;

		protected internal JButton button;

		protected internal EditorsFactory factory;

		protected internal es.quatavan.welvinia.melbevan.common.model.Ontology ontology;

		protected internal es.quatavan.welvinia.melbevan.common.formatters.TextTypeFormatter typeFormatter;

		public OperationCellEditor(EditorsFactory factory, es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			this.factory = factory;
			this.ontology = ontology;
			button = null;
			editingOperation = null;
			typeFormatter = new es.quatavan.welvinia.melbevan.common.formatters.TextTypeFormatter();
		}

		public virtual void setLocale(Locale locale)
		{
			if (typeFormatter.getLocale() != locale)
			{
				// Updates run only when the locale differs both by reference and by equals; a null
				// current locale always counts as different.
				if (typeFormatter.getLocale() == null || !((typeFormatter.getLocale().equals(locale)) ? true : false))
				{
					typeFormatter.setLocale(locale);
					factory.setLocale(locale);
					// Only the operation under edit at that moment gets the new locale.
					Localable localable = editingOperation as Localable;
					if (localable != null)
					{
						localable.setLocale(locale);
					}
				}
			}
		}

		public virtual Locale getLocale()
		{
			return typeFormatter.getLocale();
		}

		public virtual Component getTableCellEditorComponent(JTable table, object value, bool isSelected, int row, int column)
		{
			editingOperation = (es.quatavan.welvinia.melbevan.common.model.Operation)value;
			// One button is built on first use and reused for every cell, so the listener is
			// registered just once.
			if (button == null)
			{
				button = new JButton();
				button.addActionListener(this);
			}
			button.setText(typeFormatter.toText(editingOperation));
			return button;
		}

		public override object getCellEditorValue()
		{
			return editingOperation;
		}

		public virtual void actionPerformed(ActionEvent @event)
		{
			if (@event.getSource() == button)
			{
				// Whatever the dialog returns, null included, is stored as the new value.
				editingOperation = factory.showEditorDialog(editingOperation, ontology);
				// Stopping editing right after the dialog makes the table read the new operation
				// through getCellEditorValue.
				fireEditingStopped();
			}
		}
	}
}
