/*
 * Builds a Swing panel that lists the components of an Islander project's electronic institution
 * in a three-column table (selection checkbox, type icon, editable name), with select-all and
 * unselect-all buttons beside it, and offers a modal dialog that returns the ticked components.
 * The panel's children are created lazily by getters that look them up by child index (scroll pane
 * at 0, select-all at 1, unselect-all at 2), so the constructor creates them in that order before
 * setLocale fills in their texts. The table model keeps the components and a parallel list of
 * Boolean flags. setIslanderProject swaps in a fresh model, and showImportDialog reads the flags
 * back after the user confirms.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using ikvm.@internal;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander
{
	[Serializable]
	public class ImportPane : javax.swing.JPanel
	{
		/// <summary>
		/// Table model over two parallel lists, elements and selected, where row i shows
		/// elements.get(i) and its checkbox is selected.get(i).
		/// </summary>
		[Serializable, InnerClass(null, Modifiers.Protected), SourceFile("ImportPane.java")]
		public class ImportTableModel : javax.swing.table.AbstractTableModel
		{
			/// <summary>
			/// Column indexes. getColumnCount and the switches below use the literal values 0, 1, 2
			/// and 3 rather than these names, so changing a value here does not move a column.
			/// </summary>
			public const int SELECT_COLUMN = 0;

			public const int TYPE_COLUMN = 1;

			public const int ELEMENT_COLUMN = 2;

			public const int TABLE_COLUMNS = 3;

			/// <summary>
			/// One Boolean per entry in elements, at the same index. selectAll and unselectAll
			/// rebuild it wholesale, so its size matches elements after either runs.
			/// </summary>
			protected internal java.util.List selected;

			/// <summary>
			/// Components shown as rows, sorted in the constructor. addAll stores the same objects
			/// the institution's lists held, so renaming a row renames that object.
			/// </summary>
			[Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/common/model/EIComponent;>;")]
			protected internal java.util.List elements;

			/// <summary>
			/// Owning panel, used only to fetch localized column titles.
			/// </summary>
			[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
			internal ImportPane pane;

			/// <summary>
			/// Clears and refills selected with one true per element rather than setting flags in
			/// place, so the list size is also brought back in line with elements.
			/// fireTableDataChanged then tells the JTable to redraw every row.
			/// </summary>
			[LineNumberTable(new byte[] {162, 197, 108, 107, 134, 18, 230, 69, 134}), MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void selectAll()
			{
				int i = this.elements.size();
				this.selected.clear();
				int j = 0;
				while (true)
				{
					if (j >= i)
					{
						break;
					}
					this.selected.add(new java.lang.Boolean(true));
					j++;
				}
				this.fireTableDataChanged();
			}

			/// <summary>
			/// Same rebuild as selectAll but with false. The constructor relies on it to create the
			/// initial flags.
			/// </summary>
			[LineNumberTable(new byte[] {162, 213, 108, 107, 134, 18, 230, 69, 134}), MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void unselectAll()
			{
				int i = this.elements.size();
				this.selected.clear();
				int j = 0;
				while (true)
				{
					if (j >= i)
					{
						break;
					}
					this.selected.add(new java.lang.Boolean(false));
					j++;
				}
				this.fireTableDataChanged();
			}

			/// <summary>
			/// Gathers components in a fixed kind order: frameworks, ontologies and scene types,
			/// then illocution schemes, norms and performative structures only for institution-type
			/// projects. Null or empty lists are skipped. The stable sort then reorders them, so
			/// the kind order only settles ties. A null project or institution yields zero rows.
			/// Example: 2 frameworks and 1 ontology give 3 elements and selected = [false, false,
			/// false].
			/// </summary>
			[LineNumberTable(new byte[] {159, 14, 131, 143, 107, 134, 103, 134, 135, 139, 173, 103, 139, 173, 103, 139, 205, 134, 103, 139, 173, 103, 139, 173, 103, 139, 205, 203, 118, 134}), MethodImpl(MethodImplOptions.NoInlining)]
			public ImportTableModel(ImportPane ip, IslanderProject project, bool eInstitutionProjectType)
			{
				this.pane = ip;
				this.elements = new java.util.ArrayList();
				if (project != null)
				{
					ElectronicInstitution eInstitution = project.getEInstitution();
					if (eInstitution != null)
					{
						java.util.List list3 = eInstitution.getDialogicalFrameworks();
						if (list3 != null && !list3.isEmpty())
						{
							this.elements.addAll(list3);
						}
						list3 = eInstitution.getOntologies();
						if (list3 != null && !list3.isEmpty())
						{
							this.elements.addAll(list3);
						}
						list3 = eInstitution.getSceneTypes();
						if (list3 != null && !list3.isEmpty())
						{
							this.elements.addAll(list3);
						}
						if (eInstitutionProjectType)
						{
							list3 = eInstitution.getIllocutionSchemes();
							if (list3 != null && !list3.isEmpty())
							{
								this.elements.addAll(list3);
							}
							list3 = eInstitution.getNorms();
							if (list3 != null && !list3.isEmpty())
							{
								this.elements.addAll(list3);
							}
							list3 = eInstitution.getPerformativeStructures();
							if (list3 != null && !list3.isEmpty())
							{
								this.elements.addAll(list3);
							}
						}
						java.util.Collections.sort(this.elements);
					}
				}
				// Capacity hint only; the list stays empty until unselectAll fills it.
				this.selected = new java.util.ArrayList(this.elements.size());
				this.unselectAll();
			}

			/// <summary>
			/// Counts flags, not elements. The two sizes agree because the constructor ends with
			/// unselectAll.
			/// </summary>
			[LineNumberTable(582), MethodImpl(MethodImplOptions.NoInlining)]
			public override int getRowCount()
			{
				return this.selected.size();
			}

			/// <summary>
			/// Empty model used when the panel first builds its table, before setIslanderProject
			/// installs the real one.
			/// </summary>
			[LineNumberTable(new byte[] {161, 129, 137}), MethodImpl(MethodImplOptions.NoInlining)]
			public ImportTableModel(ImportPane ip) : this(ip, null, true)
			{
			}

			public override int getColumnCount()
			{
				return 3;
			}

			/// <summary>
			/// Column 0 returns the stored Boolean flag, column 1 an icon picked by the component's
			/// runtime type, and column 2 the component's name. A row or column out of range throws
			/// IllegalArgumentException. A component of none of the six listed types throws
			/// IllegalStateException.
			/// </summary>
			[LineNumberTable(new byte[] {161, 240, 141, 255, 16, 70, 183, 178, 102, 114, 136, 142, 136, 142, 136, 206, 136, 142, 136, 142, 136, 238, 69, 255, 16, 71, 114, 169}), MethodImpl(MethodImplOptions.NoInlining)]
			public override object getValueAt(int row, int column)
			{
				if (row < 0 || row >= this.getRowCount())
				{
					string message = new java.lang.StringBuilder().append("The table doesn't contains the row '").append(row).append("'.").toString();
					throw new java.lang.IllegalArgumentException(message);
				}
				ImageResource images;
				EIComponent eIComponent;
				switch (column)
				{
				case 0:
					return (java.lang.Boolean)this.selected.get(row);
				case 1:
					images = ImageResource.getInstance();
					eIComponent = (EIComponent)this.elements.get(row);
					// The type tests run in this order, so a component matching more than one type
					// gets the first matching icon.
					if (eIComponent is DialogicalFramework)
					{
						return images.getImageIcon(ImageResource.FRAMEWORK_16);
					}
					if (eIComponent is Ontology)
					{
						return images.getImageIcon(ImageResource.ONTOLOGY_16);
					}
					if (eIComponent is IllocutionScheme)
					{
						return images.getImageIcon(ImageResource.ILLOCUTIONSCHEME_16);
					}
					if (eIComponent is Norm)
					{
						return images.getImageIcon(ImageResource.NORM_16);
					}
					if (eIComponent is SceneType)
					{
						return images.getImageIcon(ImageResource.SCENE_16);
					}
					if (eIComponent is PerformativeStructure)
					{
						return images.getImageIcon(ImageResource.PERFORMATIVESTRUCTURE_16);
					}
					string message2 = new java.lang.StringBuilder().append("Unexpected islander type. It doesn't known anything about ").append(eIComponent).append("'.").toString();
					throw new java.lang.IllegalStateException(message2);
				case 2:
					eIComponent = (EIComponent)this.elements.get(row);
					return eIComponent.getName();
				default:
				{
						string message3 = new java.lang.StringBuilder().append("The table doesn't contains the column '").append(column).append("'.").toString();
						throw new java.lang.IllegalArgumentException(message3);
					}
				}
			}

			/// <summary>
			/// Titles come from a new bundle for the pane's locale on each call rather than a
			/// cached one.
			/// </summary>
			[LineNumberTable(new byte[] {162, 61, 180, 184, 184, 184}), MethodImpl(MethodImplOptions.NoInlining)]
			public override string getColumnName(int column)
			{
				switch (column)
				{
				case 0:
					return this.pane.getLocaleProperties().getValue("SELECT_COLUMN_TITLE");
				case 1:
					return this.pane.getLocaleProperties().getValue("TYPE_COLUMN_TITLE");
				case 2:
					return this.pane.getLocaleProperties().getValue("ELEMENT_COLUMN_TITLE");
				default:
				{
						string message = new java.lang.StringBuilder().append("The table doesn't contains the column '").append(column).append("'.").toString();
						throw new java.lang.IllegalArgumentException(message);
					}
				}
			}

			/// <summary>
			/// Reporting Boolean for column 0 lets JTable draw and edit a checkbox, and reporting
			/// ImageIcon for column 1 makes it render the icon instead of its text.
			/// </summary>
			[LineNumberTable(new byte[] {162, 93, 180, 166, 166, 166}), MethodImpl(MethodImplOptions.NoInlining)]
			public override java.lang.Class getColumnClass(int column)
			{
				switch (column)
				{
				case 0:
					return ClassLiteral<java.lang.Boolean>.Value;
				case 1:
					return ClassLiteral<javax.swing.ImageIcon>.Value;
				case 2:
					return ClassLiteral<string>.Value;
				default:
				{
						string message = new java.lang.StringBuilder().append("The table doesn't contains the column '").append(column).append("'.").toString();
						throw new java.lang.IllegalArgumentException(message);
					}
				}
			}

			/// <summary>
			/// The checkbox and name columns are editable; the icon column is not. The row is not
			/// checked here.
			/// </summary>
			public override bool isCellEditable(int row, int column)
			{
				return 0 == column || 2 == column;
			}

			/// <summary>
			/// Checks the row and the value's type for the column before changing anything, so a
			/// rejected value leaves the model untouched. Only columns 0 and 2 accept values.
			/// </summary>
			[LineNumberTable(new byte[] {162, 141, 141, 255, 16, 70, 213, 136, 255, 32, 70, 109, 141, 197, 136, 255, 32, 70, 114, 140, 162, 255, 48, 72}), MethodImpl(MethodImplOptions.NoInlining)]
			public override void setValueAt(object value, int row, int column)
			{
				if (row < 0 || row >= this.getRowCount())
				{
					string message = new java.lang.StringBuilder().append("The table doesn't contains the row '").append(row).append("'.").toString();
					throw new java.lang.IllegalArgumentException(message);
				}
				if (column == 0)
				{
					if (!(value is java.lang.Boolean))
					{
						string message2 = new java.lang.StringBuilder().append("The column '0' only accept boolean values, thus the value '").append(value).append("' can't be set to the row '").append(row).append("'.").toString();
						throw new java.lang.IllegalArgumentException(message2);
					}
					// Removing and then inserting at the same index replaces the flag while
					// keeping the list's length and order, so the flag stays paired with
					// elements.get(row).
					this.selected.remove(row);
					this.selected.add(row, value);
				}
				else if (column == 2)
				{
					if (!(value is string))
					{
						string message3 = new java.lang.StringBuilder().append("The column '2' only accept string values, thus the value '").append(value).append("' can't be set to the row '").append(row).append("'.").toString();
						throw new java.lang.IllegalArgumentException(message3);
					}
					// Renames the component object itself, which is the same one
					// getSelectedElements later returns.
					EIComponent eIComponent = (EIComponent)this.elements.get(row);
					eIComponent.setName((string)value);
				}
				else
				{
					string message4 = new java.lang.StringBuilder().append("The cell at the row '").append(row).append("' and column '").append(column).append(" isn't editable, so it can't set the value '").append(value).append("'.").toString();
					throw new java.lang.IllegalArgumentException(message4);
				}
			}

			/// <summary>
			/// Walks the flags by index and returns the matching elements in table order. Example:
			/// flags [true, false, true] give elements 0 and 2. With nothing ticked the result is
			/// an empty list, not null.
			/// </summary>
			[Signature("()Ljava/util/List<Les/quatavan/welvinia/melbevan/common/model/EIComponent;>;"), LineNumberTable(new byte[] {162, 229, 102, 108, 134, 114, 136, 243, 59, 230, 74}), MethodImpl(MethodImplOptions.NoInlining)]
			public virtual java.util.List getSelectedElements()
			{
				java.util.ArrayList arrayList = new java.util.ArrayList();
				int size = this.selected.size();
				for (int i = 0; i < size; i++)
				{
					java.lang.Boolean boolean = (java.lang.Boolean)this.selected.get(i);
					if (boolean.booleanValue())
					{
						arrayList.add(this.elements.get(i));
					}
				}
				return arrayList;
			}
		}

		/// <summary>
		/// Child positions behind the lazy getters, which insert at 0, 1 and 2. They must run in
		/// this order, because adding at an index beyond the current child count fails.
		/// </summary>
		protected internal const int SCROLL_POSITION = 0;

		protected internal const int SELECT_ALL_POSITION = 1;

		protected internal const int UNSELECT_ALL_POSITION = 2;

		/// <summary>
		/// Assumes the table's model is an ImportTableModel; any other model on the table makes
		/// this cast throw.
		/// </summary>
		[LineNumberTable(270), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual ImportPane.ImportTableModel getTableModel()
		{
			return (ImportPane.ImportTableModel)this.getTable().getModel();
		}

		/// <summary>
		/// Builds a new bundle on every call, from the pane's locale or the default locale when
		/// getLocale returns null. If loading for that locale throws MissingResourceException, it
		/// falls back to a bundle built without a locale.
		/// </summary>
		[LineNumberTable(new byte[] {160, 91, 103, 131, 230, 69, 159, 0, 129}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual DoubleResourceBundle getLocaleProperties()
		{
			java.util.Locale locale = this.getLocale();
			if (locale == null)
			{
				locale = java.util.Locale.getDefault();
			}
			try
			{
				return new DoubleResourceBundle(ClassLiteral<ImportPane>.Value, locale);
			}
			catch (java.util.MissingResourceException)
			{
				return new DoubleResourceBundle(ClassLiteral<ImportPane>.Value);
			}
		}

		/// <summary>
		/// Returns child 0 if it is a JScrollPane. Otherwise it creates one around a JTable on an
		/// empty ImportTableModel and inserts it at index 0. The table fills column 0 and takes all
		/// extra space (weights 1), while the buttons in column 1 get none.
		/// </summary>
		[LineNumberTable(new byte[] {160, 114, 98, 137, 168, 136, 199, 113, 103, 102, 103, 111, 103, 103, 108, 108, 103, 105}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual javax.swing.JScrollPane getScrollPanel()
		{
			java.awt.Component component = null;
			if (this.getComponentCount() > 0)
			{
				component = this.getComponent(0);
			}
			if (component is javax.swing.JScrollPane)
			{
				return (javax.swing.JScrollPane)component;
			}
			javax.swing.JTable jTable = new javax.swing.JTable(new ImportPane.ImportTableModel(this));
			javax.swing.JScrollPane jScrollPane = new javax.swing.JScrollPane(jTable);
			java.awt.GridBagConstraints gridBagConstraints = new java.awt.GridBagConstraints();
			gridBagConstraints.fill = java.awt.GridBagConstraints.BOTH;
			gridBagConstraints.insets = new java.awt.Insets(5, 5, 5, 5);
			gridBagConstraints.gridx = 0;
			gridBagConstraints.gridy = 0;
			gridBagConstraints.weightx = 1f;
			gridBagConstraints.weighty = 1f;
			// The table spans both button rows.
			gridBagConstraints.gridheight = java.awt.GridBagConstraints.REMAINDER;
			this.add(jScrollPane, gridBagConstraints, 0);
			return jScrollPane;
		}

		/// <summary>
		/// Returns child 1 if it is a JButton. Otherwise it creates the button at grid cell (1, 0),
		/// inserts it at index 1 and registers a SelectAllListener bound to this pane. The listener
		/// is added only on creation, so repeated calls do not stack listeners.
		/// </summary>
		[LineNumberTable(new byte[] {160, 165, 98, 137, 168, 136, 199, 102, 102, 111, 103, 103, 103, 108, 108, 104, 105, 236, 79}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual javax.swing.JButton getSelectAllButton()
		{
			java.awt.Component component = null;
			if (this.getComponentCount() > 1)
			{
				component = this.getComponent(1);
			}
			if (component is javax.swing.JButton)
			{
				return (javax.swing.JButton)component;
			}
			javax.swing.JButton jButton = new javax.swing.JButton();
			java.awt.GridBagConstraints gridBagConstraints = new java.awt.GridBagConstraints();
			gridBagConstraints.insets = new java.awt.Insets(5, 5, 5, 5);
			gridBagConstraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			gridBagConstraints.gridx = 1;
			gridBagConstraints.gridy = 0;
			gridBagConstraints.weightx = 0f;
			gridBagConstraints.weighty = 0f;
			gridBagConstraints.anchor = 15;
			this.add(jButton, gridBagConstraints, 1);
			jButton.addActionListener(new SelectAllListener(this));
			return jButton;
		}

		/// <summary>
		/// Same get-or-create pattern as getSelectAllButton, for child 2 at grid cell (1, 1), with
		/// an UnselectAllListener that clears every checkbox.
		/// </summary>
		[LineNumberTable(new byte[] {160, 212, 98, 137, 168, 136, 199, 102, 102, 111, 103, 103, 103, 108, 108, 104, 105, 236, 79}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual javax.swing.JButton getUnselectAllButton()
		{
			java.awt.Component component = null;
			if (this.getComponentCount() > 2)
			{
				component = this.getComponent(2);
			}
			if (component is javax.swing.JButton)
			{
				return (javax.swing.JButton)component;
			}
			javax.swing.JButton jButton = new javax.swing.JButton();
			java.awt.GridBagConstraints gridBagConstraints = new java.awt.GridBagConstraints();
			gridBagConstraints.insets = new java.awt.Insets(5, 5, 5, 5);
			gridBagConstraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			gridBagConstraints.gridx = 1;
			gridBagConstraints.gridy = 1;
			gridBagConstraints.weightx = 0f;
			gridBagConstraints.weighty = 0f;
			gridBagConstraints.anchor = 11;
			this.add(jButton, gridBagConstraints, 2);
			jButton.addActionListener(new UnselectAllListener(this));
			return jButton;
		}

		/// <summary>
		/// After storing the locale, reloads the bundle and sets the texts and tool tips of the
		/// scroll pane, table and both buttons. It goes through the getters, so the children must
		/// already exist in index order, as the constructor arranges.
		/// </summary>
		[LineNumberTable(new byte[] {127, 103, 135, 103, 145, 103, 145, 103, 113, 209, 103, 113, 209}), MethodImpl(MethodImplOptions.NoInlining)]
		public override void setLocale(java.util.Locale locale)
		{
			base.setLocale(locale);
			DoubleResourceBundle localeProperties = this.getLocaleProperties();
			javax.swing.JScrollPane scrollPanel = this.getScrollPanel();
			scrollPanel.setToolTipText(localeProperties.getValue("SCROLL_TOOL_TIP_TEXT"));
			javax.swing.JTable table = this.getTable();
			table.setToolTipText(localeProperties.getValue("TABLE_TOOL_TIP_TEXT"));
			javax.swing.JButton selectAllButton = this.getSelectAllButton();
			selectAllButton.setText(localeProperties.getValue("SELECT_ALL_BUTTON_TEXT"));
			selectAllButton.setToolTipText(localeProperties.getValue("SELECT_ALL_BUTTON_TOOL_TIP_TEXT"));
			javax.swing.JButton unselectAllButton = this.getUnselectAllButton();
			unselectAllButton.setText(localeProperties.getValue("UNSELECT_ALL_BUTTON_TEXT"));
			unselectAllButton.setToolTipText(localeProperties.getValue("UNSELECT_ALL_BUTTON_TOOL_TIP_TEXT"));
		}

		/// <summary>
		/// Replaces the table's model with one built from the project, so any earlier checkbox
		/// state is lost. setModel makes JTable rebuild its columns, which drops earlier widths, so
		/// the preferred widths 40, 40 and 150 are set again each time.
		/// </summary>
		[LineNumberTable(new byte[] {159, 47, 67, 103, 137, 103, 103, 137, 137, 105, 105, 105, 140}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setIslanderProject(IslanderProject project, bool eInstitutionProjectType)
		{
			javax.swing.JTable table = this.getTable();
			ImportPane.ImportTableModel model = new ImportPane.ImportTableModel(this, project, eInstitutionProjectType);
			table.setModel(model);
			javax.swing.table.TableColumnModel columnModel = table.getColumnModel();
			javax.swing.table.TableColumn column = columnModel.getColumn(0);
			column.setPreferredWidth(40);
			column = columnModel.getColumn(1);
			column.setPreferredWidth(40);
			column = columnModel.getColumn(2);
			column.setPreferredWidth(150);
		}

		/// <summary>
		/// Reaches the table as the scroll pane's viewport view, which getScrollPanel set when it
		/// created both.
		/// </summary>
		[LineNumberTable(261), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual javax.swing.JTable getTable()
		{
			return (javax.swing.JTable)this.getScrollPanel().getViewport().getView();
		}

		/// <summary>
		/// Creates the three children in index order first, since their getters insert at fixed
		/// positions. It then sets the locale (the islander's, or the default when islander is
		/// null) to fill in the texts, and finally loads the project. With a null islander the
		/// project counts as an institution type, so all six component kinds are listed.
		/// </summary>
		[LineNumberTable(new byte[] {89, 173, 103, 103, 167, 98, 131, 108, 201, 171, 136}), MethodImpl(MethodImplOptions.NoInlining)]
		public ImportPane(Islander islander, IslanderProject project) : base(new java.awt.GridBagLayout())
		{
			this.getScrollPanel();
			this.getSelectAllButton();
			this.getUnselectAllButton();
			bool eInstitutionProjectType = true;
			if (islander != null)
			{
				this.setLocale(islander.getLocale());
				eInstitutionProjectType = islander.isEInstitutionProjectType();
			}
			else
			{
				this.setLocale(java.util.Locale.getDefault());
			}
			this.setIslanderProject(project, eInstitutionProjectType);
		}

		/// <summary>
		/// Shows a new pane in a modal OK/Cancel dialog with no parent and returns the ticked
		/// components when OK is pressed.
		/// </summary>
		[Signature("(Les/quatavan/welvinia/melbevan/islander/Islander;Les/quatavan/welvinia/melbevan/islander/IslanderProject;)Ljava/util/List<Les/quatavan/welvinia/melbevan/common/model/EIComponent;>;"), LineNumberTable(new byte[] {161, 41, 136, 240, 72, 108, 99, 167, 132, 103, 201}), MethodImpl(MethodImplOptions.NoInlining)]
		public static java.util.List showImportDialog(Islander islander, IslanderProject project)
		{
			ImportPane importPane = new ImportPane(islander, project);
			// The call blocks until the dialog closes.
			int answer = javax.swing.JOptionPane.showConfirmDialog(null, importPane, "Select the items to import.", javax.swing.JOptionPane.OK_CANCEL_OPTION, javax.swing.JOptionPane.PLAIN_MESSAGE, null);
			// Ends any edit still open, so a checkbox or name still being edited when the dialog
			// closed is written to the model before the flags are read.
			javax.swing.table.TableCellEditor cellEditor = importPane.getTable().getCellEditor();
			if (cellEditor != null)
			{
				cellEditor.stopCellEditing();
			}
			// Cancel or closing the window returns null, unlike an empty selection, which
			// returns an empty list.
			if (javax.swing.JOptionPane.OK_OPTION == answer)
			{
				ImportPane.ImportTableModel tableModel = importPane.getTableModel();
				return tableModel.getSelectedElements();
			}
			return null;
		}

		/// <summary>
		/// Serialization constructor; it only passes info and context to the base constructor.
		/// </summary>
		[HideFromJava]
		protected ImportPane(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
