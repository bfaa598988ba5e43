/*
 * Edits a map of node properties as a table with one row per key. rowPropertyRelations maps each
 * row number to its key in the order the map's key iterator gives. upDateIndexes rebuilds that
 * mapping after a map is loaded, after a rename that collides with an existing key, and after a
 * removal. Edits go straight into the given map, and getDialogContentElement returns that same
 * map.
 */
using System;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	
	
	public class NodePropertiesInputDialog
		: AbstractContentElementInputDialog
	{
		protected internal override AbstractContentElementInputDialog.AbstractContentElementTableModel  buildTableModel()
		{
			return new NodePropertiesInputDialog.NodePropertiesElementTableModel(this);
		}
		
		protected internal override void  setDialogContentElement(object nodeProperties)
		{
			// The index is rebuilt right after the map is stored because row numbers follow its
			// keys, so the table model must already exist.
			this.nodeProperties = (java.util.Map) nodeProperties;
			((NodePropertiesInputDialog.NodePropertiesElementTableModel) table.getModel()).upDateIndexes();
		}
		
		protected internal override object  getDialogContentElement()
		{
			return nodeProperties;
		}
		
		public NodePropertiesInputDialog()
		{
			properties.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ikvm.runtime.Util.getClassFromTypeHandle(typeof(AbstractContentElementInputDialog).TypeHandle)));
			nodeProperties = null;
		}
		
		protected internal java.util.Map nodeProperties;
		
		public class NodePropertiesElementTableModel : AbstractContentElementInputDialog.AbstractContentElementTableModel
		{
			protected internal java.util.Map rowPropertyRelations;
			
			internal NodePropertiesInputDialog dialog;
			
			public virtual void  upDateIndexes()
			{
				// Rows are numbered from 0 in key iteration order, so rebuilding can renumber rows
				// if that order changes. A null map leaves the table empty.
				rowPropertyRelations.clear();
				if (dialog.nodeProperties != null)
				{
					java.util.Iterator propertyIterator = dialog.nodeProperties.keySet().iterator();
					int index = 0;
					while (true)
					{
						if (!propertyIterator.hasNext())
						{
							break;
						}
						string property = (string) propertyIterator.next();
						rowPropertyRelations.put(new java.lang.Integer(index), property);
						index++;
					}
				}
				
			}
			
			protected internal override object  getIdentifier(int row)
			{
				return rowPropertyRelations.get(new java.lang.Integer(row));
			}
			
			public NodePropertiesElementTableModel(NodePropertiesInputDialog npid)
				: base(npid)
			{
				dialog = npid;
				rowPropertyRelations = new java.util.HashMap();
				// nodeProperties is still null when the base builds the model, so the table starts
				// empty.
				upDateIndexes();
			}
			
			public override int getRowCount()
			{
				return rowPropertyRelations.size();
			}
			
			protected internal override object  getValue(int row)
			{
				return dialog.nodeProperties.get(getIdentifier(row));
			}
			
			/// <summary>
			/// Renaming keeps the value and, unless another key is replaced, the row number; an
			/// existing key with the new name is overwritten.
			/// </summary>
			protected internal override void  setIdentifier(object identifier, int row)
			{
				string newName = (string) identifier;
				string oldName = (string) getIdentifier(row);
				bool changed;
				if (!oldName.Equals((object) newName))
				{
					changed = true;
				}
				else
				{
					changed = false;
				}
				if (changed)
				{
					// oldName must not be null here; equality is called on it.
					object value = dialog.nodeProperties.remove(oldName);
					dialog.nodeProperties.put(newName, value);
					// A smaller map means the new name replaced an existing key. Example: with
					// keys a and b, renaming a to b leaves one key, so rows are rebuilt and the
					// whole table is refreshed.
					if (rowPropertyRelations.size() != dialog.nodeProperties.size())
					{
						upDateIndexes();
						fireTableDataChanged();
						return;
					}
					rowPropertyRelations.put(new java.lang.Integer(row), newName);
					fireTableCellUpdated(row, 0);
				}
			}
			
			protected internal override void  setValue(object value, int row)
			{
				string key = (string) getIdentifier(row);
				object current = dialog.nodeProperties.get(key);
				// The comparison is by reference. Column 1 is refreshed as well when the value's
				// class changes or either value is null.
				if (current != value)
				{
					dialog.nodeProperties.put(key, value);
					fireTableCellUpdated(row, 2);
					bool sameType;
					if (value == null || current == null)
					{
						sameType = false;
					}
					else
					{
						sameType = object.ReferenceEquals(value.GetType(), current.GetType());
					}
					if (!sameType)
					{
						fireTableCellUpdated(row, 1);
					}
				}
			}
			
			public override void  addRow()
			{
				int number = 0;
				// Numbers 0, 1, 2 and so on are tried in turn until the formatted name is unused.
				// Example: if the names for 0 and 1 exist, the one for 2 is taken.
				string name = dialog.properties.getValue("DEFAULT_PROPERTYNAME_ID", new object[] { new java.lang.Integer(number) });
				while (true)
				{
					if (!dialog.nodeProperties.containsKey(name))
					{
						break;
					}
					number++;
					name = dialog.properties.getValue("DEFAULT_PROPERTYNAME_ID", new object[] { new java.lang.Integer(number) });
				}
				
				// The size before the put is the index just past the last row, so the new row is
				// appended with a null value.
				int newRow = dialog.nodeProperties.size();
				rowPropertyRelations.put(new java.lang.Integer(newRow), name);
				dialog.nodeProperties.put(name, null);
				fireTableRowsInserted(newRow, newRow);
			}
			
			public override void  removeRow(int row)
			{
				string name = (string) rowPropertyRelations.remove(new java.lang.Integer(row));
				dialog.nodeProperties.remove(name);
				// Rows after the removed one shift down by one, so the whole mapping is rebuilt
				// rather than patched.
				upDateIndexes();
				fireTableDataChanged();
			}
		}
	}
}
