/*
 * Edits a java.util.List of content elements in a table, using each row's index as its identifier
 * and the element as its value. The dialog holds the list given to setDialogContentElement. The
 * nested table model reads and mutates that same list and fires table events after each change.
 * While the list is null, the table shows zero rows.
 */
namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	using global::es.quatavan.welvinia.renvilor.properties;
	using global::ikvm.@internal;
	using global::java.awt;
	using global::java.awt.@event;
	using global::java.awt.image;
	using global::java.beans;
	using global::java.io;
	using global::java.lang;
	using global::java.text;
	using global::javax.swing;
	using global::javax.swing.@event;
	using global::javax.swing.table;

	using System;
	using System.Resources;

	public class ContentListInputDialog : AbstractContentElementInputDialog
	{
		public class ContentListElementTableModel : AbstractContentElementInputDialog.AbstractContentElementTableModel
		{
			internal ContentListInputDialog dialog;

			public ContentListElementTableModel(ContentListInputDialog clid) : base(clid)
			{
				dialog = clid;
			}

			public override int getRowCount()
			{
				if (dialog.list == null)
				{
					return 0;
				}
				return dialog.list.size();
			}

			protected internal override object getIdentifier(int row)
			{
				return new Integer(row);
			}

			protected internal override object getValue(int row)
			{
				return dialog.list.get(row);
			}

			protected internal override void setIdentifier(object identifier, int row)
			{
				int target = ((Number)identifier).intValue();
				// The new index is clamped into the list's range. For example, with size 4 and
				// identifier 9, min(9,3) gives 3 and max(0,3) keeps 3, so row 1 moves to the end.
				target = global::java.lang.Math.min(target, dialog.list.size() - 1);
				target = global::java.lang.Math.max(0, target);
				if (target != row)
				{
					object element = dialog.list.remove(row);
					dialog.list.add(target, element);
					// Every row between the old and new positions shifts, so that whole span is
					// reported as updated.
					if (target < row)
					{
						fireTableRowsUpdated(target, row);
					}
					else
					{
						fireTableRowsUpdated(row, target);
					}
				}
			}

			protected internal override void setValue(object value, int row)
			{
				object old = dialog.list.get(row);
				// Compares by reference, so replacing an element with itself fires nothing.
				if (old != value)
				{
					dialog.list.remove(row);
					dialog.list.add(row, value);
					fireTableCellUpdated(row, 2);
					// Column 1 is also refreshed when either value is null or the element's
					// runtime type changes.
					if (value == null || old == null || value.GetType() != old.GetType())
					{
						fireTableCellUpdated(row, 1);
					}
				}
			}

			public override void addRow()
			{
				// The size taken before appending equals the index of the new null placeholder
				// row.
				int row = dialog.list.size();
				dialog.list.add(null);
				fireTableRowsInserted(row, row);
			}

			public override void removeRow(int row)
			{
				dialog.list.remove(row);
				fireTableRowsDeleted(row, row);
			}
		}

		protected internal global::java.util.List list;

		public ContentListInputDialog()
		{
			// Sets up a fallback resource bundle built from AbstractContentElementInputDialog, so
			// this dialog can also resolve that class's properties.
			properties.setGrandParent(new DoubleResourceBundle(ClassLiteral<AbstractContentElementInputDialog>.Value));
			list = null;
		}

		protected internal override AbstractContentElementInputDialog.AbstractContentElementTableModel buildTableModel()
		{
			return new ContentListElementTableModel(this);
		}

		protected internal override void setDialogContentElement(object list)
		{
			this.list = (global::java.util.List)list;
		}

		protected internal override object getDialogContentElement()
		{
			return list;
		}
	}
}
