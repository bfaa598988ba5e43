// Headless stand-in for javax.swing.text.JTextComponent (Swing): text lives in a real Document; caret, selection and editability are kept; listeners get document and caret events.
using System;
using System.Runtime.Serialization;
using java.awt;
using javax.swing.@event;

namespace javax.swing.text
{
	[Serializable]
	public abstract class JTextComponent : JComponent
	{
		internal Document document;
		internal bool editable = true, dragEnabled;
		internal int dot, mark;
		internal Insets margin;
		internal Color caretColor, selectionColor, selectedTextColor, disabledTextColor;
		static string clipboard;
		readonly CaretKeeper keeper;

		public JTextComponent() { keeper = new CaretKeeper(this); focusable = true; background = Color.white; }
		protected JTextComponent(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual Document getDocument() => document;
		public virtual void setDocument(Document doc)
		{
			Document old = document;
			old?.removeDocumentListener(keeper);
			document = doc;
			doc?.addDocumentListener(keeper);
			dot = mark = 0;
			firePropertyChange("document", old, doc);
			revalidate();
		}
		public virtual void setText(string t)
		{
			Document doc = getDocument();
			if (doc is AbstractDocument ad) ad.replace(0, doc.getLength(), t, null);
			else { doc.remove(0, doc.getLength()); doc.insertString(0, t, null); }
		}
		public virtual string getText() { Document doc = getDocument(); return doc.getText(0, doc.getLength()); }
		public virtual string getText(int offs, int len) => getDocument().getText(offs, len);
		public virtual bool isEditable() => editable;
		public virtual void setEditable(bool b) { bool old = editable; editable = b; firePropertyChange("editable", old, b); }
		public virtual void setDragEnabled(bool b) { dragEnabled = b; }
		public virtual Insets getMargin() => margin;
		public virtual void setMargin(Insets m) { margin = m; }
		public virtual void setCaretColor(Color c) { caretColor = c; }
		public virtual void setSelectionColor(Color c) { selectionColor = c; }
		public virtual void setSelectedTextColor(Color c) { selectedTextColor = c; }
		public virtual void setDisabledTextColor(Color c) { disabledTextColor = c; }
		public virtual Color getDisabledTextColor() => disabledTextColor;

		public virtual int getCaretPosition() => dot;
		public virtual void setCaretPosition(int position)
		{
			if (position < 0 || position > getDocument().getLength()) throw new java.lang.IllegalArgumentException("bad position: " + position);
			setDot(position, position);
		}
		public virtual void moveCaretPosition(int pos) => setDot(pos, mark);
		void setDot(int d, int m)
		{
			if (d == dot && m == mark) return;
			dot = d; mark = m;
			var e = new CaretEvent(this, dot, mark);
			foreach (var l in getL<CaretListener>()) l.caretUpdate(e);
		}
		public virtual void addCaretListener(CaretListener l) => addL(typeof(CaretListener), l);
		public virtual void removeCaretListener(CaretListener l) => removeL(typeof(CaretListener), l);
		public virtual int getSelectionStart() => Math.Min(dot, mark);
		public virtual int getSelectionEnd() => Math.Max(dot, mark);
		public virtual void setSelectionStart(int s) => select(s, getSelectionEnd());
		public virtual void setSelectionEnd(int e) => select(getSelectionStart(), e);
		public virtual void select(int start, int end)
		{
			int len = getDocument().getLength();
			start = Math.Max(0, Math.Min(start, len)); end = Math.Max(start, Math.Min(end, len));
			setDot(end, start);
		}
		public virtual void selectAll() => setDot(getDocument().getLength(), 0);
		public virtual string getSelectedText() { int s = getSelectionStart(), e = getSelectionEnd(); return s == e ? null : getText(s, e - s); }
		public virtual void replaceSelection(string content)
		{
			Document doc = getDocument();
			int s = getSelectionStart(), e = getSelectionEnd();
			if (doc is AbstractDocument ad) ad.replace(s, e - s, content, null);
			else { doc.remove(s, e - s); if (!string.IsNullOrEmpty(content)) doc.insertString(s, content, null); }
		}
		public virtual void copy() { string s = getSelectedText(); if (s != null) clipboard = s; }
		public virtual void cut() { if (!editable) return; copy(); replaceSelection(""); }
		public virtual void paste() { if (editable && clipboard != null) replaceSelection(clipboard); }
		internal override Dimension computePreferredSize()
		{
			FontMetrics fm = getFontMetrics(getFont());
			string t = document != null ? getText() : "";
			int lines = 1, longest = 0;
			foreach (var line in t.Split('\n')) longest = Math.Max(longest, fm.stringWidth(line));
			lines = Math.Max(1, t.Split('\n').Length);
			Insets i = getInsets();
			return new Dimension(longest + i.left + i.right + 2, lines * fm.getHeight() + i.top + i.bottom);
		}

		// moves the caret with the text as Swing's default caret does
		sealed class CaretKeeper : java.lang.Object, DocumentListener
		{
			readonly JTextComponent c;
			internal CaretKeeper(JTextComponent c) { this.c = c; }
			public void insertUpdate(DocumentEvent e)
			{
				int o = e.getOffset(), n = e.getLength();
				c.setDot(c.dot >= o ? c.dot + n : c.dot, c.mark > o ? c.mark + n : c.mark);
			}
			public void removeUpdate(DocumentEvent e)
			{
				int o = e.getOffset(), n = e.getLength();
				int fix(int p) => p <= o ? p : p >= o + n ? p - n : o;
				c.setDot(fix(c.dot), fix(c.mark));
			}
			public void changedUpdate(DocumentEvent e) { }
		}
	}
}
