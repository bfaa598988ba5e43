using System;
using org.apache.log4j;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.i18n;
using java.beans;
using java.util;
using javax.swing;
using javax.swing.@event;
using javax.swing.table;

namespace es.quatavan.welvinia.renvilor.generator
{
	/// <summary>
	/// An editor for the project libraries.
	/// <p>
	/// The editor model is the project information.
	/// </summary>
	public class ProjectLibrariesEditor : LocalizedJScrollPane, ModelEditor, PropertyChangeListener, TableModelListener
	{

		/// <summary>
		/// Class version for serialization.
		/// </summary>
		private const long serialVersionUID = 1L;

		/// <summary>
		/// Suffix of library identifiers.
		/// </summary>
		public const string LIBRARY_SUFFIX = "_LIBRARY";

		/// <summary>
		/// Suffix of library descriptions.
		/// </summary>
		public const string DESCRIPTION_SUFFIX = "_DESCRIPTION";

		/// <summary>
		/// The project information.
		/// </summary>
		protected internal ProjectInformation model;

		/// <summary>
		/// Creates a project libraries editor.
		/// </summary>
		///
		/// <param name="model">
		///            the project information </param>
		public ProjectLibrariesEditor(ProjectInformation model) : base()
		{
			// The table must exist before localization or setModel, since both fetch it from the
			// viewport and cast it to ProjectLibrariesTableModel.
			buildComponents();

			Locale locale = Locale.getDefault();
			if (DEFAULT_LANGUAGE.Equals(locale.getLanguage()))
			{
				// Localization rebuilds the library rows, so it runs before setModel ticks the
				// stored selection.
				localize(getLocalization());
			}
			else
			{
				this.setLocale(locale);
			}
			setModel(model);
		}

		/// <summary>
		/// Builds the editor components and sets the layout.
		/// </summary>
		protected internal virtual void buildComponents()
		{
			ProjectLibrariesTableModel model = new ProjectLibrariesTableModel();
			JTable optionsTable = new JTable(model);
			optionsTable.setAutoCreateRowSorter(true);
			this.setViewportView(optionsTable);
		}

		/// <summary>
		/// Local level localization.
		/// 
		/// This will replace the current localization defined by parent
		/// containers.
		/// </summary>
		protected internal override void localize(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n)
		{
			JTable table = (JTable) this.getViewport().getView();
			ProjectLibrariesTableModel model = (ProjectLibrariesTableModel) table.getModel();
			model.setColumnIdentifiers(new object[]{l10n.getValue("SELECT_COLUMN_TITLE"), l10n.getValue("NAME_COLUMN_TITLE"), l10n.getValue("DESCRIPTION_COLUMN_TITLE")});
			// Rows are rebuilt from the localization keys, so the ticked names are saved first and
			// ticked again afterwards; names no key yields come back as rows with an empty
			// description.
			java.util.List selectedLibraries = model.getSelectedLibraries();
			model.clear();
			Enumeration keys = l10n.getKeys();
			while (keys.hasMoreElements())
			{
				string key = (string) keys.nextElement();
				// Only keys ending in LIBRARY_SUFFIX become rows; the description is read from the
				// same key plus DESCRIPTION_SUFFIX, e.g. "X_LIBRARY" and "X_LIBRARY_DESCRIPTION".
				if (key.EndsWith(LIBRARY_SUFFIX, StringComparison.Ordinal))
				{
					model.addLibrary(l10n.getValue(key), l10n.getValue(key + DESCRIPTION_SUFFIX));
				}
			}
			model.setSelectedLibraries(selectedLibraries);
			// Column indexes 0 and 1 follow SELECT_COLUMN and NAME_COLUMN of the table model, not
			// the sorted view.
			TableColumnModel c = table.getColumnModel();
			TableColumn selectColumn = c.getColumn(0);
			selectColumn.setPreferredWidth(l10n.getIntValue("SELECT_COLUMN_WITH"));
			selectColumn.setMaxWidth(l10n.getIntValue("SELECT_COLUMN_MAX_WITH"));
			TableColumn nameColumn = c.getColumn(1);
			nameColumn.setPreferredWidth(l10n.getIntValue("NAME_COLUMN_WITH"));
			nameColumn.setMaxWidth(l10n.getIntValue("NAME_COLUMN_MAX_WITH"));
		}

