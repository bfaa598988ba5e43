// Stand-ins for javax.swing.CellEditor, AbstractCellEditor and DefaultCellEditor (Swing): editors hand out their component, report its value and fire editing stopped/cancelled.
using System;
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using java.util;
using javax.swing.@event;
using javax.swing.table;
using javax.swing.tree;

namespace javax.swing
{
	public interface CellEditor
	{
		object getCellEditorValue();
		bool isCellEditable(EventObject anEvent);
		bool shouldSelectCell(EventObject anEvent);
		bool stopCellEditing();
		void cancelCellEditing();
		void addCellEditorListener(CellEditorListener l);
		void removeCellEditorListener(CellEditorListener l);
	}

	[Serializable]
	public abstract class AbstractCellEditor : java.lang.Object, CellEditor
	{
		protected internal EventListenerList listenerList = new EventListenerList();
		protected internal ChangeEvent changeEvent;
		protected AbstractCellEditor() { }
		protected AbstractCellEditor(SerializationInfo info, StreamingContext context) { }
		public abstract object getCellEditorValue();
		public virtual bool isCellEditable(EventObject e) => true;
		public virtual bool shouldSelectCell(EventObject anEvent) => true;
		public virtual bool stopCellEditing() { fireEditingStopped(); return true; }
		public virtual void cancelCellEditing() => fireEditingCanceled();
		public virtual void addCellEditorListener(CellEditorListener l) => listenerList.add(typeof(CellEditorListener), l);
		public virtual void removeCellEditorListener(CellEditorListener l) => listenerList.remove(typeof(CellEditorListener), l);
		public virtual CellEditorListener[] getCellEditorListeners() => Array.ConvertAll(listenerList.getListeners(typeof(CellEditorListener)), l => (CellEditorListener)l);
		public virtual void fireEditingStopped() { changeEvent = changeEvent ?? new ChangeEvent(this); foreach (var l in getCellEditorListeners()) l.editingStopped(changeEvent); }
		protected virtual void fireEditingCanceled() { changeEvent = changeEvent ?? new ChangeEvent(this); foreach (var l in getCellEditorListeners()) l.editingCanceled(changeEvent); }
	}

	[Serializable]
	public class DefaultCellEditor : AbstractCellEditor, TableCellEditor, TreeCellEditor
	{
		protected internal JComponent editorComponent;
		protected internal EditorDelegate @delegate;
		protected internal int clickCountToStart = 1;

		public DefaultCellEditor(JTextField textField)
		{
			editorComponent = textField; clickCountToStart = 2;
			@delegate = new EditorDelegate(this, v => textField.setText(v == null ? "" : java.lang.Object.instancehelper_toString(v)), () => textField.getText());
			textField.addActionListener(@delegate);
		}
		public DefaultCellEditor(JComboBox comboBox)
		{
			editorComponent = comboBox;
			comboBox.putClientProperty("JComboBox.isTableCellEditor", java.lang.Boolean.TRUE);
			// Stopping the edit here only fires editingStopped, while Swing's combo editor first
			// commits the typed text of an editable combo.
			@delegate = new EditorDelegate(this, v => comboBox.setSelectedItem(v), () => comboBox.getSelectedItem());
			comboBox.addActionListener(@delegate);
		}
		protected DefaultCellEditor(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual Component getComponent() => editorComponent;
		public virtual void setClickCountToStart(int count) { clickCountToStart = count; }
		public override object getCellEditorValue() => @delegate.getCellEditorValue();
		public override bool isCellEditable(EventObject e) => !(e is MouseEvent me) || me.getClickCount() >= clickCountToStart;
		public override bool shouldSelectCell(EventObject e) => true;
		public virtual Component getTreeCellEditorComponent(JTree tree, object value, bool isSelected, bool expanded, bool leaf, int row)
		{
			@delegate.setValue(tree.convertValueToText(value, isSelected, expanded, leaf, row, false));
			return editorComponent;
		}
		public virtual Component getTableCellEditorComponent(JTable table, object value, bool isSelected, int row, int column)
		{
			@delegate.setValue(value);
			return editorComponent;
		}

		[Serializable]
		protected internal class EditorDelegate : java.lang.Object, ActionListener, ItemListener
		{
			readonly DefaultCellEditor owner; readonly Action<object> set; readonly Func<object> get;
			protected internal object value;
			internal EditorDelegate(DefaultCellEditor owner, Action<object> set, Func<object> get) { this.owner = owner; this.set = set; this.get = get; }
			public virtual object getCellEditorValue() => get();
			public virtual void setValue(object value) { this.value = value; set(value); }
			public virtual void actionPerformed(ActionEvent e) => owner.stopCellEditing();
			public virtual void itemStateChanged(ItemEvent e) => owner.stopCellEditing();
		}
	}
}
