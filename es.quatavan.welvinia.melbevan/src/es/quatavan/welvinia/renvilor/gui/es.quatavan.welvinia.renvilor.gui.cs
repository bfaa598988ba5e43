/*
 * Provides Swing helpers: a listener that shows an About dialog, a table model base class that
 * defaults to read-only, an editable combo-box table cell editor, and listeners that page through
 * a BrowserFrame. The About listener resolves its icon and text through a per-class resource
 * bundle, falling back to bundle defaults. The combo editor ends editing itself when focus or its
 * popup goes away. The navigation listeners share the frame's currentPage field, and each one
 * refreshes the frame's actions before showing the page.
 */
using System;

namespace es.quatavan.welvinia.renvilor.gui
{
	/// <summary>
	/// Shows a modal About dialog each time any action it listens to fires. The message and icon
	/// are fixed when the listener is built and can be replaced later through the setters.
	/// </summary>
	public class AboutListener : object, global::java.awt.@event.ActionListener, global::java.util.EventListener
	{
		/// <summary>
		/// Bundle built from this instance's runtime class, so a subclass passes its own class. It
		/// supplies the default icon resource and the dialog title.
		/// </summary>
		protected internal global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties;

		protected internal string aboutMsg;

		protected internal global::javax.swing.Icon aboutIcon;

		protected internal global::java.awt.Component component;

		/// <summary>
		/// Created on first use by getCallerId and then reused for every class-loader lookup.
		/// </summary>
		private static global::ikvm.@internal.CallerID callerId = null;

		/// <summary>
		/// Returns true only when a non-null icon is given. For null it loads the bundle's
		/// DEFAULT_ABOUT_ICON, or an empty ImageIcon if that resource is missing, and returns
		/// false, so aboutIcon is non-null afterwards either way.
		/// </summary>
		public virtual bool setAboutIcon(global::javax.swing.Icon aboutIcon)
		{
			this.aboutIcon = aboutIcon;
			bool result;
			if (this.aboutIcon == null)
			{
				global::java.net.URL resource = this.properties.getResource("DEFAULT_ABOUT_ICON");
				if (resource != null)
				{
					this.aboutIcon = new global::javax.swing.ImageIcon(resource);
				}
				else
				{
					this.aboutIcon = new global::javax.swing.ImageIcon();
				}
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Looks the path up through the class loader of the component's class, so component must
		/// already be assigned; the constructors set it first. On a miss an existing icon is kept.
		/// Only a null icon falls back to the default. Example: a missing path on a fresh listener
		/// gives the default icon, while a later missing path leaves the current icon unchanged.
		/// </summary>
		public virtual bool setAboutIcon(string aboutIconPath)
		{
			global::java.net.URL url = global::java.lang.Object.instancehelper_getClass(this.component).getClassLoader(global::es.quatavan.welvinia.renvilor.gui.AboutListener.getCallerId()).getResource(aboutIconPath);
			bool result;
			if (url != null)
			{
				this.aboutIcon = new global::javax.swing.ImageIcon(url);
				result = true;
			}
			else
			{
				if (this.aboutIcon == null)
				{
					url = this.properties.getResource("DEFAULT_ABOUT_ICON");
					if (url != null)
					{
						this.aboutIcon = new global::javax.swing.ImageIcon(url);
					}
					else
					{
						this.aboutIcon = new global::javax.swing.ImageIcon();
					}
				}
				result = false;
			}
			return result;
		}

		public virtual void showAbout()
		{
			// Message type -1 is a plain message, so only the supplied icon is shown. The title is
			// read from the bundle at call time.
			global::javax.swing.JOptionPane.showMessageDialog(this.component, this.aboutMsg, this.properties.getValue("ABOUT_FRAME_TITLE"), -1, this.aboutIcon);
		}

		public AboutListener(global::java.awt.Component component)
		{
			this.properties = new global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::java.lang.Object.instancehelper_getClass(this));
			this.component = component;
			// Built once from the localized DEFAULT_ABOUT_MSG plus a fixed trailer. A later
			// changeLocale does not rebuild this text.
			aboutMsg = new global::java.lang.StringBuilder().append("\tAboutListener\n\n").append(this.properties.getValue("DEFAULT_ABOUT_MSG")).append("\n\n$Revision: 1.7 $ $Date: 2010-01-14 13:59:13 $\n").append("(c) 2002 - 2010 Example Team <team@mail.example>").toString();
			// Passing null forces the default icon lookup described in setAboutIcon.
			this.setAboutIcon((global::javax.swing.Icon)null);
		}

		public AboutListener(global::java.awt.Component component, string aboutMsg, global::javax.swing.Icon aboutIcon)
		{
			this.properties = new global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::java.lang.Object.instancehelper_getClass(this));
			this.component = component;
			this.aboutMsg = aboutMsg;
			// A non-null icon is kept as given, and null falls back to the bundle default.
			this.setAboutIcon(aboutIcon);
		}

