/*
 * Table model for the import pane that keeps a reference to its owning pane and reports the class
 * of each column from the value in its first row.
 */
using System;

using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using ikvm.lang;

using java.lang;
using java.util;
using java.awt;
using javax.swing.table;
using java.io;

using java.awt.@event;
using javax.swing.@event;
using javax.swing;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	[Serializable]
	internal sealed class ImportElementTableModel : DefaultTableModel
	{
		internal ImportElementPane owner;

		internal ImportElementTableModel(ImportElementPane owner, object[] columnNames, int rowCount)
			: base(columnNames, rowCount)
		{
			this.owner = owner;
		}

		public override Class getColumnClass(int columnIndex)
		{
			// Needs at least one row and a non-null value in that column of row 0; a Boolean
			// there, for instance, lets a JTable show the column as check boxes.
			return java.lang.Object.instancehelper_getClass(getValueAt(0, columnIndex));
		}
	}
}
