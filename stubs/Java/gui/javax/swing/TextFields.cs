// Headless stand-ins for javax.swing.JTextField, JPasswordField, JFormattedTextField, JTextArea, JEditorPane and javax.swing.text.DefaultFormatter/DefaultFormatterFactory (Swing): text components over a real Document; Enter is postActionEvent, commitEdit parses with the formatter, setPage reads file: pages.
using System;
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using javax.swing.@event;
using javax.swing.text;

namespace javax.swing
{
	[Serializable]
	public class JTextField : JTextComponent, SwingConstants
	{
		public const string notifyAction = "notify-field-accept";
		internal int columns, horizontalAlignment = SwingConstants.__Fields.LEADING;
		internal string command;
		internal Action action;

		public JTextField() : this(null, null, 0) { }
		public JTextField(string text) : this(null, text, 0) { }
		public JTextField(int columns) : this(null, null, columns) { }
		public JTextField(string text, int columns) : this(null, text, columns) { }
		public JTextField(Document doc, string text, int columns)
		{
			if (columns < 0) throw new java.lang.IllegalArgumentException("columns less than zero.");
			this.columns = columns;
			setDocument(doc ?? createDefaultModel());
			if (text != null) setText(text);
		}
		protected JTextField(SerializationInfo info, StreamingContext context) : base(info, context) { }
		protected virtual Document createDefaultModel() => new PlainDocument();

