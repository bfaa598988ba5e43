// Headless stand-ins for javax.swing.JComboBox and ComboBoxEditor (Swing): a combo over a real ComboBoxModel; selecting fires the item and action events Swing fires; the editor is a text field.
using System;
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using javax.swing.@event;

namespace javax.swing
{
	public interface ComboBoxEditor
	{
		Component getEditorComponent();
		void setItem(object anObject);
		object getItem();
		void selectAll();
		void addActionListener(ActionListener l);
		void removeActionListener(ActionListener l);
	}

	[Serializable]
	public class JComboBox : JComponent, ItemSelectable, ListDataListener, ActionListener
	{
		protected internal ComboBoxModel dataModel;
		protected internal ListCellRenderer renderer;
		protected internal ComboBoxEditor editor;
		internal bool editable_;
		protected internal object selectedItemReminder;
		protected internal string actionCommand = "comboBoxChanged";
		bool popupVisible, firingActionEvent, selectingItem;

		public JComboBox() : this(new DefaultComboBoxModel()) { }
		public JComboBox(object[] items) : this(new DefaultComboBoxModel(items)) { }
		public JComboBox(ComboBoxModel aModel)
		{
			setModel(aModel);
			renderer = new javax.swing.plaf.basic.BasicComboBoxRenderer();
			setEditor(new javax.swing.plaf.basic.BasicComboBoxEditor());
		}
		protected JComboBox(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual void setModel(ComboBoxModel aModel)
		{
			ComboBoxModel old = dataModel;
			old?.removeListDataListener(this);
			dataModel = aModel;
			dataModel.addListDataListener(this);
			selectedItemReminder = dataModel.getSelectedItem();
			firePropertyChange("model", old, dataModel);
		}
		public virtual ComboBoxModel getModel() => dataModel;
		public virtual void setEditable(bool flag) { bool old = editable_; editable_ = flag; firePropertyChange("editable", old, flag); }
		public virtual void setRenderer(ListCellRenderer aRenderer) { ListCellRenderer old = renderer; renderer = aRenderer; firePropertyChange("renderer", old, aRenderer); }
		public virtual ListCellRenderer getRenderer() => renderer;
		public virtual void setEditor(ComboBoxEditor anEditor)
		{
			ComboBoxEditor old = editor;
			old?.removeActionListener(this);
			editor = anEditor;
			if (editor != null) { editor.setItem(getSelectedItem()); editor.addActionListener(this); }
			firePropertyChange("editor", old, editor);
		}
		public virtual ComboBoxEditor getEditor() => editor;

		public virtual void setSelectedItem(object anObject)
		{
			object oldSelection = selectedItemReminder, objectToSelect = anObject;
			if (oldSelection == null || !java.lang.Object.instancehelper_equals(oldSelection, anObject))
			{
				if (anObject != null && !editable_)
				{
					bool found = false;
					for (int i = 0; i < dataModel.getSize(); i++)
					{
						object element = dataModel.getElementAt(i);
						if (java.lang.Object.instancehelper_equals(anObject, element)) { found = true; objectToSelect = element; break; }
					}
					if (!found) return;
				}
				selectingItem = true;
				dataModel.setSelectedItem(objectToSelect);
				selectingItem = false;
				if (selectedItemReminder != dataModel.getSelectedItem()) selectedItemChanged();
			}
			fireActionEvent();
		}
		public virtual object getSelectedItem() => dataModel.getSelectedItem();
		public virtual void setSelectedIndex(int anIndex)
		{
			int size = dataModel.getSize();
			if (anIndex == -1) setSelectedItem(null);
			else if (anIndex < -1 || anIndex >= size) throw new java.lang.IllegalArgumentException("setSelectedIndex: " + anIndex + " out of bounds");
			else setSelectedItem(dataModel.getElementAt(anIndex));
		}
		public virtual int getSelectedIndex()
		{
			object sObject = dataModel.getSelectedItem();
			for (int i = 0; i < dataModel.getSize(); i++) if (sObject != null && java.lang.Object.instancehelper_equals(dataModel.getElementAt(i), sObject)) return i;
			return -1;
		}
		MutableComboBoxModel mutable() { if (dataModel is MutableComboBoxModel m) return m; throw new java.lang.RuntimeException("Cannot use this method with a non-Mutable data model."); }
		public virtual void addItem(object anObject) => mutable().addElement(anObject);
		public virtual void removeItemAt(int anIndex) => mutable().removeElementAt(anIndex);
		public virtual void removeItem(object anObject)
		{
			MutableComboBoxModel model = mutable();
			for (int i = 0; i < model.getSize(); i++) if (java.lang.Object.instancehelper_equals(model.getElementAt(i), anObject)) { model.removeElementAt(i); return; }
		}
		public virtual void removeAllItems()
		{
			MutableComboBoxModel model = mutable();
			if (model is DefaultComboBoxModel d) d.removeAllElements();
			else for (int i = model.getSize() - 1; i >= 0; i--) model.removeElementAt(i);
			selectedItemReminder = null;
			if (editable_) editor.setItem(null);
		}
		public virtual int getItemCount() => dataModel.getSize();
		public virtual object getItemAt(int index) => dataModel.getElementAt(index);
		public virtual void setPopupVisible(bool v)
		{
			if (v == popupVisible) return;
			var e = new PopupMenuEvent(this);
			foreach (var l in getL<PopupMenuListener>()) { if (v) l.popupMenuWillBecomeVisible(e); else l.popupMenuWillBecomeInvisible(e); }
			popupVisible = v;
		}
		public virtual void setActionCommand(string aCommand) { actionCommand = aCommand; }
		public virtual string getActionCommand() => actionCommand;

		public virtual void addItemListener(ItemListener l) => addL(typeof(ItemListener), l);
		public virtual void removeItemListener(ItemListener l) => removeL(typeof(ItemListener), l);
		public virtual void addActionListener(ActionListener l) => addL(typeof(ActionListener), l);
		public virtual void removeActionListener(ActionListener l) => removeL(typeof(ActionListener), l);
		public virtual void addPopupMenuListener(PopupMenuListener l) => addL(typeof(PopupMenuListener), l);
		public virtual void removePopupMenuListener(PopupMenuListener l) => removeL(typeof(PopupMenuListener), l);
		protected virtual void fireItemStateChanged(ItemEvent e) { foreach (var l in getL<ItemListener>()) l.itemStateChanged(e); }
		protected virtual void fireActionEvent()
		{
			if (firingActionEvent) return;
			firingActionEvent = true;
			try
			{
				// The time is the wall clock and the modifiers are always 0, while Swing takes
				// both from the event being dispatched, so listeners here never see keys such as
				// Shift held down.
				var e = new ActionEvent(this, ActionEvent.ACTION_PERFORMED, getActionCommand(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
				foreach (var l in getL<ActionListener>()) l.actionPerformed(e);
			}
			finally { firingActionEvent = false; }
		}
		protected virtual void selectedItemChanged()
		{
			if (selectedItemReminder != null) fireItemStateChanged(new ItemEvent(this, ItemEvent.ITEM_STATE_CHANGED, selectedItemReminder, ItemEvent.DESELECTED));
			selectedItemReminder = dataModel.getSelectedItem();
			if (selectedItemReminder != null) fireItemStateChanged(new ItemEvent(this, ItemEvent.ITEM_STATE_CHANGED, selectedItemReminder, ItemEvent.SELECTED));
		}
		// the editor's Enter: the typed item becomes the selection
		public virtual void actionPerformed(ActionEvent e)
		{
			if (editor == null || e == null || (editor != e.getSource() && editor.getEditorComponent() != e.getSource())) return;
			object newItem = editor.getItem();
			setPopupVisible(false);
			dataModel.setSelectedItem(newItem);
			string oldCommand = getActionCommand();
			setActionCommand("comboBoxEdited");
			fireActionEvent();
			setActionCommand(oldCommand);
		}
		public virtual void contentsChanged(ListDataEvent e)
		{
			object oldSelection = selectedItemReminder, newSelection = dataModel.getSelectedItem();
			if (oldSelection == null || !java.lang.Object.instancehelper_equals(oldSelection, newSelection))
			{
				selectedItemChanged();
				if (!selectingItem) fireActionEvent();
			}
			if (editor != null) editor.setItem(newSelection);
		}
		public virtual void intervalAdded(ListDataEvent e) { if (selectedItemReminder != dataModel.getSelectedItem()) selectedItemChanged(); }
		public virtual void intervalRemoved(ListDataEvent e) => contentsChanged(e);
	}
}
