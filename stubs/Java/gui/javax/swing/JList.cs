// Headless stand-ins for javax.swing.JList, ListCellRenderer, Scrollable and DefaultListCellRenderer (Swing): a list view over a real ListModel with a working selection model.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using javax.swing.@event;

namespace javax.swing
{
	public interface ListCellRenderer
	{
		Component getListCellRendererComponent(JList list, object value, int index, bool isSelected, bool cellHasFocus);
	}

	[Serializable]
	public class JList : JComponent, Scrollable
	{
		public const int VERTICAL = 0, VERTICAL_WRAP = 1, HORIZONTAL_WRAP = 2;
		ListModel dataModel; ListSelectionModel selectionModel; ListCellRenderer cellRenderer = new DefaultListCellRenderer();
		int visibleRowCount = 8, fixedCellWidth = -1, fixedCellHeight = -1, layoutOrientation;
		Color selectionForeground = Color.black, selectionBackground = new Color(0xb8cfe5);
		bool dragEnabled;
		readonly SelectionForwarder forwarder;

		public JList() : this(new EmptyModel()) { }
		public JList(object[] listData) : this(new ArrayModel(listData)) { }
		public JList(java.util.Vector listData) : this(new ArrayModel(toArray(listData))) { }
		public JList(ListModel dataModel)
		{
			if (dataModel == null) throw new java.lang.IllegalArgumentException("dataModel must be non null");
			forwarder = new SelectionForwarder(this); background = Color.white;
			this.dataModel = dataModel;
			setSelectionModel(new DefaultListSelectionModel());
			opaque = true;
		}
		protected JList(SerializationInfo info, StreamingContext context) : base(info, context) { }
		static object[] toArray(java.util.Vector v) { var a = new object[v.size()]; for (int i = 0; i < a.Length; i++) a[i] = v.get(i); return a; }

		public virtual ListModel getModel() => dataModel;
		public virtual void setModel(ListModel model)
		{
			if (model == null) throw new java.lang.IllegalArgumentException("model must be non null");
			ListModel old = dataModel; dataModel = model;
			firePropertyChange("model", old, model);
			clearSelection();
		}
		public virtual void setListData(object[] listData) => setModel(new ArrayModel(listData));
		public virtual void setListData(java.util.Vector listData) => setModel(new ArrayModel(toArray(listData)));
		public virtual ListSelectionModel getSelectionModel() => selectionModel;
		public virtual void setSelectionModel(ListSelectionModel m)
		{
			if (m == null) throw new java.lang.IllegalArgumentException("selectionModel must be non null");
			selectionModel?.removeListSelectionListener(forwarder);
			ListSelectionModel old = selectionModel; selectionModel = m; m.addListSelectionListener(forwarder);
			firePropertyChange("selectionModel", old, m);
		}
		public virtual ListCellRenderer getCellRenderer() => cellRenderer;
		public virtual void setCellRenderer(ListCellRenderer r) { ListCellRenderer old = cellRenderer; cellRenderer = r; firePropertyChange("cellRenderer", old, r); }
		public virtual void setPrototypeCellValue(object v) { }
		public virtual int getVisibleRowCount() => visibleRowCount;
		public virtual void setVisibleRowCount(int n) { int old = visibleRowCount; visibleRowCount = Math.Max(0, n); firePropertyChange("visibleRowCount", old, visibleRowCount); }
		public virtual void setFixedCellWidth(int w) { fixedCellWidth = w; }
		public virtual int getFixedCellWidth() => fixedCellWidth;
		public virtual void setFixedCellHeight(int h) { fixedCellHeight = h; }
		public virtual int getFixedCellHeight() => fixedCellHeight;
		public virtual void setLayoutOrientation(int o) { layoutOrientation = o; }
		public virtual int getLayoutOrientation() => layoutOrientation;
		public virtual Color getSelectionForeground() => selectionForeground;
		public virtual void setSelectionForeground(Color c) { Color old = selectionForeground; selectionForeground = c; firePropertyChange("selectionForeground", old, c); }
		public virtual Color getSelectionBackground() => selectionBackground;
		public virtual void setSelectionBackground(Color c) { Color old = selectionBackground; selectionBackground = c; firePropertyChange("selectionBackground", old, c); }
		public virtual void setDragEnabled(bool b) { dragEnabled = b; }
		public virtual bool getDragEnabled() => dragEnabled;
		public virtual void ensureIndexIsVisible(int index) { }
		public virtual int getFirstVisibleIndex() => dataModel.getSize() > 0 ? 0 : -1;
		public virtual int getLastVisibleIndex() => Math.Min(dataModel.getSize(), visibleRowCount) - 1;

