// Headless stand-ins for javax.swing.JTextField, JFormattedTextField, JTextArea, JEditorPane and javax.swing.text.DefaultFormatter/DefaultFormatterFactory (Swing): text components over a real Document; commitEdit parses with the formatter, setPage reads file: pages.
using System;
using java.awt;
using java.awt.@event;
using javax.swing.@event;
using javax.swing.text;

namespace javax.swing
{
	[Serializable]
	public class JTextField : JTextComponent, SwingConstants
	{
		internal int columns, horizontalAlignment = SwingConstants.__Fields.LEADING;
		internal string command;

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
		protected virtual Document createDefaultModel() => new PlainDocument();

		public virtual void setHorizontalAlignment(int alignment) { int old = horizontalAlignment; horizontalAlignment = alignment; firePropertyChange("horizontalAlignment", old, alignment); }
		public virtual void setActionCommand(string command) { this.command = command; }
		public virtual void addActionListener(ActionListener l) => addL(typeof(ActionListener), l);
		public virtual void removeActionListener(ActionListener l) => removeL(typeof(ActionListener), l);
		public virtual ActionListener[] getActionListeners() => getL<ActionListener>();
		public override Dimension getPreferredSize()
		{
			Dimension d = base.getPreferredSize();
			if (columns != 0 && prefSize == null) { Insets i = getInsets(); d.width = columns * getFontMetrics(getFont()).charWidth('m') + i.left + i.right; }
			return d;
		}
	}

	[Serializable]
	public class JFormattedTextField : JTextField
	{
		public const int COMMIT = 0, COMMIT_OR_REVERT = 1, REVERT = 2;
		object value; AbstractFormatterFactory factory; AbstractFormatter formatter; int focusLostBehavior = COMMIT_OR_REVERT; bool edited, updating;
		readonly EditWatcher watcher;

		public JFormattedTextField() { watcher = new EditWatcher(this); getDocument().addDocumentListener(watcher); }
		public JFormattedTextField(object value) : this() { setValue(value); }
		/// <summary>
		/// Every Format is wrapped in the one FormatFormatter, whereas Swing chooses a
		/// NumberFormatter for a DecimalFormat, a DateFormatter for a SimpleDateFormat and an
		/// InternationalFormatter otherwise.
		/// </summary>
		public JFormattedTextField(java.text.Format format) : this() { setFormatterFactory(new DefaultFormatterFactory(new FormatFormatter(format))); }

		public virtual void setFocusLostBehavior(int behavior) { focusLostBehavior = behavior; }
		public virtual void setFormatterFactory(AbstractFormatterFactory tf) { AbstractFormatterFactory old = factory; factory = tf; firePropertyChange("formatterFactory", old, tf); setValue(value, true, false); }
		protected virtual void setFormatter(AbstractFormatter f)
		{
			AbstractFormatter old = formatter;
			old?.uninstall();
			formatter = f;
			f?.install(this);
			firePropertyChange("textFormatter", old, f);
		}
		public virtual object getValue() => value;
		/// <summary>
		/// Any non-null first value gets a plain DefaultFormatter whatever its type, where Swing
		/// picks the formatter by the value's class, such as a NumberFormatter for a Number.
		/// </summary>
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
			// With no formatter this stub throws ParseException, while Swing's commitEdit then
			// does nothing.
			if (formatter == null) throw new java.text.ParseException("No formatter", 0);
			setValue(formatter.stringToValue(getText()), false, true);
		}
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
			public virtual void install(JFormattedTextField ftf)
			{
				this.ftf = ftf;
				if (ftf != null) { try { ftf.updating = true; ftf.setText(valueToString(ftf.getValue())); } catch (java.text.ParseException) { ftf.setText(""); } finally { ftf.updating = false; } }
			}
			public virtual void uninstall() { ftf = null; }
			public abstract object stringToValue(string text);
			public abstract string valueToString(object value);
			protected virtual JFormattedTextField getFormattedTextField() => ftf;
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
		internal bool lineWrap;
		public JTextArea() : this(null, null, 0, 0) { }
		public JTextArea(string text) : this(null, text, 0, 0) { }
		public JTextArea(int rows, int columns) : this(null, null, rows, columns) { }
		public JTextArea(string text, int rows, int columns) : this(null, text, rows, columns) { }
		public JTextArea(Document doc, string text, int rows, int columns)
		{
			if (rows < 0) throw new java.lang.IllegalArgumentException("rows: " + rows);
			if (columns < 0) throw new java.lang.IllegalArgumentException("columns: " + columns);
			this.rows = rows; this.columns = columns;
			setDocument(doc ?? new PlainDocument());
			if (text != null) setText(text);
		}
		public virtual void setLineWrap(bool wrap) { bool old = lineWrap; lineWrap = wrap; firePropertyChange("lineWrap", old, wrap); }
		public virtual void append(string str) { Document doc = getDocument(); if (doc != null && !string.IsNullOrEmpty(str)) doc.insertString(doc.getLength(), str, null); }
		public virtual void setTabSize(int size) { int old = tabSize; tabSize = size; (getDocument() as AbstractDocument)?.putProperty(PlainDocument.tabSizeAttribute, size); firePropertyChange("tabSize", old, size); }
	}

	[Serializable]
	public class JEditorPane : JTextComponent
	{
		string contentType = "text/plain";
		java.net.URL page;

		public JEditorPane() { setDocument(new PlainDocument()); }

		public virtual void setContentType(string type)
		{
			string t = type?.Split(';')[0].Trim();
			if (t == contentType) return;
			string old = contentType; contentType = t;
			setDocument(t == "text/html" ? new javax.swing.text.html.HTMLDocument { pane = this } : new PlainDocument());
			firePropertyChange("contentType", old, t);
		}
		// reads the page's text when it is a local file; other pages are only recorded
		public virtual void setPage(java.net.URL page)
		{
			if (page == null) throw new java.io.IOException("invalid url");
			java.net.URL old = this.page;
			this.page = page;
			string ext = page.getPath() ?? "";
			// The content type is guessed only from a path ending in .html or .htm, and a file:
			// page is read again even when it is the same file as before; Swing takes the type
			// from the URL connection and skips reloading the same file.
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
	}
}

namespace javax.swing.text
{
	// Stand-ins for javax.swing.text.DefaultFormatter / DefaultFormatterFactory / InternationalFormatter (a java.text.Format doing the work).
	[Serializable]
	public class DefaultFormatter : javax.swing.JFormattedTextField.AbstractFormatter
	{
		public DefaultFormatter() { }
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
				// The Parse fallback has no Swing counterpart, where a value class without a
				// String constructor gives the text back unchanged; the class here comes only from
				// the current value, as this stub has no setValueClass.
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
		public DefaultFormatterFactory(javax.swing.JFormattedTextField.AbstractFormatter defaultFormat) { this.defaultFormat = defaultFormat; }
		/// <summary>
		/// Always the one formatter given to the constructor, while Swing's factory also holds
		/// display, edit and null formatters and picks among them by focus and by a null value.
		/// </summary>
		public override javax.swing.JFormattedTextField.AbstractFormatter getFormatter(javax.swing.JFormattedTextField tf) => defaultFormat;
	}
}
