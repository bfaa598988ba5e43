// Headless stand-ins for javax.swing.plaf.basic.BasicComboBoxEditor and BasicComboBoxRenderer (Swing): the combo's text-field editor and label renderer.
using System;
using java.awt;
using java.awt.@event;

namespace javax.swing.plaf.basic
{
	public class BasicComboBoxEditor : java.lang.Object, ComboBoxEditor, FocusListener
	{
		protected internal JTextField editor;
		object oldValue;
		public BasicComboBoxEditor() { editor = createEditorComponent(); }
		protected virtual JTextField createEditorComponent() { var f = new JTextField("", 9); f.setBorder(null); return f; }
		public virtual Component getEditorComponent() => editor;
		public virtual void setItem(object anObject)
		{
			string text = anObject != null ? java.lang.Object.instancehelper_toString(anObject) : "";
			oldValue = anObject;
			if (text != editor.getText()) editor.setText(text);
		}
		public virtual object getItem()
		{
			string newValue = editor.getText();
			if (oldValue != null && !(oldValue is string))
			{
				if (newValue == java.lang.Object.instancehelper_toString(oldValue)) return oldValue;
				// To turn the text back into the old item's type, this stub calls a public
				// constructor taking one string, while Swing calls a static valueOf(String); if
				// that fails, the plain text is returned.
				var ctor = oldValue.GetType().GetConstructor(new[] { typeof(string) });
				if (ctor != null) try { return ctor.Invoke(new object[] { newValue }); } catch (Exception) { }
			}
			return newValue;
		}
		public virtual void selectAll() { editor.selectAll(); editor.requestFocus(); }
		public virtual void focusGained(FocusEvent e) { }
		public virtual void focusLost(FocusEvent e) { }
		public virtual void addActionListener(ActionListener l) => editor.addActionListener(l);
		public virtual void removeActionListener(ActionListener l) => editor.removeActionListener(l);
	}

	[Serializable]
	public class BasicComboBoxRenderer : JLabel, ListCellRenderer
	{
		public BasicComboBoxRenderer() { opaque = true; }
		public virtual Component getListCellRendererComponent(JList list, object value, int index, bool isSelected, bool cellHasFocus)
		{
			setBackground(isSelected ? list.getSelectionBackground() : list.getBackground());
			setForeground(isSelected ? list.getSelectionForeground() : list.getForeground());
			setFont(list.getFont());
			if (value is Icon i) setIcon(i); else setText(value == null ? "" : java.lang.Object.instancehelper_toString(value));
			return this;
		}
	}
}