		int cellH() => fixedCellHeight > 0 ? fixedCellHeight : 16;
		public virtual int locationToIndex(Point p) { int n = dataModel.getSize(); return n == 0 ? -1 : Math.Max(0, Math.Min(n - 1, p.y / cellH())); }
		public virtual Point indexToLocation(int index) => index >= 0 && index < dataModel.getSize() ? new Point(0, index * cellH()) : null;
		public virtual Rectangle getCellBounds(int index0, int index1)
		{
			int lo = Math.Min(index0, index1), hi = Math.Max(index0, index1);
			if (lo < 0 || hi >= dataModel.getSize()) return null;
			return new Rectangle(0, lo * cellH(), Math.Max(width, 1), (hi - lo + 1) * cellH());
		}

		public virtual int getSelectionMode() => selectionModel.getSelectionMode();
		public virtual void setSelectionMode(int mode) => selectionModel.setSelectionMode(mode);
		public virtual void clearSelection() => selectionModel.clearSelection();
		public virtual bool isSelectionEmpty() => selectionModel.isSelectionEmpty();
		public virtual bool isSelectedIndex(int index) => selectionModel.isSelectedIndex(index);
		public virtual int getMinSelectionIndex() => selectionModel.getMinSelectionIndex();
		public virtual int getMaxSelectionIndex() => selectionModel.getMaxSelectionIndex();
		public virtual int getAnchorSelectionIndex() => selectionModel.getAnchorSelectionIndex();
		public virtual int getLeadSelectionIndex() => selectionModel.getLeadSelectionIndex();
		public virtual void setSelectionInterval(int anchor, int lead) => selectionModel.setSelectionInterval(anchor, lead);
		public virtual void addSelectionInterval(int anchor, int lead) => selectionModel.addSelectionInterval(anchor, lead);
		public virtual void removeSelectionInterval(int index0, int index1) => selectionModel.removeSelectionInterval(index0, index1);
		public virtual void setValueIsAdjusting(bool b) => selectionModel.setValueIsAdjusting(b);
		public virtual bool getValueIsAdjusting() => selectionModel.getValueIsAdjusting();
		public virtual int getSelectedIndex() => getMinSelectionIndex();
		public virtual void setSelectedIndex(int index) { if (index >= dataModel.getSize()) return; selectionModel.setSelectionInterval(index, index); }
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
		public virtual java.util.List getSelectedValuesList() { var l = new java.util.ArrayList(); foreach (var o in getSelectedValues()) l.add(o); return l; }
		public virtual object getSelectedValue() { int i = getMinSelectionIndex(); return i == -1 || i >= dataModel.getSize() ? null : dataModel.getElementAt(i); }
		public virtual void setSelectedValue(object anObject, bool shouldScroll)
		{
			if (anObject == null) { setSelectedIndex(-1); return; }
			for (int i = 0; i < dataModel.getSize(); i++) if (java.lang.Object.instancehelper_equals(anObject, dataModel.getElementAt(i))) { setSelectedIndex(i); return; }
			setSelectedIndex(-1);
		}
		public virtual void addListSelectionListener(ListSelectionListener l) => addL(typeof(ListSelectionListener), l);
		public virtual void removeListSelectionListener(ListSelectionListener l) => removeL(typeof(ListSelectionListener), l);
		public virtual ListSelectionListener[] getListSelectionListeners() => getL<ListSelectionListener>();
		protected virtual void fireSelectionValueChanged(int firstIndex, int lastIndex, bool isAdjusting)
		{
			var e = new ListSelectionEvent(this, firstIndex, lastIndex, isAdjusting);
			foreach (var l in getL<ListSelectionListener>()) l.valueChanged(e);
		}
		public virtual Dimension getPreferredScrollableViewportSize() => new Dimension(Math.Max(width, 100), visibleRowCount * cellH());
		internal override Dimension computePreferredSize() => new Dimension(Math.Max(width, 100), dataModel.getSize() * cellH());

		sealed class SelectionForwarder : java.lang.Object, ListSelectionListener
		{
			readonly JList list;
			internal SelectionForwarder(JList l) { list = l; }
			public void valueChanged(ListSelectionEvent e) => list.fireSelectionValueChanged(e.getFirstIndex(), e.getLastIndex(), e.getValueIsAdjusting());
		}
		sealed class EmptyModel : AbstractListModel { public override int getSize() => 0; public override object getElementAt(int i) => throw new java.lang.IndexOutOfBoundsException("No Data Model"); }
		sealed class ArrayModel : AbstractListModel
		{
			readonly object[] data;
			internal ArrayModel(object[] d) { data = d; }
			public override int getSize() => data.Length;
			public override object getElementAt(int i) => data[i];
		}
	}

	public interface Scrollable
	{
		Dimension getPreferredScrollableViewportSize();
	}

	[Serializable]
	public class DefaultListCellRenderer : JLabel, ListCellRenderer
	{
		public DefaultListCellRenderer() { opaque = true; }
		protected DefaultListCellRenderer(SerializationInfo info, StreamingContext context) : base(info, context) { }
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
		[Serializable]
		public class UIResource : DefaultListCellRenderer { public UIResource() { } protected UIResource(SerializationInfo info, StreamingContext context) : base(info, context) { } }
	}
}
