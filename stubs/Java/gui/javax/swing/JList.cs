// Headless stand-ins for javax.swing.JList, ListCellRenderer, Scrollable and DefaultListCellRenderer (Swing): a list view over a real ListModel with a working selection model.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using javax.swing.@event;

namespace javax.swing
{
	/// <summary>
	/// Wraps a ListModel and a DefaultListSelectionModel, forwards the selection model's events to
	/// the list's own listeners, and keeps a JLabel-based default cell renderer.
	/// </summary>
	public interface ListCellRenderer
	{
		Component getListCellRendererComponent(JList list, object value, int index, bool isSelected, bool cellHasFocus);
	}

	[Serializable]
	public class JList : JComponent, Scrollable
	{
		ListModel dataModel; ListSelectionModel selectionModel; ListCellRenderer cellRenderer = new DefaultListCellRenderer();
		int fixedCellHeight = -1, visibleRowCount = 8;
		Color selectionForeground = Color.black, selectionBackground = new Color(0xb8cfe5);
		readonly SelectionForwarder forwarder;

		public JList(ListModel dataModel)
		{
			if (dataModel == null) throw new java.lang.IllegalArgumentException("dataModel must be non null");
			forwarder = new SelectionForwarder(this); background = Color.white;
			this.dataModel = dataModel;
			setSelectionModel(new DefaultListSelectionModel());
			opaque = true;
		}

		public virtual ListModel getModel() => dataModel;
		public virtual void setSelectionModel(ListSelectionModel m)
		{
			if (m == null) throw new java.lang.IllegalArgumentException("selectionModel must be non null");
			selectionModel?.removeListSelectionListener(forwarder);
			ListSelectionModel old = selectionModel; selectionModel = m; m.addListSelectionListener(forwarder);
			firePropertyChange("selectionModel", old, m);
		}
		public virtual void setCellRenderer(ListCellRenderer r) { ListCellRenderer old = cellRenderer; cellRenderer = r; firePropertyChange("cellRenderer", old, r); }
		public virtual Color getSelectionForeground() => selectionForeground;
		public virtual Color getSelectionBackground() => selectionBackground;

		/// <summary>
		/// Rows count as 16 pixels unless a fixed cell height is set, whereas Swing asks the cell
		/// renderer for row heights.
		/// </summary>
		int cellH() => fixedCellHeight > 0 ? fixedCellHeight : 16;

		public virtual int[] getSelectedIndices()
		{
			var r = new List<int>(); int min = selectionModel.getMinSelectionIndex(), max = selectionModel.getMaxSelectionIndex();
			if (min < 0) return new int[0];
			for (int i = min; i <= max; i++) if (selectionModel.isSelectedIndex(i)) r.Add(i);
			return r.ToArray();
		}
		public virtual void setSelectedIndices(int[] indices)
		{
			selectionModel.clearSelection();
			int size = dataModel.getSize();
			foreach (int i in indices) if (i < size) selectionModel.addSelectionInterval(i, i);
		}
		public virtual object[] getSelectedValues()
		{
			var r = new List<object>(); int size = dataModel.getSize();
			foreach (int i in getSelectedIndices()) if (i < size) r.Add(dataModel.getElementAt(i));
			return r.ToArray();
		}
		public virtual bool isSelectionEmpty() => selectionModel.isSelectionEmpty();
		/// <summary>
		/// An index past the model's end gives null here, whereas Swing passes it to the model.
		/// </summary>
		public virtual object getSelectedValue() { int i = selectionModel.getMinSelectionIndex(); return i < 0 || i >= dataModel.getSize() ? null : dataModel.getElementAt(i); }
		public virtual void setSelectedIndex(int index) { if (index < dataModel.getSize()) selectionModel.setSelectionInterval(index, index); }
		public virtual void setSelectionMode(int selectionMode) => selectionModel.setSelectionMode(selectionMode);
		public virtual void setVisibleRowCount(int visibleRowCount) { int old = this.visibleRowCount; this.visibleRowCount = Math.Max(0, visibleRowCount); firePropertyChange("visibleRowCount", old, this.visibleRowCount); }
		// headless: there is no viewport to scroll
		public virtual void ensureIndexIsVisible(int index) { }
		public virtual void addListSelectionListener(ListSelectionListener l) => addL(typeof(ListSelectionListener), l);
		public virtual void removeListSelectionListener(ListSelectionListener l) => removeL(typeof(ListSelectionListener), l);
		protected virtual void fireSelectionValueChanged(int firstIndex, int lastIndex, bool isAdjusting)
		{
			var e = new ListSelectionEvent(this, firstIndex, lastIndex, isAdjusting);
			foreach (var l in getL<ListSelectionListener>()) l.valueChanged(e);
		}
		internal override Dimension computePreferredSize() => new Dimension(Math.Max(width, 100), dataModel.getSize() * cellH());

		sealed class SelectionForwarder : java.lang.Object, ListSelectionListener
		{
			readonly JList list;
			internal SelectionForwarder(JList l) { list = l; }
			public void valueChanged(ListSelectionEvent e) => list.fireSelectionValueChanged(e.getFirstIndex(), e.getLastIndex(), e.getValueIsAdjusting());
		}
	}

	public interface Scrollable
	{
	}

	[Serializable]
	public class DefaultListCellRenderer : JLabel, ListCellRenderer
	{
		public DefaultListCellRenderer() { opaque = true; }
		protected DefaultListCellRenderer(SerializationInfo info, StreamingContext context) : base(info, context) { }
		/// <summary>
		/// cellHasFocus is ignored here, whereas Swing's renderer also sets a focus or no-focus
		/// border.
		/// </summary>
		public virtual Component getListCellRendererComponent(JList list, object value, int index, bool isSelected, bool cellHasFocus)
		{
			setComponentOrientation(list.getComponentOrientation());
			setBackground(isSelected ? list.getSelectionBackground() : list.getBackground());
			setForeground(isSelected ? list.getSelectionForeground() : list.getForeground());
			if (value is Icon i) { setIcon(i); setText(""); }
			else { setIcon(null); setText(value == null ? "" : java.lang.Object.instancehelper_toString(value)); }
			setEnabled(list.isEnabled());
			setFont(list.getFont());
			return this;
		}
	}
}
