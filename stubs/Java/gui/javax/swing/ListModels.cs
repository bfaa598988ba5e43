// Stand-ins for javax.swing.ListModel, AbstractListModel, DefaultListModel, ComboBoxModel, MutableComboBoxModel, DefaultComboBoxModel, ListSelectionModel and DefaultListSelectionModel (Swing): real list/selection models firing ListDataEvents and ListSelectionEvents.
using System;
using System.Collections.Generic;
using javax.swing.@event;

namespace javax.swing
{
	public interface ListModel
	{
		int getSize();
		object getElementAt(int index);
		void addListDataListener(ListDataListener l);
		void removeListDataListener(ListDataListener l);
	}

	public interface ComboBoxModel : ListModel
	{
		void setSelectedItem(object anItem);
		object getSelectedItem();
	}

	public interface MutableComboBoxModel : ComboBoxModel
	{
		void addElement(object item);
		void removeElementAt(int index);
	}

	[Serializable]
	public abstract class AbstractListModel : java.lang.Object, ListModel
	{
		protected internal EventListenerList listenerList = new EventListenerList();
		protected AbstractListModel() { }
		public abstract int getSize();
		public abstract object getElementAt(int index);
		public virtual void addListDataListener(ListDataListener l) => listenerList.add(typeof(ListDataListener), l);
		public virtual void removeListDataListener(ListDataListener l) => listenerList.remove(typeof(ListDataListener), l);
		public virtual ListDataListener[] getListDataListeners() => Array.ConvertAll(listenerList.getListeners(typeof(ListDataListener)), l => (ListDataListener)l);
		protected virtual void fireContentsChanged(object source, int index0, int index1) { var e = new ListDataEvent(source, ListDataEvent.CONTENTS_CHANGED, index0, index1); foreach (var l in getListDataListeners()) l.contentsChanged(e); }
		protected virtual void fireIntervalAdded(object source, int index0, int index1) { var e = new ListDataEvent(source, ListDataEvent.INTERVAL_ADDED, index0, index1); foreach (var l in getListDataListeners()) l.intervalAdded(e); }
		protected virtual void fireIntervalRemoved(object source, int index0, int index1) { var e = new ListDataEvent(source, ListDataEvent.INTERVAL_REMOVED, index0, index1); foreach (var l in getListDataListeners()) l.intervalRemoved(e); }
	}

	[Serializable]
	public class DefaultListModel : AbstractListModel
	{
		readonly List<object> delegate_ = new List<object>();
		public DefaultListModel() { }
		void check(int index, int size) { if (index < 0 || index >= size) throw new java.lang.ArrayIndexOutOfBoundsException(index + " >= " + size); }
		public override int getSize() => delegate_.Count;
		public override object getElementAt(int index) { check(index, delegate_.Count); return delegate_[index]; }
		public virtual int size() => delegate_.Count;
		public virtual object get(int index) => getElementAt(index);
		public virtual void removeElementAt(int index) { check(index, delegate_.Count); delegate_.RemoveAt(index); fireIntervalRemoved(this, index, index); }
		public virtual bool removeElement(object obj) { int index = delegate_.FindIndex(o => o == obj || (o != null && java.lang.Object.instancehelper_equals(o, obj))); if (index >= 0) removeElementAt(index); return index >= 0; }
		public virtual object remove(int index) { object o = getElementAt(index); removeElementAt(index); return o; }
		public virtual void insertElementAt(object element, int index) { if (index < 0 || index > delegate_.Count) throw new java.lang.ArrayIndexOutOfBoundsException(index + " > " + delegate_.Count); delegate_.Insert(index, element); fireIntervalAdded(this, index, index); }
		public virtual void addElement(object element) { int index = delegate_.Count; delegate_.Add(element); fireIntervalAdded(this, index, index); }
		public virtual void removeAllElements() { int index1 = delegate_.Count - 1; delegate_.Clear(); if (index1 >= 0) fireIntervalRemoved(this, 0, index1); }
		public virtual void add(int index, object element) => insertElementAt(element, index);
		public virtual void clear() => removeAllElements();
		public override string toString() => "[" + string.Join(", ", delegate_.ConvertAll(o => o == null ? "null" : java.lang.Object.instancehelper_toString(o))) + "]";
	}

