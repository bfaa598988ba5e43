/*
 * Combo box editor backed by a JFormattedTextField, so typed text is parsed through its format or
 * value type. Every constructor goes through setFormattedEditor, which moves the action listeners
 * from any earlier field to the new one. The constructor then sets commit-or-revert on focus loss
 * and removes the border.
 */
namespace es.quatavan.welvinia.renvilor.gui
{
	
	public class FormattedComboBoxEditor : java.lang.Object, javax.swing.ComboBoxEditor
	{

		protected internal javax.swing.JFormattedTextField editor;

		public FormattedComboBoxEditor(java.text.Format format) : this(new javax.swing.JFormattedTextField(format))
		{
		}

		public FormattedComboBoxEditor(javax.swing.JFormattedTextField formattedEditor)
		{
			setFormattedEditor(formattedEditor);
			// Applied only here; a field swapped in later through setFormattedEditor keeps its own
			// focus-lost behavior and border.
			editor.setFocusLostBehavior(javax.swing.JFormattedTextField.COMMIT_OR_REVERT);
			editor.setBorder(null);
		}

		public virtual void setFormattedEditor(javax.swing.JFormattedTextField formattedEditor)
		{
			// Null on the first call from a constructor, so nothing is moved then.
			if (editor != null)
			{
				java.awt.@event.ActionListener[] actionListeners = editor.getActionListeners();
				java.awt.@event.ActionListener[] array = actionListeners;
				for (int i = 0; i < array.Length; i++)
				{
					java.awt.@event.ActionListener listener = array[i];
					editor.removeActionListener(listener);
					formattedEditor.addActionListener(listener);
				}
			}
			editor = formattedEditor;
		}

		public virtual javax.swing.JFormattedTextField getFormattedEditor()
		{
			return editor;
		}

		public FormattedComboBoxEditor(object value) : this(new javax.swing.JFormattedTextField(value))
		{
		}

		public virtual java.awt.Component getEditorComponent()
		{
			return editor;
		}

		public virtual object getItem()
		{
			try
			{
				// A parse failure is swallowed, so getValue returns the last successfully
				// committed value.
				editor.commitEdit();
			}
			catch (global::System.Exception)
			{
			}
			return editor.getValue();
		}

		public virtual void setItem(object item)
		{
			editor.setValue(item);
		}

		public virtual void addActionListener(java.awt.@event.ActionListener listener)
		{
			editor.addActionListener(listener);
		}

		public virtual void removeActionListener(java.awt.@event.ActionListener listener)
		{
			editor.removeActionListener(listener);
		}

		public virtual void selectAll()
		{
			editor.selectAll();
			// Selects the text and also asks for focus, so typing replaces the whole entry.
			editor.requestFocus();
		}
	}
}
