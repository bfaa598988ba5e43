// Headless stand-in for javax.swing.JOptionPane (Swing): nobody can answer a dialog here, so a dialog takes its initial value (input and option dialogs) or "closed" (confirm dialogs); messages go to standard error.
using System;
using java.awt;

namespace javax.swing
{
	/// <summary>
	/// Builds a pane for each static show call and wraps it in a modal dialog whose setVisible
	/// plays the canned answer at once. The pane's value is then mapped to an option index, or its
	/// input value to the result.
	/// </summary>
	[Serializable]
	public class JOptionPane : JComponent
	{
		public static readonly object UNINITIALIZED_VALUE = "uninitializedValue";
		public const int DEFAULT_OPTION = -1, YES_NO_OPTION = 0, YES_NO_CANCEL_OPTION = 1, OK_CANCEL_OPTION = 2, YES_OPTION = 0, NO_OPTION = 1, CANCEL_OPTION = 2, OK_OPTION = 0, CLOSED_OPTION = -1,
			ERROR_MESSAGE = 0, WARNING_MESSAGE = 2, QUESTION_MESSAGE = 3, PLAIN_MESSAGE = -1;
		public const string VALUE_PROPERTY = "value", INPUT_VALUE_PROPERTY = "inputValue";

		protected internal object message, value = UNINITIALIZED_VALUE, initialValue, inputValue = UNINITIALIZED_VALUE, initialSelectionValue;
		protected internal object[] options, selectionValues;
		protected internal Icon icon;
		protected internal int messageType, optionType;
		protected internal bool wantsInput;

		public JOptionPane(object message, int messageType, int optionType, Icon icon) : this(message, messageType, optionType, icon, null) { }
		public JOptionPane(object message, int messageType, int optionType, Icon icon, object[] options) : this(message, messageType, optionType, icon, options, null) { }
		public JOptionPane(object message, int messageType, int optionType, Icon icon, object[] options, object initialValue)
		{ this.message = message; this.messageType = messageType; this.optionType = optionType; this.icon = icon; this.options = options; this.initialValue = initialValue; }

		public virtual object getValue() => value;
		public virtual void setValue(object v) { object old = value; value = v; firePropertyChange(VALUE_PROPERTY, old, v); }
		/// <summary>
		/// Neither this nor setWantsInput fires a property change, as Swing's setters do.
		/// </summary>
		public virtual void setInitialSelectionValue(object v) { initialSelectionValue = v; }
		public virtual object getInputValue() => inputValue;
		public virtual void setInputValue(object v) { object old = inputValue; inputValue = v; firePropertyChange(INPUT_VALUE_PROPERTY, old, v); }
		public virtual void setWantsInput(bool b) { wantsInput = b; }

		// what the absent user does when the pane is shown
		internal void answer(string title)
		{
			Console.Error.WriteLine("[dialog] " + (title ?? "") + ": " + describe(message));
			if (wantsInput)
			{
				// the combo of the selection values rejects an initial value it does not list and keeps its first item
				if (initialSelectionValue != null && selectionValues != null && selectionValues.Length > 0 && Array.FindIndex(selectionValues, v => java.lang.Object.instancehelper_equals(initialSelectionValue, v)) < 0) initialSelectionValue = selectionValues[0];
				if (initialSelectionValue != null) { setInputValue(initialSelectionValue); setValue(OK_OPTION); }
				else { setInputValue(UNINITIALIZED_VALUE); setValue(null); }
				return;
			}
			setValue(initialValue);
		}
		static string describe(object m) => m == null ? "" : m is string s ? s : m is object[] a ? string.Join(" ", Array.ConvertAll(a, describe)) : m is JLabel l ? l.getText() : m is javax.swing.text.JTextComponent t ? t.getText() : java.lang.Object.instancehelper_toString(m);
		int selectedIndex()
		{
			object v = value;
			if (v == null || v == UNINITIALIZED_VALUE) return CLOSED_OPTION;
			if (options == null) return v is int i ? i : v is java.lang.Integer n ? n.intValue() : CLOSED_OPTION;
			for (int c = 0; c < options.Length; c++) if (options[c] != null && java.lang.Object.instancehelper_equals(options[c], v)) return c;
			return CLOSED_OPTION;
		}

		public virtual JDialog createDialog(Component parentComponent, string title)
		{
			var d = new PaneDialog(getWindowForComponent(parentComponent), title, this);
			d.getContentPane().add(this, BorderLayout.CENTER);
			d.pack();
			d.setLocationRelativeTo(parentComponent);
			return d;
		}
		/// <summary>
		/// A component with no Window ancestor gives null here, whereas Swing falls back to the
		/// shared root frame, which throws HeadlessException when headless.
		/// </summary>
		static Window getWindowForComponent(Component c) { for (Component p = c; p != null; p = p.getParent()) if (p is Window w) return w; return null; }

		// A modal dialog for the pane: showing it plays the answer and closes it again.
		sealed class PaneDialog : JDialog
		{
			readonly JOptionPane pane; readonly string title;
			internal PaneDialog(Window owner, string title, JOptionPane pane) : base(owner, title, ModalityType.APPLICATION_MODAL) { this.pane = pane; this.title = title; }
			public override void setVisible(bool b)
			{
				base.setVisible(b);
				if (b && isModal()) { pane.answer(title); base.setVisible(false); dispose(); }
			}
		}

		object show(Component parent, string title) { JDialog d = createDialog(parent, title); d.setVisible(true); return value; }

		public static void showMessageDialog(Component parentComponent, object message, string title, int messageType) => showMessageDialog(parentComponent, message, title, messageType, null);
		public static void showMessageDialog(Component parentComponent, object message, string title, int messageType, Icon icon) => showOptionDialog(parentComponent, message, title, DEFAULT_OPTION, messageType, icon, null, null);
		public static int showConfirmDialog(Component parentComponent, object message, string title, int optionType) => showConfirmDialog(parentComponent, message, title, optionType, QUESTION_MESSAGE);
		public static int showConfirmDialog(Component parentComponent, object message, string title, int optionType, int messageType) => showConfirmDialog(parentComponent, message, title, optionType, messageType, null);
		public static int showConfirmDialog(Component parentComponent, object message, string title, int optionType, int messageType, Icon icon) => showOptionDialog(parentComponent, message, title, optionType, messageType, icon, null, null);
		/// <summary>
		/// Never throws HeadlessException, unlike Swing's show methods in a headless environment.
		/// </summary>
		public static int showOptionDialog(Component parentComponent, object message, string title, int optionType, int messageType, Icon icon, object[] options, object initialValue)
		{
			var pane = new JOptionPane(message, messageType, optionType, icon, options, initialValue);
			pane.show(parentComponent, title);
			return pane.selectedIndex();
		}
		public static string showInputDialog(Component parentComponent, object message, object initialSelectionValue) => (string)showInputDialog(parentComponent, message, "Input", QUESTION_MESSAGE, null, null, initialSelectionValue);
		public static string showInputDialog(Component parentComponent, object message, string title, int messageType) => (string)showInputDialog(parentComponent, message, title, messageType, null, null, null);
		public static object showInputDialog(Component parentComponent, object message, string title, int messageType, Icon icon, object[] selectionValues, object initialSelectionValue)
		{
			var pane = new JOptionPane(message, messageType, OK_CANCEL_OPTION, icon, null, null);
			pane.setWantsInput(true);
			pane.selectionValues = selectionValues;
			pane.setInitialSelectionValue(initialSelectionValue);
			pane.show(parentComponent, title);
			object v = pane.getInputValue();
			return v == UNINITIALIZED_VALUE ? null : v;
		}
	}
}