		public virtual void setModel(ProjectInformation model)
		{
			lock (this)
			{
				if (this.model != model)
				{
					if (this.model != null)
					{
						this.model.removePropertyChangeListener("libraries", this);
					}
					this.model = model;
					JTable table = (JTable) this.getViewport().getView();
					ProjectLibrariesTableModel optionsTableModel = (ProjectLibrariesTableModel) table.getModel();
            
					// The table listener is removed while the ticks are reset and reloaded,
					// otherwise each setValueAt would fire an update and write a partial selection
					// back to the new model.
					optionsTableModel.removeTableModelListener(this);
					optionsTableModel.unselectLibraries();
					if (this.model != null)
					{
            
						optionsTableModel.setSelectedLibraries(this.model.getList("libraries"));
						this.model.addPropertyChangeListener("libraries", this);
            
						// The table listener is added only when there is a model, so edits with no
						// model never try to commit.
						optionsTableModel.addTableModelListener(this);
					}
					}
			}
		}

		/// <summary>
		/// Called when the editor should stop editing and commit the changes to
		/// the model.
		/// </summary>
		///
		/// <returns> <code>true</code> if the model was updated;
		/// <code>false</code> otherwise </returns>
		public virtual bool stopEditing()
		{
			lock (this)
			{
				if (model != null)
				{
					// The property listener is detached while writing, so the put does not come
					// straight back through propertyChange and reset the ticks being saved.
					model.removePropertyChangeListener("libraries", this);
					JTable table = (JTable) this.getViewport().getView();
					ProjectLibrariesTableModel optionsTableModel = (ProjectLibrariesTableModel) table.getModel();
					java.util.List selectedLibraries = optionsTableModel.getSelectedLibraries();
					this.model.put("libraries", selectedLibraries);
					model.addPropertyChangeListener("libraries", this);
					return true;
				}
					return false;
			}
		}

		/// <summary>
		/// Returns the project information being edited.
		/// </summary>
		///
		/// <returns> the project information </returns>
		public virtual void setModel(object model)
		{
			setModel((es.quatavan.welvinia.renvilor.generator.ProjectInformation) model);
		}

		object es.quatavan.welvinia.renvilor.app.ModelEditor.getModel()
		{
			return getModel();
		}

		public virtual ProjectInformation getModel()
		{
			return model;
		}

		/// <summary>
		/// Listens for library changes
		/// </summary>
		public virtual void propertyChange(java.beans.PropertyChangeEvent @event)
		{
			string changedProperty = @event.getPropertyName();
			if ("libraries".Equals(changedProperty))
			{
				JTable table = (JTable) this.getViewport().getView();
				ProjectLibrariesTableModel optionsTableModel = (ProjectLibrariesTableModel) table.getModel();
				// Clearing first makes the ticks match the stored list exactly instead of adding
				// to the earlier selection.
				optionsTableModel.removeTableModelListener(this);
				optionsTableModel.unselectLibraries();
				if (model != null)
				{
					optionsTableModel.setSelectedLibraries(model.getList("libraries"));
					optionsTableModel.addTableModelListener(this);
				}
			}
			else
			{
				Logger logger = Logger.getLogger(this.getClass());
				if (logger.isEnabledFor(Level.WARN))
				{
					logger.warn("Unexpected event :" + @event);
				}
			}
		}

		/// <summary>
		/// This fine grain notification tells listeners the exact range of
		/// cells, rows, or columns that changed.
		/// </summary>
		///
		/// @param event
		///            the table change event
		public virtual void tableChanged(TableModelEvent @event)
		{
			// Only cell updates commit; row inserts and deletes from localize or
			// setSelectedLibraries do not.
			if (@event.getType() == TableModelEvent.UPDATE)
			{
				stopEditing();
			}
		}
	}
}