		public AboutListener(global::java.awt.Component component, string aboutMsg, string aboutIconPath)
		{
			this.properties = new global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::java.lang.Object.instancehelper_getClass(this));
			this.component = component;
			this.aboutMsg = aboutMsg;
			this.setAboutIcon(aboutIconPath);
		}

		public virtual void actionPerformed(global::java.awt.@event.ActionEvent actionEvent)
		{
			this.showAbout();
		}

		public virtual void setAboutMessage(string aboutMsg)
		{
			this.aboutMsg = aboutMsg;
		}

		public virtual string getAboutMessage()
		{
			return this.aboutMsg;
		}

		public virtual global::javax.swing.Icon getAboutIcon()
		{
			return this.aboutIcon;
		}

		/// <summary>
		/// Affects later bundle lookups such as the dialog title in showAbout, not the message or
		/// icon already stored.
		/// </summary>
		public virtual void changeLocale(global::java.util.Locale locale)
		{
			this.properties.setLocale(locale);
		}

		private static global::ikvm.@internal.CallerID getCallerId()
		{
			if (global::es.quatavan.welvinia.renvilor.gui.AboutListener.callerId == null)
			{
				global::es.quatavan.welvinia.renvilor.gui.AboutListener.callerId = new global::es.quatavan.welvinia.renvilor.gui.AboutListener.CallerIdImpl();
			}
			return global::es.quatavan.welvinia.renvilor.gui.AboutListener.callerId;
		}

		private sealed class CallerIdImpl : global::ikvm.@internal.CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
	/// <summary>
	/// Base for table models: subclasses supply the row count, column count and cell values. Every
	/// other feature defaults to off (unnamed, read-only, fixed rows). The matching mutators throw
	/// UnsupportedOperationException, so callers should check the is/are flag before calling them.
	/// </summary>
	public abstract class AbstractButtonedTablePanelModel : object, global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanelModel
	{

		/// <summary>
		/// Maps a null cell to an empty string, so text and tooltips built from it are never null.
		/// </summary>
		public virtual string getCellText(int row, int column)
		{
			object cellValue = this.getCellValue(row, column);
			string result;
			if (cellValue != null)
			{
				result = global::java.lang.Object.instancehelper_toString(cellValue);
			}
			else
			{
				result = "";
			}
			return result;
		}

		public abstract int getRowCount();

		public abstract object getCellValue(int row, int column);

		public abstract int getColumnCount();

		protected internal AbstractButtonedTablePanelModel()
		{
		}

		public virtual bool isNamed()
		{
			return false;
		}

		public virtual bool isNamedEditable()
		{
			return false;
		}

		public virtual string getName()
		{
			throw new global::java.lang.UnsupportedOperationException();
		}

		public virtual void setName(string name)
		{
			throw new global::java.lang.UnsupportedOperationException();
		}

