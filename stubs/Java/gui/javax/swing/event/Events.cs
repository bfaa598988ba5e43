// Stand-ins for the javax.swing.event events and listeners (Swing): change, list data/selection, tree model/selection, table model/column model, document, popup menu, hyperlink, cell editor and mouse input, and EventListenerList.
using System;
using System.Collections.Generic;
using java.util;
using javax.swing.tree;

namespace javax.swing.@event
{
	[Serializable]
	public class ChangeEvent : EventObject
	{
		public ChangeEvent(object source) : base(source) { }
	}
	public interface ChangeListener : EventListener { void stateChanged(ChangeEvent e); }

	[Serializable]
	public class ListDataEvent : EventObject
	{
		public const int CONTENTS_CHANGED = 0, INTERVAL_ADDED = 1, INTERVAL_REMOVED = 2;
		readonly int type, index0, index1;
		/// <summary>
		/// Keeps the type and the ordered indices, but unlike Swing's ListDataEvent this stub gives
		/// no getType, getIndex0 or getIndex1 to read them back.
		/// </summary>
		public ListDataEvent(object source, int type, int index0, int index1) : base(source) { this.type = type; this.index0 = Math.Min(index0, index1); this.index1 = Math.Max(index0, index1); }
	}
	public interface ListDataListener : EventListener { void intervalAdded(ListDataEvent e); void intervalRemoved(ListDataEvent e); void contentsChanged(ListDataEvent e); }

	[Serializable]
	public class ListSelectionEvent : EventObject
	{
		readonly int firstIndex, lastIndex; readonly bool isAdjusting;
		public ListSelectionEvent(object source, int firstIndex, int lastIndex, bool isAdjusting) : base(source) { this.firstIndex = firstIndex; this.lastIndex = lastIndex; this.isAdjusting = isAdjusting; }
		public virtual int getFirstIndex() => firstIndex;
		public virtual int getLastIndex() => lastIndex;
		public virtual bool getValueIsAdjusting() => isAdjusting;
	}
	public interface ListSelectionListener : EventListener { void valueChanged(ListSelectionEvent e); }

	[Serializable]
	public class TableModelEvent : EventObject
	{
		public const int INSERT = 1, UPDATE = 0, DELETE = -1, HEADER_ROW = -1, ALL_COLUMNS = -1;
		protected internal int type, firstRow, lastRow, column;
		public TableModelEvent(javax.swing.table.TableModel source) : this(source, 0, int.MaxValue, ALL_COLUMNS, UPDATE) { }
		public TableModelEvent(javax.swing.table.TableModel source, int row) : this(source, row, row, ALL_COLUMNS, UPDATE) { }
		public TableModelEvent(javax.swing.table.TableModel source, int firstRow, int lastRow, int column) : this(source, firstRow, lastRow, column, UPDATE) { }
		public TableModelEvent(javax.swing.table.TableModel source, int firstRow, int lastRow, int column, int type) : base(source) { this.firstRow = firstRow; this.lastRow = lastRow; this.column = column; this.type = type; }
		public virtual int getFirstRow() => firstRow;
		public virtual int getLastRow() => lastRow;
		public virtual int getType() => type;
	}
	public interface TableModelListener : EventListener { void tableChanged(TableModelEvent e); }

	[Serializable]
	public class TableColumnModelEvent : EventObject
	{
		protected internal int fromIndex, toIndex;
		public TableColumnModelEvent(javax.swing.table.TableColumnModel source, int from, int to) : base(source) { fromIndex = from; toIndex = to; }
	}
	public interface TableColumnModelListener : EventListener
	{
		void columnAdded(TableColumnModelEvent e); void columnRemoved(TableColumnModelEvent e);
		void columnSelectionChanged(ListSelectionEvent e);
	}

	[Serializable]
	public class TreeModelEvent : EventObject
	{
		protected internal TreePath path;
		protected internal int[] childIndices;
		protected internal object[] children;
		public TreeModelEvent(object source, TreePath path) : this(source, path, null, null) { }
		public TreeModelEvent(object source, object[] path, int[] childIndices, object[] children) : this(source, path == null ? null : new TreePath(path), childIndices, children) { }
		public TreeModelEvent(object source, TreePath path, int[] childIndices, object[] children) : base(source) { this.path = path; this.childIndices = childIndices; this.children = children; }
		public virtual TreePath getTreePath() => path;
		public virtual object[] getChildren() => children == null ? null : (object[])children.Clone();
		public override string toString() => getClass().getName() + " " + path + " " + (childIndices == null ? "" : string.Join(",", childIndices));
	}
	public interface TreeModelListener : EventListener
	{
		void treeNodesChanged(TreeModelEvent e); void treeNodesInserted(TreeModelEvent e); void treeNodesRemoved(TreeModelEvent e); void treeStructureChanged(TreeModelEvent e);
	}

