/*
 * Shows a Swing table backed by a ButtonedTablePanelModel, with an optional editable name field
 * above it and a column of buttons beside it to add, remove, move and sort rows. setModel drives
 * the build: buildPanel clears the layout, then the name, table and button builders add
 * components, and upDateProperties fills in localized texts from a DoubleResourceBundle. The
 * nested table model, header and renderer read the panel's current model on every call, so the
 * JTable follows whatever model is set. Button presses and focus changes come back through
 * actionPerformed and focusLost, which commit open editors, change the model, fire JTable events
 * and then notify registered change listeners.
 */
using System.Runtime.CompilerServices;
using ikvm.@internal;
using es.quatavan.welvinia.renvilor.i18n;
using es.quatavan.welvinia.renvilor.properties;
using java.awt;
using java.awt.@event;
using java.lang;
using java.util;
using javax.swing;
using javax.swing.table;
using javax.swing.text;

namespace es.quatavan.welvinia.renvilor.gui
{
	[System.Serializable]
	public class ButtonedTablePanel : JPanel, Localable, ActionListener, EventListener, FocusListener
	{
		private const long serialVersionUID = 1L;

		/// <summary>
		/// Label for the name row; its labelFor holds the name JTextField, which other methods
		/// reach through getLabelFor() since no separate field stores it.
		/// </summary>
		protected internal JLabel name;

		/// <summary>
		/// Created once by buildTableComponents and kept across rebuilds, because buildPanel only
		/// removes components and does not clear this field.
		/// </summary>
		protected internal JTable table;

		/// <summary>
		/// Each row button is null when the model does not enable its feature, so actionPerformed
		/// never matches a null button against a real event source.
		/// </summary>
		protected internal JButton addRowButton;

		protected internal JButton removeRowButton;

		protected internal JButton upRowButton;

		protected internal JButton downRowButton;

		protected internal JButton sortRowsButton;

		/// <summary>
		/// One-column grid holding whichever row buttons the model enables; it is replaced on each
		/// buildPanel.
		/// </summary>
		protected internal JPanel buttonsPanel;

		/// <summary>
		/// One renderer instance shared by every column, installed again each time
		/// upDateTableProperties runs.
		/// </summary>
		protected internal ButtonedTablePanel.ButtonedTableCellRenderer cellRenderer;

		protected internal ButtonedTablePanelModel model;

		/// <summary>
		/// Null whenever there are no change listeners; fireModelChange treats null as an empty
		/// list.
		/// </summary>
		protected internal java.util.List listeners;

