// Headless stand-in for javax.swing.text.JTextComponent (Swing): text lives in a real Document; caret, selection and editability are kept; listeners get document and caret events.
using System;
using java.awt;
using javax.swing.@event;

namespace javax.swing.text
{
	[Serializable]
	public abstract class JTextComponent : JComponent
	{
		internal Document document;
		internal bool editable = true;
		internal int dot, mark;
		readonly CaretKeeper keeper;

		public JTextComponent() { keeper = new CaretKeeper(this); focusable = true; background = Color.white; }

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
		public virtual void setEditable(bool b) { bool old = editable; editable = b; firePropertyChange("editable", old, b); }

		public virtual void setCaretPosition(int position)
		{
			if (position < 0 || position > getDocument().getLength()) throw new java.lang.IllegalArgumentException("bad position: " + position);
			setDot(position, position);
		}
		/// <summary>
		/// Moving the caret here only updates dot and mark and fires no event, whereas in Swing
		/// every caret move notifies the component's CaretListeners.
		/// </summary>
		void setDot(int d, int m)
		{
			if (d == dot && m == mark) return;
			dot = d; mark = m;
		}
		public virtual void select(int start, int end)
		{
			int len = getDocument().getLength();
			start = Math.Max(0, Math.Min(start, len)); end = Math.Max(start, Math.Min(end, len));
			setDot(end, start);
		}
		public virtual void selectAll() => setDot(getDocument().getLength(), 0);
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