		/// <summary>
		/// Reports the runtime class of the value in row 0 only. Example: if row 0, column 2 holds
		/// an Integer, the result is Integer. An empty table, or null in row 0, gives Object.
		/// Values in later rows are not examined.
		/// </summary>
		public virtual global::java.lang.Class getColumnClass(int column)
		{
			global::java.lang.Class result;
			if (this.getRowCount() > 0)
			{
				object cellValue = this.getCellValue(0, column);
				if (cellValue != null)
				{
					result = global::java.lang.Object.instancehelper_getClass(cellValue);
				}
				else
				{
					result = global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(object).TypeHandle);
				}
			}
			else
			{
				result = global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(object).TypeHandle);
			}
			return result;
		}

		public virtual global::javax.swing.table.TableCellEditor getColumnEditor(int column)
		{
			throw new global::java.lang.UnsupportedOperationException();
		}

		public virtual bool isColumnEditable(int column)
		{
			return false;
		}

		public virtual int getColumnSize(int column)
		{
			// The same fixed size for every column unless a subclass overrides it.
			return 70;
		}

		public virtual string getColumnHeader(int column)
		{
			// The header is the column index in decimal, e.g. column 3 gives "3"; the tooltip
			// below does the same.
			return global::java.lang.Integer.toString(column);
		}

		public virtual string getColumnHeaderToolTipText(int column)
		{
			return global::java.lang.Integer.toString(column);
		}

		public virtual string getCellToolTipText(int row, int column)
		{
			// The tooltip repeats the cell text, so a null cell gets an empty tooltip.
			return this.getCellText(row, column);
		}

		public virtual bool isCellEditable(int row, int column)
		{
			return false;
		}

		public virtual void setCellValue(object value, int row, int column)
		{
			throw new global::java.lang.UnsupportedOperationException();
		}

		public virtual bool areRowsEditable()
		{
			return false;
		}

		public virtual void addRow()
		{
			throw new global::java.lang.UnsupportedOperationException();
		}

		public virtual void removeRow(int row)
		{
			throw new global::java.lang.UnsupportedOperationException();
		}

		public virtual bool areRowsMovable()
		{
			return false;
		}

		public virtual void moveRow(int sourceRow, int targetRow)
		{
			throw new global::java.lang.UnsupportedOperationException();
		}

		public virtual bool areRowsSortable()
		{
			return false;
		}

		public virtual void sortRows()
		{
			throw new global::java.lang.UnsupportedOperationException();
		}
	}
	/// <summary>
	/// Table cell editor built on an editable combo box. It commits the value by calling
	/// stopCellEditing when focus moves away from both the combo and the table, or when the combo's
	/// popup closes.
	/// </summary>
	[Serializable]
	public abstract class AbstractComboBoxTableCellEditor : global::javax.swing.DefaultCellEditor, global::java.awt.@event.FocusListener, global::java.util.EventListener, global::javax.swing.@event.PopupMenuListener
	{
		private const long serialVersionUID = 1L;

		/// <summary>
		/// The table from the most recent getTableCellEditorComponent call. It stays null until the
		/// first edit, which the popup handlers check.
		/// </summary>
		private global::javax.swing.JTable table;

		public AbstractComboBoxTableCellEditor() : base(new global::javax.swing.JComboBox())
		{
			global::javax.swing.JComboBox comboBox = (global::javax.swing.JComboBox)this.getComponent();
			comboBox.setEditable(true);
			// The pattern shows up to six fraction digits and drops trailing zeros, e.g.
			// 3.14159265 appears as 3.141593 and 2.0 as 2.
			global::es.quatavan.welvinia.renvilor.gui.FormattedComboBoxEditor formattedComboBoxEditor = new global::es.quatavan.welvinia.renvilor.gui.FormattedComboBoxEditor(new global::java.text.DecimalFormat("#.######"));
			global::javax.swing.JFormattedTextField formattedEditor = formattedComboBoxEditor.getFormattedEditor();
			// 0 is SwingConstants.CENTER, so typed values are centred in the cell.
			formattedEditor.setHorizontalAlignment(0);
			comboBox.setEditor(formattedComboBoxEditor);
		}

		public AbstractComboBoxTableCellEditor(global::javax.swing.JComboBox comboBox) : base(comboBox)
		{
			global::javax.swing.ComboBoxEditor editor = comboBox.getEditor();
			// Only a FormattedComboBoxEditor gets centred; any other editor is left as supplied.
			if (editor is global::es.quatavan.welvinia.renvilor.gui.FormattedComboBoxEditor)
			{
				global::es.quatavan.welvinia.renvilor.gui.FormattedComboBoxEditor formattedComboBoxEditor = (global::es.quatavan.welvinia.renvilor.gui.FormattedComboBoxEditor)editor;
				global::javax.swing.JFormattedTextField formattedEditor = formattedComboBoxEditor.getFormattedEditor();
				formattedEditor.setHorizontalAlignment(0);
			}
		}

		public override global::java.awt.Component getTableCellEditorComponent(global::javax.swing.JTable table, object value, bool isSelected, int row, int column)
		{
			global::javax.swing.JComboBox comboBox = (global::javax.swing.JComboBox)base.getTableCellEditorComponent(table, value, isSelected, row, column);
			this.table = table;
			comboBox.setLocale(table.getLocale());
			// Removing before adding keeps this editor registered once, even though the same combo
			// is handed out for every cell edited.
			comboBox.removeFocusListener(this);
			comboBox.addFocusListener(this);
			comboBox.removePopupMenuListener(this);
			comboBox.addPopupMenuListener(this);
			return comboBox;
		}

		public virtual void focusGained(global::java.awt.@event.FocusEvent @event)
		{
		}

		/// <summary>
		/// Focus passing to the table itself does not stop editing here. Any other destination,
		/// including none, commits the value.
		/// </summary>
		public virtual void focusLost(global::java.awt.@event.FocusEvent @event)
		{
			if (this.table != @event.getOppositeComponent())
			{
				this.stopCellEditing();
			}
		}

		public virtual void popupMenuCanceled(global::javax.swing.@event.PopupMenuEvent @event)
		{
			if (this.table != null)
			{
				this.stopCellEditing();
			}
		}

		/// <summary>
		/// Closing the popup commits the chosen value right away rather than waiting for focus to
		/// leave.
		/// </summary>
		public virtual void popupMenuWillBecomeInvisible(global::javax.swing.@event.PopupMenuEvent @event)
		{
			if (this.table != null)
			{
				this.stopCellEditing();
			}
		}

		public virtual void popupMenuWillBecomeVisible(global::javax.swing.@event.PopupMenuEvent @event)
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		protected AbstractComboBoxTableCellEditor(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
	/// <summary>
	/// Jumps to the first page. Each Go* listener acts only while its menu item is enabled, which
	/// is the only bound on currentPage in these handlers. Each refreshes the frame's item states
	/// for the new index before the page is shown.
	/// </summary>
	internal sealed class GoFirstListener : object, global::java.awt.@event.ActionListener
	{
		internal global::es.quatavan.welvinia.renvilor.gui.BrowserFrame frame;

		public void actionPerformed(global::java.awt.@event.ActionEvent a)
		{
			if (this.frame.firstItem.isEnabled())
			{
				this.frame.currentPage = 0;
				this.frame.updateActions();
				this.frame.showCurrentPage();
			}
		}

		internal GoFirstListener(global::es.quatavan.welvinia.renvilor.gui.BrowserFrame a)
		{
			this.frame = a;
		}
	}
	internal sealed class GoPreviousListener : object, global::java.awt.@event.ActionListener
	{
		internal global::es.quatavan.welvinia.renvilor.gui.BrowserFrame frame;

		public void actionPerformed(global::java.awt.@event.ActionEvent a)
		{
			if (this.frame.previousItem.isEnabled())
			{
				// No range check here; e.g. page 3 becomes 2, and staying above zero depends on
				// previousItem being disabled on the first page.
				this.frame.currentPage--;
				this.frame.updateActions();
				this.frame.showCurrentPage();
			}
		}

		internal GoPreviousListener(global::es.quatavan.welvinia.renvilor.gui.BrowserFrame a)
		{
			this.frame = a;
		}
	}
	internal sealed class GoNextListener : object, global::java.awt.@event.ActionListener
	{
		internal global::es.quatavan.welvinia.renvilor.gui.BrowserFrame frame;

		public void actionPerformed(global::java.awt.@event.ActionEvent a)
		{
			if (this.frame.nextItem.isEnabled())
			{
				// Likewise unbounded here, relying on nextItem's enabled state at the last page.
				this.frame.currentPage++;
				this.frame.updateActions();
				this.frame.showCurrentPage();
			}
		}

		internal GoNextListener(global::es.quatavan.welvinia.renvilor.gui.BrowserFrame a)
		{
			this.frame = a;
		}
	}
	internal sealed class GoLastListener : object, global::java.awt.@event.ActionListener
	{
		internal global::es.quatavan.welvinia.renvilor.gui.BrowserFrame frame;

		public void actionPerformed(global::java.awt.@event.ActionEvent a)
		{
			if (this.frame.lastItem.isEnabled())
			{
				// The last index is size minus one, e.g. 5 pages gives index 4.
				this.frame.currentPage = this.frame.pages.size() - 1;
				this.frame.updateActions();
				this.frame.showCurrentPage();
			}
		}

		internal GoLastListener(global::es.quatavan.welvinia.renvilor.gui.BrowserFrame a)
		{
			this.frame = a;
		}
	}
	internal sealed class GoHomeListener : object, global::java.awt.@event.ActionListener
	{
		internal global::es.quatavan.welvinia.renvilor.gui.BrowserFrame frame;

		public void actionPerformed(global::java.awt.@event.ActionEvent a)
		{
			// Shows an information dialog (type 1) with localized title and text, parented to the
			// last-page item. The current page is left unchanged.
			global::javax.swing.JOptionPane.showMessageDialog(this.frame.lastItem, this.frame.properties.getValue("WELVINIA_HOME_MSG"), this.frame.properties.getValue("WELVINIA_HOME_TITLE"), 1);
		}

		internal GoHomeListener(global::es.quatavan.welvinia.renvilor.gui.BrowserFrame a)
		{
			this.frame = a;
		}
	}
}