		protected ButtonedTablePanel(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Runs the protected constructor first, so a locale is set before setModel localizes the
		/// model and builds the components.
		/// </summary>
		public ButtonedTablePanel(ButtonedTablePanelModel model) : this()
		{
			this.setModel(model);
		}

		public override void setLocale(Locale locale)
		{
			// Checks reference identity first, then equals; a null current locale always leads to
			// the update.
			if (this.getLocale() != locale)
			{
				Locale locale2 = this.getLocale();
				if (locale2 == null || !this.getLocale().equals(locale))
				{
					// upDateProperties reads the model, table and buttons, so this path expects a
					// model to have been set and built.
					base.setLocale(locale);
					if (this.getModel() is Localable)
					{
						((Localable)this.getModel()).setLocale(locale);
					}
					this.upDateProperties();
				}
			}
		}

		public virtual void setModel(ButtonedTablePanelModel model)
		{
			if (this.model != model)
			{
				// A null model leaves only the empty layout from buildPanel, with no table or
				// buttons.
				this.model = model;
				if (model == null)
				{
					this.buildPanel();
					return;
				}
				if (this.getModel() is Localable)
				{
					((Localable)this.getModel()).setLocale(this.getLocale());
				}
				this.buildComponents();
			}
		}

		public virtual void stopEditing()
		{
			// Table editors are stopped before the name editor, so any pending cell value reaches
			// the model first.
			this.stopTableEditors();
			this.stopNameEditor();
		}

		protected internal ButtonedTablePanel()
		{
			try
			{
				// Creating a bundle only tests whether resources exist for the default locale; if
				// none do, an empty-language locale is used instead.
				Locale locale = Locale.getDefault();
				new DoubleResourceBundle(Object.instancehelper_getClass(this), locale);
				// base.setLocale is used rather than this.setLocale, so upDateProperties does not
				// run before a model and table exist.
				base.setLocale(locale);
			}
			catch (MissingResourceException)
			{
				base.setLocale(new Locale(""));
			}
			this.table = null;
			this.cellRenderer = new ButtonedTablePanel.ButtonedTableCellRenderer(this);
			this.listeners = null;
		}

		/// <summary>
		/// Returns constraints with fill BOTH, 5-pixel insets and gridy RELATIVE (-1). Callers
		/// increment gridy, so the first row they place lands at 0.
		/// </summary>
		protected internal GridBagConstraints buildPanel()
		{
			this.removeAll();
			GridBagLayout gridBagLayout = new GridBagLayout();
			this.setLayout(gridBagLayout);
			this.setMinimumSize(new Dimension(100, 100));
			this.setMaximumSize(new Dimension(2147483647, 2147483647));
			this.buttonsPanel = new JPanel();
			// Zero rows with one column lets the grid grow to any number of stacked buttons.
			this.buttonsPanel.setLayout(new GridLayout(0, 1));
			return new GridBagConstraints
			{
				fill = 1,
				insets = new Insets(5, 5, 5, 5),
				gridx = 0,
				gridy = -1
			};
		}

		public virtual ButtonedTablePanelModel getModel()
		{
			return this.model;
		}

		/// <summary>
		/// Builders share one constraints object, and each advances gridy. Button builders run
		/// after the table so they can add to the buttonsPanel already placed beside it.
		/// upDateProperties runs last because it sets texts on the components created here.
		/// </summary>
		protected internal virtual void buildComponents()
		{
			GridBagConstraints gridBagConstraints = this.buildPanel();
			this.buildNameComponents(gridBagConstraints);
			gridBagConstraints.gridx = 0;
			this.buildTableComponents(gridBagConstraints);
			if (this.name != null)
			{
				// The button builders advance gridy, but their buttons go into buttonsPanel, whose
				// GridLayout does not use these constraints.
				gridBagConstraints.gridy = 0;
			}
			else
			{
				gridBagConstraints.gridy = -1;
			}
			this.buildEditableComponents(gridBagConstraints);
			this.buildMovibleComponents(gridBagConstraints);
			this.buildSortableComponents(gridBagConstraints);
			this.upDateProperties();
		}

		/// <summary>
		/// When the model is named, row 0 holds the label, anchored WEST in column 0, and the text
		/// field in column 1 spanning five cells. The panel listens to the field, so pressing Enter
		/// or moving focus away commits the name through stopNameEditor.
		/// </summary>
		protected internal virtual void buildNameComponents(GridBagConstraints constraints)
		{
			if (this.model.isNamed())
			{
				this.name = new JLabel();
				constraints.gridy++;
				GridBagConstraints constraints2 = new GridBagConstraints
				{
					gridx = 0,
					gridy = constraints.gridy,
					anchor = 17,
					gridwidth = 1,
					insets = new Insets(5, 5, 5, 5)
				};
				this.add(this.name, constraints2);
				JTextField jtextField = new JTextField();
				jtextField.addActionListener(this);
				jtextField.addFocusListener(this);
				this.name.setLabelFor(jtextField);
				// The field stays visible even when the name is not editable; it then only
				// displays the model's name.
				jtextField.setEditable(this.model.isNamedEditable());
				constraints.gridx++;
				if (this.model.areRowsEditable())
				{
					constraints.gridwidth = 1;
					constraints.gridwidth = 3;
					constraints.weightx = 1f;
				}
				else
				{
					constraints.gridwidth = 20;
				}
				GridBagConstraints constraints3 = new GridBagConstraints
				{
					gridx = 1,
					gridy = constraints.gridy,
					gridwidth = 5,
					fill = 1,
					insets = new Insets(5, 5, 5, 5)
				};
				this.add(jtextField, constraints3);
				constraints.gridwidth = 1;
				return;
			}
			this.name = null;
		}

		/// <summary>
		/// The preferred viewport width is the sum of the model's column sizes. The height is 160,
		/// but when rows are not editable it shrinks to 10 + 30 per row. For example, 3 rows give
		/// 100 and 6 rows give 160. The scroll pane spans grid columns 0 to 5 with full weight, and
		/// the buttons panel sits in column 6 on the same row.
		/// </summary>
		protected internal virtual void buildTableComponents(GridBagConstraints constraints)
		{
			if (this.table == null)
			{
				// The JTable gets an adapter over this panel, not the model itself, so a later
				// setModel needs no new table model.
				JTable jtable = new JTable(new ButtonedTablePanel.ButtonedTableModel(this));
				this.table = jtable;
				this.table.addFocusListener(this);
				ButtonedTablePanel.ButtonedTableHeader buttonedTableHeader = new ButtonedTablePanel.ButtonedTableHeader(this);
				this.table.setTableHeader(buttonedTableHeader);
				// Shares the table's column model so the header's tooltip lookup sees the same
				// columns and order as the table.
				buttonedTableHeader.setColumnModel(this.table.getColumnModel());
			}
			int columnCount = this.getModel().getColumnCount();
			int width = 0;
			for (int i = 0; i < columnCount; i++)
			{
				int columnSize = this.getModel().getColumnSize(i);
				width += columnSize;
			}
			int height = 160;
			if (!this.model.areRowsEditable())
			{
				height = Math.min(10 + 30 * this.model.getRowCount(), height);
			}
			this.table.setPreferredScrollableViewportSize(new Dimension(width, height));
			JScrollPane jscrollPane = new JScrollPane(this.table);
			constraints.gridy++;
			constraints.gridwidth = 1;
			GridBagConstraints constraints2 = new GridBagConstraints
			{
				gridx = 0,
				gridy = constraints.gridy,
				weightx = 1f,
				weighty = 1f,
				fill = 1,
				gridwidth = 6,
				insets = new Insets(5, 5, 5, 5)
			};
			this.add(jscrollPane, constraints2);
			constraints2 = new GridBagConstraints
			{
				gridx = 6,
				gridy = constraints.gridy
			};
			this.add(this.buttonsPanel, constraints2);
			constraints.gridx += 3;
			constraints.gridy++;
			constraints.gridwidth = 1;
			constraints.gridheight = 1;
		}

		protected internal virtual void buildEditableComponents(GridBagConstraints constraints)
		{
			if (this.getModel().areRowsEditable())
			{
				this.addRowButton = new JButton();
				this.addRowButton.addActionListener(this);
				constraints.gridy++;
				this.buttonsPanel.add(this.addRowButton);
				this.removeRowButton = new JButton();
				this.removeRowButton.addActionListener(this);
				constraints.gridy++;
				this.buttonsPanel.add(this.removeRowButton);
				return;
			}
			this.addRowButton = null;
			this.removeRowButton = null;
		}

		protected internal virtual void buildMovibleComponents(GridBagConstraints constraints)
		{
			if (this.getModel().areRowsMovable())
			{
				this.upRowButton = new JButton();
				this.upRowButton.addActionListener(this);
				constraints.gridy++;
				this.buttonsPanel.add(this.upRowButton);
				this.downRowButton = new JButton();
				this.downRowButton.addActionListener(this);
				constraints.gridy++;
				this.buttonsPanel.add(this.downRowButton);
				return;
			}
			this.upRowButton = null;
			this.downRowButton = null;
		}

		protected internal virtual void buildSortableComponents(GridBagConstraints constraints)
		{
			if (this.getModel().areRowsSortable())
			{
				this.sortRowsButton = new JButton();
				this.sortRowsButton.addActionListener(this);
				constraints.gridy++;
				this.buttonsPanel.add(this.sortRowsButton);
				return;
			}
			this.sortRowsButton = null;
		}

		/// <summary>
		/// Name, table and button texts are refreshed in this order from one bundle fetched for the
		/// current locale.
		/// </summary>
		protected internal virtual void upDateProperties()
		{
			DoubleResourceBundle properties = this.getProperties();
			this.upDateNameProperties(properties);
			this.upDateTableProperties();
			this.upDateButtonsProperties(properties);
		}

		/// <summary>
		/// Builds a bundle for the runtime class. Unless that class's name equals
		/// ButtonedTablePanelModel's, a ButtonedTablePanel bundle is attached as grandparent. If
		/// resources are missing, a locale with a country is cut back to its language, for example
		/// fr_CA to fr, and tried again. A non-English locale without a country rethrows. English
		/// falls back to the empty-language locale.
		/// </summary>
		public virtual DoubleResourceBundle getProperties()
		{
			Locale locale = this.getLocale();
			DoubleResourceBundle result;
			try
			{
				DoubleResourceBundle doubleResourceBundle = new DoubleResourceBundle(Object.instancehelper_getClass(this), locale);
				if (!String.instancehelper_equals(Object.instancehelper_getClass(this).getName(), ClassLiteral<ButtonedTablePanelModel>.Value.getName()))
				{
					doubleResourceBundle.setGrandParent(new DoubleResourceBundle(ClassLiteral<ButtonedTablePanel>.Value, locale));
				}
				result = doubleResourceBundle;
			}
			catch (MissingResourceException)
			{
				if (!String.instancehelper_equals("en", locale.getLanguage()))
				{
					if (locale.getCountry() != null && !String.instancehelper_equals("", locale.getCountry()))
					{
						// setLocale also runs upDateProperties, which calls this method again with
						// the narrowed locale before the retry here.
						this.setLocale(new Locale(locale.getLanguage()));
						return this.getProperties();
					}
					throw;
				}
				else
				{
					this.setLocale(new Locale(""));
					result = this.getProperties();
				}
			}
			return result;
		}

		protected internal virtual void upDateNameProperties(DoubleResourceBundle properties)
		{
			// The label exists exactly when the model is named, given that components were built
			// with this same model.
			if (!this.model.isNamed())
			{
				return;
			}
			this.name.setText(properties.getValue("NAME_LABEL"));
			this.name.setToolTipText(properties.getValue("NAME_LABEL_HELP"));
			JTextField jtextField = (JTextField)this.name.getLabelFor();
			jtextField.setText(this.model.getName());
			jtextField.setToolTipText(this.name.getToolTipText());
		}

		protected internal virtual void upDateTableProperties()
		{
			// With JTable's default of creating columns from the model, this recreates every
			// TableColumn. Renderer, editors and widths are therefore set again afterwards, or
			// they would be lost.
			this.getTableModel().fireTableStructureChanged();
			TableColumnModel columnModel = this.table.getColumnModel();
			int columnCount = this.getModel().getColumnCount();
			int width = 0;
			for (int i = 0; i < columnCount; i++)
			{
				TableColumn column = columnModel.getColumn(i);
				column.setCellRenderer(this.cellRenderer);
				// Only editable columns get the model's editor; other columns keep the table's
				// default editor for their class.
				if (this.getModel().isColumnEditable(i))
				{
					TableCellEditor columnEditor = this.getModel().getColumnEditor(i);
					column.setCellEditor(columnEditor);
				}
				int columnSize = this.getModel().getColumnSize(i);
				column.setPreferredWidth(columnSize);
				width += columnSize;
			}
			// For example, columns of 100 and 150 give a table minimum of 250x125 and a panel
			// minimum of 375x130, leaving room for the buttons.
			this.table.setMinimumSize(new Dimension(width, 125));
			this.setMinimumSize(new Dimension(width + 125, 130));
		}

		protected internal virtual void upDateButtonsProperties(DoubleResourceBundle properties)
		{
			if (this.getModel().areRowsEditable())
			{
				this.addRowButton.setText(properties.getValue("ADD_ROW_TEXT"));
				this.addRowButton.setToolTipText(properties.getValue("ADD_ROW_HELP"));
				this.removeRowButton.setText(properties.getValue("REMOVE_ROW_TEXT"));
				this.removeRowButton.setToolTipText(properties.getValue("REMOVE_ROW_HELP"));
			}
			if (this.getModel().areRowsMovable())
			{
				this.upRowButton.setText(properties.getValue("UP_ROW_TEXT"));
				this.upRowButton.setToolTipText(properties.getValue("UP_ROW_HELP"));
				this.downRowButton.setText(properties.getValue("DOWN_ROW_TEXT"));
				this.downRowButton.setToolTipText(properties.getValue("DOWN_ROW_HELP"));
			}
			if (this.getModel().areRowsSortable())
			{
				this.sortRowsButton.setText(properties.getValue("SORT_ROWS_TEXT"));
				this.sortRowsButton.setToolTipText(properties.getValue("SORT_ROWS_HELP"));
			}
		}

		/// <summary>
		/// The cast holds because buildTableComponents always gives the table a ButtonedTableModel.
		/// </summary>
		protected internal virtual ButtonedTablePanel.ButtonedTableModel getTableModel()
		{
			return (ButtonedTablePanel.ButtonedTableModel)this.table.getModel();
		}

		/// <summary>
		/// Stops the editor set on each column, then the table's active editor, which may be a
		/// class default not stored on any column. Stopping an editor commits its value through
		/// ButtonedTableModel.setValueAt.
		/// </summary>
		public virtual void stopTableEditors()
		{
			TableColumnModel columnModel = this.table.getColumnModel();
			int columnCount = this.getModel().getColumnCount();
			for (int i = 0; i < columnCount; i++)
			{
				TableColumn column = columnModel.getColumn(i);
				TableCellEditor cellEditor = column.getCellEditor();
				if (cellEditor != null)
				{
					cellEditor.stopCellEditing();
				}
			}
			TableCellEditor cellEditor2 = this.table.getCellEditor();
			if (cellEditor2 != null)
			{
				cellEditor2.stopCellEditing();
			}
		}

		protected internal virtual void stopNameEditor()
		{
			if (this.name != null && this.model.isNamedEditable())
			{
				string oldName = this.model.getName();
				// The text is trimmed, and blank text becomes null, so an emptied field clears the
				// name.
				string newName = String.instancehelper_trim(((JTextField)this.name.getLabelFor()).getText());
				if (String.instancehelper_equals(newName, ""))
				{
					newName = null;
				}
				// The reference check skips the case where both are null; the equals check then
				// catches names with equal text. Old "a" with new null, or old null with new "a",
				// both lead to setName.
				if (oldName != newName)
				{
					if (oldName == null || !String.instancehelper_equals(oldName, newName))
					{
						this.model.setName(newName);
						this.fireModelChange();
					}
				}
			}
		}

		/// <summary>
		/// Synchronized like add and remove, so the listener list does not change while it is being
		/// iterated.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal virtual void fireModelChange()
		{
			if (this.listeners != null)
			{
				int size = this.listeners.size();
				for (int i = 0; i < size; i++)
				{
					ButtonedTablePanelChangeListener buttonedTablePanelChangeListener = (ButtonedTablePanelChangeListener)this.listeners.get(i);
					buttonedTablePanelChangeListener.modelChange();
				}
			}
		}

		protected internal virtual void addRow()
		{
			int rowCount = this.model.getRowCount();
			this.model.addRow();
			// The row count taken before adding is reported as the inserted index, that is, the
			// new last row.
			this.getTableModel().fireTableRowsInserted(rowCount, rowCount);
			this.fireModelChange();
		}

		protected internal virtual void removeRow()
		{
			// getSelectedRows returns ascending indices. Each earlier removal shifts later rows up
			// by one, so the i-th index is reduced by i. For example, a selection of {2, 5}
			// removes row 2 and then row 4.
			int[] selectedRows = this.table.getSelectedRows();
			if (selectedRows.Length == 0)
			{
				DoubleResourceBundle properties = this.getProperties();
				// Message type 0 is JOptionPane.ERROR_MESSAGE.
				JOptionPane.showMessageDialog(this.table, properties.getValue("UNSELECTED_REMOVE_ROW_MESSAGE"), properties.getValue("ERROR_REMOVE_ROW_DIALOG_TITLE"), 0);
				return;
			}
			for (int i = 0; i < selectedRows.Length; i++)
			{
				this.model.removeRow(selectedRows[i] - i);
				this.getTableModel().fireTableRowsDeleted(selectedRows[i] - i, selectedRows[i] - i);
			}
			this.fireModelChange();
		}

		/// <summary>
		/// Needs exactly one selected row that is not row 0. For selected row 3, rows 2 and 3 are
		/// exchanged through moveRow, both are repainted, and the selection moves to row 2 so it
		/// follows the moved row.
		/// </summary>
		protected internal virtual void upRow()
		{
			int[] selectedRows = this.table.getSelectedRows();
			if (selectedRows.Length != 1)
			{
				DoubleResourceBundle properties = this.getProperties();
				JOptionPane.showMessageDialog(this.table, properties.getValue("BAD_SELECTED_UP_ROW_MESSAGE"), properties.getValue("ERROR_UP_ROW_DIALOG_TITLE"), 0);
				return;
			}
			if (selectedRows[0] <= 0)
			{
				DoubleResourceBundle properties2 = this.getProperties();
				JOptionPane.showMessageDialog(this.table, properties2.getValue("ROW_ON_TOP_MESSAGE"), properties2.getValue("ERROR_UP_ROW_DIALOG_TITLE"), 0);
				return;
			}
			this.model.moveRow(selectedRows[0] - 1, selectedRows[0]);
			this.getTableModel().fireTableRowsUpdated(selectedRows[0] - 1, selectedRows[0]);
			this.table.setRowSelectionInterval(selectedRows[0] - 1, selectedRows[0] - 1);
			this.fireModelChange();
		}

		/// <summary>
		/// Mirror of upRow. The last index is rowCount - 1, so for selected row 3 among 5 rows,
		/// rows 3 and 4 are updated and the selection moves to 4.
		/// </summary>
		protected internal virtual void downRow()
		{
			int[] selectedRows = this.table.getSelectedRows();
			if (selectedRows.Length != 1)
			{
				DoubleResourceBundle properties = this.getProperties();
				JOptionPane.showMessageDialog(this.table, properties.getValue("BAD_SELECTED_DOWN_ROW_MESSAGE"), properties.getValue("ERROR_DOWN_ROW_DIALOG_TITLE"), 0);
				return;
			}
			if (selectedRows[0] >= this.model.getRowCount() - 1)
			{
				DoubleResourceBundle properties2 = this.getProperties();
				JOptionPane.showMessageDialog(this.table, properties2.getValue("ROW_ON_BOTTOM_MESSAGE"), properties2.getValue("ERROR_DOWN_ROW_DIALOG_TITLE"), 0);
				return;
			}
			this.model.moveRow(selectedRows[0], selectedRows[0] + 1);
			this.getTableModel().fireTableRowsUpdated(selectedRows[0], selectedRows[0] + 1);
			this.table.setRowSelectionInterval(selectedRows[0] + 1, selectedRows[0] + 1);
			this.fireModelChange();
		}

		protected internal virtual void sortRows()
		{
			int rowCount = this.model.getRowCount();
			// An empty table is left alone, since updating rows 0 to -1 would be meaningless.
			if (rowCount == 0)
			{
				return;
			}
			this.model.sortRows();
			this.getTableModel().fireTableRowsUpdated(0, rowCount - 1);
			this.fireModelChange();
		}

		/// <summary>
		/// Re-localizes the model and rebuilds the layout; the existing table and listeners are
		/// kept.
		/// </summary>
		public virtual void rebuild()
		{
			if (this.getModel() is Localable)
			{
				((Localable)this.getModel()).setLocale(this.getLocale());
			}
			this.buildComponents();
		}

		public virtual void actionPerformed(ActionEvent @event)
		{
			// Commits any open cell edit before row indices change through add, remove, move or
			// sort.
			this.stopTableEditors();
			object source = @event.getSource();
			if (this.name != null && this.name.getLabelFor() == source)
			{
				this.stopNameEditor();
				return;
			}
			if (this.addRowButton == source)
			{
				this.addRow();
				return;
			}
			if (this.removeRowButton == source)
			{
				this.removeRow();
				return;
			}
			if (this.upRowButton == source)
			{
				this.upRow();
				return;
			}
			if (this.downRowButton == source)
			{
				this.downRow();
				return;
			}
			// Sort is matched last. Any source that matches no known component throws with a
			// localized message.
			if (this.sortRowsButton != source)
			{
				DoubleResourceBundle properties = this.getProperties();
				string value = properties.getValue("UNEXPECTED_EVENT", new object[]
				{
					@event
				});
				throw new IllegalArgumentException(value);
			}
			this.sortRows();
		}

		public virtual void focusGained(FocusEvent @event)
		{
		}

		/// <summary>
		/// When the table loses focus to a text component inside it, such as a cell editor's field,
		/// the panel starts listening to that component instead of stopping the edit. When that
		/// component later loses focus, the last branch removes the listener again and stops
		/// editing, so each listener is attached once.
		/// </summary>
		public virtual void focusLost(FocusEvent @event)
		{
			Component component = @event.getComponent();
			if (this.name != null && this.name.getLabelFor() == component)
			{
				this.stopNameEditor();
				return;
			}
			if (component == this.table)
			{
				Component oppositeComponent = @event.getOppositeComponent();
				if (oppositeComponent is JTextComponent)
				{
					Container container = oppositeComponent.getParent();
					while (container != null && container != this.table)
					{
						container = container.getParent();
					}
					if (container == this.table)
					{
						oppositeComponent.addFocusListener(this);
						return;
					}
					this.stopTableEditors();
					return;
				}
				else
				{
					// When focus moves to something other than a text component, editing stops
					// unless focus went to the table's own editor component.
					if (this.table.isEditing() && oppositeComponent != this.table.getEditorComponent())
					{
						this.stopTableEditors();
						return;
					}
				}
			}
			else
			{
				if (component != null)
				{
					component.removeFocusListener(this);
					if (this.table.isEditing())
					{
						this.stopTableEditors();
						return;
					}
				}
				else
				{
					// A focus event with no component is treated as unexpected and throws with a
					// localized message.
					DoubleResourceBundle properties = this.getProperties();
					string value = properties.getValue("UNEXPECTED_EVENT", new object[]
					{
						@event
					});
					throw new IllegalArgumentException(value);
				}
			}
		}

		/// <summary>
		/// The list is created lazily. ArrayList.add accepts duplicates, so one listener added
		/// twice is notified twice.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual bool addModelChangeListener(ButtonedTablePanelChangeListener listener)
		{
			if (this.listeners == null)
			{
				this.listeners = new ArrayList(1);
			}
			return this.listeners.add(listener);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual bool removeModelChangeListener(ButtonedTablePanelChangeListener listener)
		{
			// Removes one occurrence and drops the list once it is empty, which returns the panel
			// to its no-listener state.
			if (this.listeners == null || !this.listeners.remove(listener))
			{
				return false;
			}
			if (this.listeners.isEmpty())
			{
				this.listeners = null;
			}
			return true;
		}

		[System.Serializable]
		public class ButtonedTableHeader : JTableHeader
		{
			private const long serialVersionUID = 1L;

			internal ButtonedTablePanel panel;

			public ButtonedTableHeader(ButtonedTablePanel btp)
			{
				this.panel = btp;
			}

			/// <summary>
			/// Turns the view column under the mouse into a model index, so tooltips stay with
			/// their data after columns are dragged into a new order.
			/// </summary>
			public override string getToolTipText(MouseEvent @event)
			{
				Point point = @event.getPoint();
				int columnIndexAtX = this.columnModel.getColumnIndexAtX(point.x);
				int modelIndex = this.columnModel.getColumn(columnIndexAtX).getModelIndex();
				return this.panel.model.getColumnHeaderToolTipText(modelIndex);
			}
		}

		/// <summary>
		/// Forwards every JTable query to the panel's model field, read at call time, so it always
		/// reflects the model set most recently.
		/// </summary>
		[System.Serializable]
		public class ButtonedTableModel : AbstractTableModel
		{
			private const long serialVersionUID = 1L;

			internal ButtonedTablePanel panel;

			public ButtonedTableModel(ButtonedTablePanel btp)
			{
				this.panel = btp;
			}

			public override Class getColumnClass(int column)
			{
				return this.panel.model.getColumnClass(column);
			}

			public override int getColumnCount()
			{
				return this.panel.model.getColumnCount();
			}

			public override string getColumnName(int column)
			{
				return this.panel.model.getColumnHeader(column);
			}

			public override int getRowCount()
			{
				return this.panel.model.getRowCount();
			}

			public override bool isCellEditable(int row, int column)
			{
				return this.panel.model.isCellEditable(row, column);
			}

			public override object getValueAt(int row, int column)
			{
				return this.panel.model.getCellValue(row, column);
			}

			public override void setValueAt(object value, int row, int column)
			{
				object cellValue = this.panel.model.getCellValue(row, column);
				// Writes only when the values differ. Old null with new "a" writes, and old "a"
				// with new null writes because equals fails. Two distinct but equal values are
				// skipped, which avoids a change event when nothing changed.
				if (cellValue != value || (cellValue != null && !Object.instancehelper_equals(cellValue, value)))
				{
					this.panel.model.setCellValue(value, row, column);
					this.fireTableRowsUpdated(row, row);
					// After the row repaint, panel listeners hear of every accepted cell edit.
					this.panel.fireModelChange();
				}
			}
		}

		[System.Serializable]
		public class ButtonedTableCellRenderer : DefaultTableCellRenderer
		{
			private const long serialVersionUID = 1L;

			internal ButtonedTablePanel panel;

			public ButtonedTableCellRenderer(ButtonedTablePanel btp)
			{
				this.panel = btp;
			}

			/// <summary>
			/// The base call applies selection and focus colors first. Enabled state then reflects
			/// cell editability, and the model supplies the tooltip. Boolean values in non-editable
			/// columns are drawn as a fresh, centered JCheckBox that copies those settings. Every
			/// other value shows the model's getCellText rather than the value's own string.
			/// </summary>
			public override Component getTableCellRendererComponent(JTable table, object value, bool selected, bool hasFocus, int row, int column)
			{
				int selected2 = selected ? 1 : 0;
				int focus = hasFocus ? 1 : 0;
				base.getTableCellRendererComponent(table, value, selected2 != 0, focus != 0, row, column);
				this.setEnabled(this.panel.model.isCellEditable(row, column));
				this.setToolTipText(this.panel.model.getCellToolTipText(row, column));
				if (!this.panel.model.isColumnEditable(column) && value is Boolean)
				{
					JCheckBox jcheckBox = new JCheckBox();
					jcheckBox.setHorizontalAlignment(0);
					jcheckBox.setEnabled(this.isEnabled());
					jcheckBox.setForeground(this.getForeground());
					jcheckBox.setBackground(this.getBackground());
					jcheckBox.setToolTipText(this.getToolTipText());
					jcheckBox.setSelected(((Boolean)value).booleanValue());
					return jcheckBox;
				}
				this.setText(this.panel.model.getCellText(row, column));
				return this;
			}
		}
	}
}