	[Serializable]
	public class DefaultComboBoxModel : AbstractListModel, MutableComboBoxModel
	{
		readonly List<object> objects = new List<object>();
		object selectedObject;
		public DefaultComboBoxModel() { }
		/// <summary>
		/// Adds the items through List.AddRange, so a null array throws the .NET
		/// ArgumentNullException; Swing's constructor throws NullPointerException in that case.
		/// </summary>
		public DefaultComboBoxModel(object[] items) { objects.AddRange(items); if (objects.Count > 0) selectedObject = objects[0]; }
		public virtual void setSelectedItem(object anObject)
		{
			if ((selectedObject != null && !java.lang.Object.instancehelper_equals(selectedObject, anObject)) || (selectedObject == null && anObject != null))
			{
				selectedObject = anObject;
				fireContentsChanged(this, -1, -1);
			}
		}
		public virtual object getSelectedItem() => selectedObject;
		public override int getSize() => objects.Count;
		public override object getElementAt(int index) => index >= 0 && index < objects.Count ? objects[index] : null;
		public virtual int getIndexOf(object anObject) => objects.FindIndex(o => o == anObject || (o != null && java.lang.Object.instancehelper_equals(o, anObject)));
		public virtual void addElement(object anObject)
		{
			objects.Add(anObject);
			fireIntervalAdded(this, objects.Count - 1, objects.Count - 1);
			if (objects.Count == 1 && selectedObject == null && anObject != null) setSelectedItem(anObject);
		}
		/// <summary>
		/// An index outside 0..size makes List.Insert throw the .NET ArgumentOutOfRangeException,
		/// where Swing's DefaultComboBoxModel, backed by a Vector, throws
		/// ArrayIndexOutOfBoundsException.
		/// </summary>
		public virtual void insertElementAt(object anObject, int index) { objects.Insert(index, anObject); fireIntervalAdded(this, index, index); }
		/// <summary>
		/// An index outside the list gives null from getElementAt, and then RemoveAt throws
		/// ArgumentOutOfRangeException; Swing's model throws ArrayIndexOutOfBoundsException for
		/// such an index.
		/// </summary>
		public virtual void removeElementAt(int index)
		{
			if (getElementAt(index) == selectedObject)
			{
				if (index == 0) setSelectedItem(getSize() == 1 ? null : getElementAt(index + 1));
				else setSelectedItem(getElementAt(index - 1));
			}
			objects.RemoveAt(index);
			fireIntervalRemoved(this, index, index);
		}
		public virtual void removeAllElements()
		{
			if (objects.Count > 0) { int lastIndex = objects.Count - 1; objects.Clear(); selectedObject = null; fireIntervalRemoved(this, 0, lastIndex); }
			else selectedObject = null;
		}
	}

	public interface ListSelectionModel
	{
		void setSelectionInterval(int index0, int index1);
		void addSelectionInterval(int index0, int index1);
		int getMinSelectionIndex();
		int getMaxSelectionIndex();
		bool isSelectedIndex(int index);
		void clearSelection();
		bool isSelectionEmpty();
		void insertIndexInterval(int index, int length, bool before);
		void removeIndexInterval(int index0, int index1);
		void setSelectionMode(int selectionMode);
		void addListSelectionListener(ListSelectionListener x);
		void removeListSelectionListener(ListSelectionListener x);

		public static class __Fields
		{
			public const int SINGLE_SELECTION = 0, SINGLE_INTERVAL_SELECTION = 1, MULTIPLE_INTERVAL_SELECTION = 2;
		}
	}

	[Serializable]
	public class DefaultListSelectionModel : java.lang.Object, ListSelectionModel, java.lang.Cloneable.__Interface
	{
		SortedSet<int> selected = new SortedSet<int>();
		int selectionMode = ListSelectionModel.__Fields.MULTIPLE_INTERVAL_SELECTION, anchor = -1, lead = -1, firstChanged = int.MaxValue, lastChanged = -1;
		/// <summary>
		/// This stub has no setValueIsAdjusting, so the flag stays false and every selection change
		/// is sent at once as a non-adjusting event; Swing lets callers set it to true and then
		/// sends a single combined event when it is set back to false.
		/// </summary>
		bool isAdjusting;
		protected internal EventListenerList listenerList = new EventListenerList();
		protected internal bool leadAnchorNotificationEnabled = true;

		public DefaultListSelectionModel() { }

