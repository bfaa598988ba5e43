// Headless stand-in for javax.swing.JOptionPane (Swing): nobody can answer a dialog here, so a dialog takes the next answer the caller queued in JOptionPane.answers, else its initial value (input and option dialogs) or "closed" (confirm dialogs); messages go to standard error.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;

namespace javax.swing
{
	[Serializable]
	public class JOptionPane : JComponent
	{
		public static readonly object UNINITIALIZED_VALUE = "uninitializedValue";
		public const int DEFAULT_OPTION = -1, YES_NO_OPTION = 0, YES_NO_CANCEL_OPTION = 1, OK_CANCEL_OPTION = 2, YES_OPTION = 0, NO_OPTION = 1, CANCEL_OPTION = 2, OK_OPTION = 0, CLOSED_OPTION = -1,
			ERROR_MESSAGE = 0, INFORMATION_MESSAGE = 1, WARNING_MESSAGE = 2, QUESTION_MESSAGE = 3, PLAIN_MESSAGE = -1;
		public const string ICON_PROPERTY = "icon", MESSAGE_PROPERTY = "message", VALUE_PROPERTY = "value", OPTIONS_PROPERTY = "options", INITIAL_VALUE_PROPERTY = "initialValue",
			MESSAGE_TYPE_PROPERTY = "messageType", OPTION_TYPE_PROPERTY = "optionType", SELECTION_VALUES_PROPERTY = "selectionValues", INPUT_VALUE_PROPERTY = "inputValue", WANTS_INPUT_PROPERTY = "wantsInput";

		// Answers played for the user, taken one per dialog shown: an int (or the chosen option) for confirm/option dialogs, the typed or chosen value for input dialogs, null for "closed".
		public static readonly Queue<object> answers = new Queue<object>();

		protected internal object message, value = UNINITIALIZED_VALUE, initialValue, inputValue = UNINITIALIZED_VALUE, initialSelectionValue;
		protected internal object[] options, selectionValues;
		protected internal Icon icon;
		protected internal int messageType, optionType;
		protected internal bool wantsInput;