	[Serializable]
	public class TreeSelectionEvent : EventObject
	{
		protected internal TreePath[] paths;
		protected internal bool[] areNew;
		protected internal TreePath oldLeadSelectionPath, newLeadSelectionPath;
		public TreeSelectionEvent(object source, TreePath[] paths, bool[] areNew, TreePath oldLeadSelectionPath, TreePath newLeadSelectionPath) : base(source)
		{ this.paths = paths; this.areNew = areNew; this.oldLeadSelectionPath = oldLeadSelectionPath; this.newLeadSelectionPath = newLeadSelectionPath; }
		public virtual TreePath getPath() => paths[0];
		public virtual TreePath getNewLeadSelectionPath() => newLeadSelectionPath;
		public virtual object cloneWithSource(object newSource) => new TreeSelectionEvent(newSource, paths, areNew, oldLeadSelectionPath, newLeadSelectionPath);
	}
	public interface TreeSelectionListener : EventListener { void valueChanged(TreeSelectionEvent e); }

	public interface DocumentEvent
	{
		int getOffset();
		int getLength();
	}
	public interface DocumentListener : EventListener { void insertUpdate(DocumentEvent e); void removeUpdate(DocumentEvent e); void changedUpdate(DocumentEvent e); }

	[Serializable]
	public class PopupMenuEvent : EventObject
	{
		public PopupMenuEvent(object source) : base(source) { }
	}
	public interface PopupMenuListener : EventListener { void popupMenuWillBecomeVisible(PopupMenuEvent e); void popupMenuWillBecomeInvisible(PopupMenuEvent e); void popupMenuCanceled(PopupMenuEvent e); }

	[Serializable]
	public class HyperlinkEvent : EventObject
	{
		readonly EventType type; readonly java.net.URL url;
		public HyperlinkEvent(object source, EventType type, java.net.URL u) : base(source) { this.type = type; url = u; }
		public virtual EventType getEventType() => type;
		public virtual java.net.URL getURL() => url;

		public sealed class EventType : java.lang.Object
		{
			/// <summary>
			/// Only ACTIVATED is defined in this stub; Swing's HyperlinkEvent.EventType also has
			/// ENTERED and EXITED.
			/// </summary>
			public static readonly EventType ACTIVATED = new EventType("ACTIVATED");
			readonly string n;
			EventType(string n) { this.n = n; }
			public override string toString() => n;
		}
	}
	public interface HyperlinkListener : EventListener { void hyperlinkUpdate(HyperlinkEvent e); }

	public interface CellEditorListener : EventListener { void editingStopped(ChangeEvent e); void editingCanceled(ChangeEvent e); }

	public abstract class MouseInputAdapter : java.awt.@event.MouseAdapter, MouseInputListener
	{
		protected MouseInputAdapter() { }
	}
	public interface MouseInputListener : java.awt.@event.MouseListener, java.awt.@event.MouseMotionListener { }

	// A list of (listener type, listener) pairs, as Swing keeps them.
	[Serializable]
	public class EventListenerList : java.lang.Object
	{
		protected internal object[] listenerList = new object[0];
		public EventListenerList() { }
		public virtual object[] getListenerList() => listenerList;
		/// <summary>
		/// Swing matches a listener's type key by identity only, but this stub also treats two
		/// Class objects as the same type when they are equal or have the same name.
		/// </summary>
		static bool same(java.lang.Class a, object b) => b is java.lang.Class c && (ReferenceEquals(a, c) || a.Equals(c) || a.getName() == c.getName());
		public virtual EventListener[] getListeners(java.lang.Class t)
		{
			object[] l = listenerList; var r = new List<EventListener>();
			for (int i = l.Length - 2; i >= 0; i -= 2) if (same(t, l[i])) r.Insert(0, (EventListener)l[i + 1]);
			// As in Java the array's element type is t, so callers may cast it to t[].
			var a = Array.CreateInstance(t.type, r.Count);
			for (int i = 0; i < r.Count; i++) a.SetValue(r[i], i);
			return (EventListener[])a;
		}
		public virtual int getListenerCount() => listenerList.Length / 2;
		public virtual int getListenerCount(java.lang.Class t) { int n = 0; object[] l = listenerList; for (int i = 0; i < l.Length; i += 2) if (same(t, l[i])) n++; return n; }
		/// <summary>
		/// A null listener is ignored, as in Swing, but this stub does not check that the listener
		/// is an instance of t; Swing throws IllegalArgumentException there, in both add and
		/// remove.
		/// </summary>
		public virtual void add(java.lang.Class t, EventListener l)
		{
			if (l == null) return;
			lock (this) { object[] n = new object[listenerList.Length + 2]; Array.Copy(listenerList, n, listenerList.Length); n[n.Length - 2] = t; n[n.Length - 1] = l; listenerList = n; }
		}
		public virtual void remove(java.lang.Class t, EventListener l)
		{
			if (l == null) return;
			lock (this)
			{
				int index = -1;
				for (int i = listenerList.Length - 2; i >= 0; i -= 2) if (same(t, listenerList[i]) && listenerList[i + 1].Equals(l)) { index = i; break; }
				if (index < 0) return;
				object[] n = new object[listenerList.Length - 2];
				Array.Copy(listenerList, 0, n, 0, index);
				if (index < n.Length) Array.Copy(listenerList, index + 2, n, index, n.Length - index);
				listenerList = n;
			}
		}
		public override string toString() => "EventListenerList: " + listenerList.Length / 2 + " listeners";
	}
}