		public virtual int getMinSelectionIndex() => selected.Count == 0 ? -1 : selected.Min;
		public virtual int getMaxSelectionIndex() => selected.Count == 0 ? -1 : selected.Max;
		public virtual bool getValueIsAdjusting() => isAdjusting;
		public virtual void setSelectionMode(int mode)
		{
			if (mode < 0 || mode > 2) throw new java.lang.IllegalArgumentException("invalid selectionMode");
			selectionMode = mode;
		}
		public virtual bool isSelectedIndex(int index) => selected.Contains(index);
		public virtual bool isSelectionEmpty() => selected.Count == 0;
		public virtual void addListSelectionListener(ListSelectionListener l) => listenerList.add(typeof(ListSelectionListener), l);
		public virtual void removeListSelectionListener(ListSelectionListener l) => listenerList.remove(typeof(ListSelectionListener), l);
		public virtual ListSelectionListener[] getListSelectionListeners() => Array.ConvertAll(listenerList.getListeners(typeof(ListSelectionListener)), l => (ListSelectionListener)l);
		protected virtual void fireValueChanged(int firstIndex, int lastIndex, bool isAdjusting)
		{
			var e = new ListSelectionEvent(this, firstIndex, lastIndex, isAdjusting);
			foreach (var l in getListSelectionListeners()) l.valueChanged(e);
		}
		void mark(int i) { firstChanged = Math.Min(firstChanged, i); lastChanged = Math.Max(lastChanged, i); }
		void fire(bool adjusting)
		{
			if (lastChanged < 0) return;
			int f = firstChanged, l = lastChanged;
			firstChanged = int.MaxValue; lastChanged = -1;
			fireValueChanged(f, l, adjusting);
		}
		void change(SortedSet<int> next, int newAnchor, int newLead)
		{
			foreach (int i in next) if (!selected.Contains(i)) mark(i);
			foreach (int i in selected) if (!next.Contains(i)) mark(i);
			if (leadAnchorNotificationEnabled) { if (anchor != newAnchor) { if (anchor >= 0) mark(anchor); if (newAnchor >= 0) mark(newAnchor); } if (lead != newLead) { if (lead >= 0) mark(lead); if (newLead >= 0) mark(newLead); } }
			selected = next; anchor = newAnchor; lead = newLead;
			fire(isAdjusting);
		}
		static SortedSet<int> range(int a, int b) { var s = new SortedSet<int>(); for (int i = Math.Min(a, b); i <= Math.Max(a, b); i++) s.Add(i); return s; }
		public virtual void clearSelection() => change(new SortedSet<int>(), anchor, lead);
		public virtual void setSelectionInterval(int index0, int index1)
		{
			if (index0 == -1 || index1 == -1) return;
			if (selectionMode == ListSelectionModel.__Fields.SINGLE_SELECTION) index0 = index1;
			change(range(index0, index1), index0, index1);
		}
		public virtual void addSelectionInterval(int index0, int index1)
		{
			if (index0 == -1 || index1 == -1) return;
			if (selectionMode == ListSelectionModel.__Fields.SINGLE_SELECTION) { setSelectionInterval(index0, index1); return; }
			if (selectionMode == ListSelectionModel.__Fields.SINGLE_INTERVAL_SELECTION)
			{
				var r = range(index0, index1);
				bool adjacent = selected.Count == 0 || (Math.Min(index0, index1) <= selected.Max + 1 && Math.Max(index0, index1) >= selected.Min - 1);
				if (!adjacent) { setSelectionInterval(index0, index1); return; }
				r.UnionWith(selected); change(range(r.Min, r.Max), index0, index1); return;
			}
			var next = new SortedSet<int>(selected); next.UnionWith(range(index0, index1));
			change(next, index0, index1);
		}
		public virtual void insertIndexInterval(int index, int length, bool before)
		{
			int insMinIndex = before ? index : index + 1;
			var next = new SortedSet<int>();
			foreach (int i in selected) next.Add(i >= insMinIndex ? i + length : i);
			bool setInserted = selected.Contains(index);
			if (setInserted) for (int i = insMinIndex; i < insMinIndex + length; i++) next.Add(i);
			int shift(int p) => p >= insMinIndex ? p + length : p;
			var old = selected; selected = next;
			foreach (int i in old) if (!next.Contains(i)) mark(i);
			foreach (int i in next) if (!old.Contains(i)) mark(i);
			anchor = shift(anchor); lead = shift(lead);
			fire(isAdjusting);
		}
		public virtual void removeIndexInterval(int index0, int index1)
		{
			int rmMinIndex = Math.Min(index0, index1), rmMaxIndex = Math.Max(index0, index1), gap = rmMaxIndex - rmMinIndex + 1;
			var next = new SortedSet<int>();
			foreach (int i in selected) { if (i < rmMinIndex) next.Add(i); else if (i > rmMaxIndex) next.Add(i - gap); }
			int shift(int p) => p > rmMaxIndex ? p - gap : p >= rmMinIndex ? rmMinIndex - 1 : p;
			var old = selected; selected = next;
			foreach (int i in old) if (!next.Contains(i)) mark(i);
			foreach (int i in next) if (!old.Contains(i)) mark(i);
			anchor = shift(anchor); lead = shift(lead);
			fire(isAdjusting);
		}
		public override object clone() { var c = (DefaultListSelectionModel)MemberwiseClone(); c.selected = new SortedSet<int>(selected); c.listenerList = new EventListenerList(); return c; }
		public override string toString() => base.toString() + " " + (getValueIsAdjusting() ? "~" : "=") + "{" + string.Join(", ", selected) + "}";
	}
}