		public JOptionPane() : this("JOptionPane message") { }
		public JOptionPane(object message) : this(message, PLAIN_MESSAGE) { }
		public JOptionPane(object message, int messageType) : this(message, messageType, DEFAULT_OPTION) { }
		public JOptionPane(object message, int messageType, int optionType) : this(message, messageType, optionType, null) { }
		public JOptionPane(object message, int messageType, int optionType, Icon icon) : this(message, messageType, optionType, icon, null) { }
		public JOptionPane(object message, int messageType, int optionType, Icon icon, object[] options) : this(message, messageType, optionType, icon, options, null) { }
		public JOptionPane(object message, int messageType, int optionType, Icon icon, object[] options, object initialValue)
		{ this.message = message; this.messageType = messageType; this.optionType = optionType; this.icon = icon; this.options = options; this.initialValue = initialValue; }
		protected JOptionPane(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual object getMessage() => message;
		public virtual void setMessage(object m) { object old = message; message = m; firePropertyChange(MESSAGE_PROPERTY, old, m); }
		public virtual Icon getIcon() => icon;
		public virtual void setIcon(Icon i) { icon = i; }
		public virtual object getValue() => value;
		public virtual void setValue(object v) { object old = value; value = v; firePropertyChange(VALUE_PROPERTY, old, v); }
		public virtual object[] getOptions() => options;
		public virtual void setOptions(object[] o) { options = o; }
		public virtual object getInitialValue() => initialValue;
		public virtual void setInitialValue(object v) { initialValue = v; }
		public virtual int getMessageType() => messageType;
		public virtual void setMessageType(int t) { messageType = t; }
		public virtual int getOptionType() => optionType;
		public virtual void setOptionType(int t) { optionType = t; }
		public virtual object[] getSelectionValues() => selectionValues;
		public virtual void setSelectionValues(object[] v) { selectionValues = v; wantsInput = true; }
		public virtual object getInitialSelectionValue() => initialSelectionValue;
		public virtual void setInitialSelectionValue(object v) { initialSelectionValue = v; }
		public virtual object getInputValue() => inputValue;
		public virtual void setInputValue(object v) { object old = inputValue; inputValue = v; firePropertyChange(INPUT_VALUE_PROPERTY, old, v); }
		public virtual bool getWantsInput() => wantsInput;
		public virtual void setWantsInput(bool b) { wantsInput = b; }
		public virtual void selectInitialValue() { }
		public virtual int getMaxCharactersPerLineCount() => int.MaxValue;

		// what the absent user does when the pane is shown
		internal void answer(string title)
		{
			object a; bool scripted;
			lock (answers) { scripted = answers.Count > 0; a = scripted ? answers.Dequeue() : null; }
			Console.Error.WriteLine("[dialog] " + (title ?? "") + ": " + describe(message) + (scripted ? " -> " + (a == null ? "null" : java.lang.Object.instancehelper_toString(a)) : ""));
			if (wantsInput)
			{
				if (scripted) { setInputValue(a); setValue(a == null ? null : (object)OK_OPTION); }
				else if (initialSelectionValue != null) { setInputValue(initialSelectionValue); setValue(OK_OPTION); }
				else { setInputValue(UNINITIALIZED_VALUE); setValue(null); }
				return;
			}
			if (scripted) setValue(a is int i && options != null && i >= 0 && i < options.Length ? options[i] : a);
			else setValue(initialValue);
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

		public virtual JDialog createDialog(string title) => createDialog(null, title);
		public virtual JDialog createDialog(Component parentComponent, string title)
		{
			var d = new PaneDialog(getWindowForComponent(parentComponent), title, this);
			d.getContentPane().add(this, BorderLayout.CENTER);
			d.pack();
			d.setLocationRelativeTo(parentComponent);
			return d;
		}
		static Window getWindowForComponent(Component c) { for (Component p = c; p != null; p = p.getParent()) if (p is Window w) return w; return null; }
		public static Frame getFrameForComponent(Component c) { for (Component p = c; p != null; p = p.getParent()) if (p is Frame f) return f; return getRootFrame(); }
		static Frame rootFrame;
		public static Frame getRootFrame() => rootFrame ?? (rootFrame = new Frame());
		public static void setRootFrame(Frame f) { rootFrame = f; }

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

		public static void showMessageDialog(Component parentComponent, object message) => showMessageDialog(parentComponent, message, "Message", INFORMATION_MESSAGE);
		public static void showMessageDialog(Component parentComponent, object message, string title, int messageType) => showMessageDialog(parentComponent, message, title, messageType, null);
		public static void showMessageDialog(Component parentComponent, object message, string title, int messageType, Icon icon) => showOptionDialog(parentComponent, message, title, DEFAULT_OPTION, messageType, icon, null, null);
		public static int showConfirmDialog(Component parentComponent, object message) => showConfirmDialog(parentComponent, message, "Select an Option", YES_NO_CANCEL_OPTION);
		public static int showConfirmDialog(Component parentComponent, object message, string title, int optionType) => showConfirmDialog(parentComponent, message, title, optionType, QUESTION_MESSAGE);
		public static int showConfirmDialog(Component parentComponent, object message, string title, int optionType, int messageType) => showConfirmDialog(parentComponent, message, title, optionType, messageType, null);
		public static int showConfirmDialog(Component parentComponent, object message, string title, int optionType, int messageType, Icon icon) => showOptionDialog(parentComponent, message, title, optionType, messageType, icon, null, null);
		public static int showOptionDialog(Component parentComponent, object message, string title, int optionType, int messageType, Icon icon, object[] options, object initialValue)
		{
			var pane = new JOptionPane(message, messageType, optionType, icon, options, initialValue);
			pane.show(parentComponent, title);
			return pane.selectedIndex();
		}
		public static string showInputDialog(object message) => showInputDialog(null, message);
		public static string showInputDialog(object message, object initialSelectionValue) => showInputDialog(null, message, initialSelectionValue);
		public static string showInputDialog(Component parentComponent, object message) => showInputDialog(parentComponent, message, "Input", QUESTION_MESSAGE);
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