		public virtual int getColumns() => columns;
		public virtual void setColumns(int columns) { this.columns = columns; revalidate(); }
		public virtual int getHorizontalAlignment() => horizontalAlignment;
		public virtual void setHorizontalAlignment(int alignment) { int old = horizontalAlignment; horizontalAlignment = alignment; firePropertyChange("horizontalAlignment", old, alignment); }
		public virtual void setActionCommand(string command) { this.command = command; }
		public virtual void setAction(Action a) { if (action != null) removeActionListener(action); action = a; if (a != null) { addActionListener(a); setEnabled(a.isEnabled()); } }
		public virtual Action getAction() => action;
		public virtual void addActionListener(ActionListener l) => addL(typeof(ActionListener), l);
		public virtual void removeActionListener(ActionListener l) => removeL(typeof(ActionListener), l);
		public virtual ActionListener[] getActionListeners() => getL<ActionListener>();
		protected virtual void fireActionPerformed()
		{
			var e = new ActionEvent(this, ActionEvent.ACTION_PERFORMED, command ?? getText(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
			foreach (var l in getL<ActionListener>()) l.actionPerformed(e);
		}
		// what pressing Enter in the field does
		public virtual void postActionEvent() => fireActionPerformed();
		public override Dimension getPreferredSize()
		{
			Dimension d = base.getPreferredSize();
			if (columns != 0 && prefSize == null) { Insets i = getInsets(); d.width = columns * getFontMetrics(getFont()).charWidth('m') + i.left + i.right; }
			return d;
		}
		public override string getUIClassID() => "TextFieldUI";
	}

	[Serializable]
	public class JPasswordField : JTextField
	{
		char echoChar = '*';
		public JPasswordField() { }
		public JPasswordField(string text) : base(text) { }
		public JPasswordField(int columns) : base(columns) { }
		public JPasswordField(string text, int columns) : base(text, columns) { }
		protected JPasswordField(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual char[] getPassword() => getText().ToCharArray();
		public virtual char getEchoChar() => echoChar;
		public virtual void setEchoChar(char c) { echoChar = c; }
	}

	[Serializable]
	public class JFormattedTextField : JTextField
	{
		public const int COMMIT = 0, COMMIT_OR_REVERT = 1, REVERT = 2, PERSIST = 3;
		object value; AbstractFormatterFactory factory; AbstractFormatter formatter; int focusLostBehavior = COMMIT_OR_REVERT; bool edited, updating;
		readonly EditWatcher watcher;

		public JFormattedTextField() { watcher = new EditWatcher(this); getDocument().addDocumentListener(watcher); }
		public JFormattedTextField(object value) : this() { setValue(value); }
		public JFormattedTextField(java.text.Format format) : this() { setFormatterFactory(new DefaultFormatterFactory(new FormatFormatter(format))); }
		public JFormattedTextField(AbstractFormatter formatter) : this() { setFormatterFactory(new DefaultFormatterFactory(formatter)); }
		public JFormattedTextField(AbstractFormatterFactory factory) : this() { setFormatterFactory(factory); }
		public JFormattedTextField(AbstractFormatterFactory factory, object currentValue) : this(currentValue) { setFormatterFactory(factory); }
		protected JFormattedTextField(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual void setFocusLostBehavior(int behavior) { focusLostBehavior = behavior; }
		public virtual int getFocusLostBehavior() => focusLostBehavior;
		public virtual void setFormatterFactory(AbstractFormatterFactory tf) { AbstractFormatterFactory old = factory; factory = tf; firePropertyChange("formatterFactory", old, tf); setValue(value, true, false); }
		public virtual AbstractFormatterFactory getFormatterFactory() => factory;
		public virtual AbstractFormatter getFormatter() => formatter;
		protected virtual void setFormatter(AbstractFormatter f)
		{
			AbstractFormatter old = formatter;
			old?.uninstall();
			formatter = f;
			f?.install(this);
			firePropertyChange("textFormatter", old, f);
		}
		public virtual object getValue() => value;
		public virtual void setValue(object value) { if (value != null && factory == null) setFormatterFactory(new DefaultFormatterFactory(new DefaultFormatter())); setValue(value, true, true); }
		void setValue(object v, bool createFormat, bool firePC)
		{
			object old = value;
			value = v;
			if (createFormat) setFormatter(factory?.getFormatter(this));
			else if (formatter != null) showValue();
			edited = false;
			if (firePC) firePropertyChange("value", old, v);
		}
		internal void showValue()
		{
			updating = true;
			try { setText(formatter != null ? formatter.valueToString(value) : value == null ? "" : java.lang.Object.instancehelper_toString(value)); }
			finally { updating = false; }
		}
		public virtual void commitEdit()
		{
			if (formatter == null) throw new java.text.ParseException("No formatter", 0);
			setValue(formatter.stringToValue(getText()), false, true);
		}
		public virtual bool isEditValid() { try { formatter?.stringToValue(getText()); return true; } catch (java.text.ParseException) { return false; } }
		public virtual bool isEdited() => edited;
		protected virtual void invalidEdit() { }
		public override void postActionEvent() { try { commitEdit(); } catch (java.text.ParseException) { } base.postActionEvent(); }
		protected override void processFocusEvent(FocusEvent e)
		{
			base.processFocusEvent(e);
			if (e.getID() != FocusEvent.FOCUS_LOST || !edited) return;
			if (focusLostBehavior == COMMIT || focusLostBehavior == COMMIT_OR_REVERT)
			{
				try { commitEdit(); } catch (java.text.ParseException) { if (focusLostBehavior == COMMIT_OR_REVERT) setValue(value, false, false); }
			}
			else if (focusLostBehavior == REVERT) setValue(value, false, false);
		}

		sealed class EditWatcher : java.lang.Object, DocumentListener
		{
			readonly JFormattedTextField f;
			internal EditWatcher(JFormattedTextField f) { this.f = f; }
			public void insertUpdate(DocumentEvent e) { if (!f.updating) f.edited = true; }
			public void removeUpdate(DocumentEvent e) { if (!f.updating) f.edited = true; }
			public void changedUpdate(DocumentEvent e) { }
		}

		[Serializable]
		public abstract class AbstractFormatter : java.lang.Object, java.lang.Cloneable.__Interface
		{
			JFormattedTextField ftf;
			protected AbstractFormatter() { }
			protected AbstractFormatter(SerializationInfo info, StreamingContext context) { }
			public virtual void install(JFormattedTextField ftf)
			{
				this.ftf = ftf;
				if (ftf != null) { try { ftf.updating = true; ftf.setText(valueToString(ftf.getValue())); } catch (java.text.ParseException) { ftf.setText(""); } finally { ftf.updating = false; } }
			}
			public virtual void uninstall() { ftf = null; }
			public abstract object stringToValue(string text);
			public abstract string valueToString(object value);
			protected virtual JFormattedTextField getFormattedTextField() => ftf;
			protected virtual void invalidEdit() => ftf?.invalidEdit();
			protected virtual void setEditValid(bool valid) { }
			public override object clone() => MemberwiseClone();
		}

		public abstract class AbstractFormatterFactory : java.lang.Object
		{
			protected AbstractFormatterFactory() { }
			public abstract AbstractFormatter getFormatter(JFormattedTextField tf);
		}
	}

	[Serializable]
	public class JTextArea : JTextComponent
	{
		internal int rows, columns, tabSize = 8;
		internal bool lineWrap, wrapStyleWord;
		public JTextArea() : this(null, null, 0, 0) { }
		public JTextArea(string text) : this(null, text, 0, 0) { }
		public JTextArea(int rows, int columns) : this(null, null, rows, columns) { }
		public JTextArea(string text, int rows, int columns) : this(null, text, rows, columns) { }
		public JTextArea(Document doc) : this(doc, null, 0, 0) { }
		public JTextArea(Document doc, string text, int rows, int columns)
		{
			if (rows < 0) throw new java.lang.IllegalArgumentException("rows: " + rows);
			if (columns < 0) throw new java.lang.IllegalArgumentException("columns: " + columns);
			this.rows = rows; this.columns = columns;
			setDocument(doc ?? new PlainDocument());
			if (text != null) setText(text);
		}
		protected JTextArea(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual void append(string str) { Document doc = getDocument(); if (doc != null && !string.IsNullOrEmpty(str)) doc.insertString(doc.getLength(), str, null); }
		public virtual void insert(string str, int pos) => getDocument().insertString(pos, str, null);
		public virtual void replaceRange(string str, int start, int end)
		{
			if (end < start) throw new java.lang.IllegalArgumentException("end before start");
			Document doc = getDocument();
			if (doc is AbstractDocument ad) ad.replace(start, end - start, str, null); else { doc.remove(start, end - start); doc.insertString(start, str, null); }
		}
		public virtual int getLineCount() { string t = getText(); int n = 1; foreach (char c in t) if (c == '\n') n++; return n; }
		public virtual int getRows() => rows;
		public virtual void setRows(int rows) { this.rows = rows; revalidate(); }
		public virtual int getColumns() => columns;
		public virtual void setColumns(int columns) { this.columns = columns; revalidate(); }
		public virtual bool getLineWrap() => lineWrap;
		public virtual void setLineWrap(bool wrap) { bool old = lineWrap; lineWrap = wrap; firePropertyChange("lineWrap", old, wrap); }
		public virtual bool getWrapStyleWord() => wrapStyleWord;
		public virtual void setWrapStyleWord(bool word) { bool old = wrapStyleWord; wrapStyleWord = word; firePropertyChange("wrapStyleWord", old, word); }
		public virtual int getTabSize() => tabSize;
		public virtual void setTabSize(int size) { int old = tabSize; tabSize = size; (getDocument() as AbstractDocument)?.putProperty(PlainDocument.tabSizeAttribute, size); firePropertyChange("tabSize", old, size); }
		public override string getUIClassID() => "TextAreaUI";
	}

	[Serializable]
	public class JEditorPane : JTextComponent
	{
		string contentType = "text/plain";
		java.net.URL page;

		public JEditorPane() { setDocument(new PlainDocument()); }
		public JEditorPane(java.net.URL initialPage) : this() { setPage(initialPage); }
		public JEditorPane(string url) : this() { setPage(url); }
		public JEditorPane(string type, string text) : this() { setContentType(type); setText(text); }
		protected JEditorPane(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual string getContentType() => contentType;
		public virtual void setContentType(string type)
		{
			string t = type?.Split(';')[0].Trim();
			if (t == contentType) return;
			string old = contentType; contentType = t;
			setDocument(t == "text/html" ? new javax.swing.text.html.HTMLDocument { pane = this } : (Document)new PlainDocument());
			firePropertyChange("contentType", old, t);
		}
		public override void setText(string t) => base.setText(t);
		public virtual java.net.URL getPage() => page;
		public virtual void setPage(string url) => setPage(new java.net.URL(url));
		// reads the page's text when it is a local file; other pages are only recorded
		public virtual void setPage(java.net.URL page)
		{
			if (page == null) throw new java.io.IOException("invalid url");
			java.net.URL old = this.page;
			this.page = page;
			string ext = page.getPath() ?? "";
			if (ext.EndsWith(".html") || ext.EndsWith(".htm")) setContentType("text/html");
			if (page.getProtocol() == "file")
			{
				string path = Uri.UnescapeDataString(page.getPath());
				if (!System.IO.File.Exists(path)) throw new java.io.FileNotFoundException(path);
				setText(System.IO.File.ReadAllText(path));
			}
			getDocument().putProperty(Document.__Fields.StreamDescriptionProperty, page);
			firePropertyChange("page", old, page);
		}
		public virtual void addHyperlinkListener(HyperlinkListener l) => addL(typeof(HyperlinkListener), l);
		public virtual void removeHyperlinkListener(HyperlinkListener l) => removeL(typeof(HyperlinkListener), l);
		public virtual HyperlinkListener[] getHyperlinkListeners() => getL<HyperlinkListener>();
		// what following a link does: the listeners hear of it
		public virtual void fireHyperlinkUpdate(HyperlinkEvent e) { foreach (var l in getL<HyperlinkListener>()) l.hyperlinkUpdate(e); }
		public override string getUIClassID() => "EditorPaneUI";
	}
}

namespace javax.swing.text
{
	// Stand-ins for javax.swing.text.DefaultFormatter / DefaultFormatterFactory / InternationalFormatter (a java.text.Format doing the work).
	[Serializable]
	public class DefaultFormatter : javax.swing.JFormattedTextField.AbstractFormatter
	{
		java.lang.Class valueClass;
		public DefaultFormatter() { }
		protected DefaultFormatter(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual void setValueClass(java.lang.Class c) { valueClass = c; }
		public virtual java.lang.Class getValueClass() => valueClass;
		public override string valueToString(object value) => value == null ? "" : java.lang.Object.instancehelper_toString(value);
		// like Swing: a value of the field's value class built from the text through its (String) constructor
		public override object stringToValue(string text)
		{
			object current = getFormattedTextField()?.getValue();
			Type t = current?.GetType();
			if (t == null || t == typeof(string)) return text;
			try
			{
				var ctor = t.GetConstructor(new[] { typeof(string) });
				if (ctor != null) return ctor.Invoke(new object[] { text });
				var parse = t.GetMethod("Parse", new[] { typeof(string) });
				if (parse != null) return parse.Invoke(null, new object[] { text });
			}
			catch (Exception e) { throw new java.text.ParseException("Error creating instance: " + (e.InnerException ?? e).Message, 0); }
			return text;
		}
	}

	[Serializable]
	internal sealed class FormatFormatter : DefaultFormatter
	{
		readonly java.text.Format format;
		internal FormatFormatter(java.text.Format format) { this.format = format; }
		public override string valueToString(object value) => value == null ? "" : format.format(value);
		public override object stringToValue(string text) => format.parseObject(text);
	}

	public class DefaultFormatterFactory : javax.swing.JFormattedTextField.AbstractFormatterFactory
	{
		javax.swing.JFormattedTextField.AbstractFormatter defaultFormat;
		public DefaultFormatterFactory() { }
		public DefaultFormatterFactory(javax.swing.JFormattedTextField.AbstractFormatter defaultFormat) { this.defaultFormat = defaultFormat; }
		public virtual void setDefaultFormatter(javax.swing.JFormattedTextField.AbstractFormatter f) { defaultFormat = f; }
		public virtual javax.swing.JFormattedTextField.AbstractFormatter getDefaultFormatter() => defaultFormat;
		public override javax.swing.JFormattedTextField.AbstractFormatter getFormatter(javax.swing.JFormattedTextField tf) => defaultFormat;
	}
}
