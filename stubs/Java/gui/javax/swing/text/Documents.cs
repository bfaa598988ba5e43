// Stand-ins for javax.swing.text.Document, AbstractDocument, PlainDocument, DefaultStyledDocument, AttributeSet and BadLocationException (Swing): a real text store that fires DocumentEvents.
using System;
using System.Collections.Generic;
using System.Text;
using javax.swing.@event;

namespace javax.swing.text
{
	public interface Document
	{
		int getLength();
		string getText(int offset, int length);
		void insertString(int offset, string str, AttributeSet a);
		void remove(int offs, int len);
		void addDocumentListener(DocumentListener listener);
		void removeDocumentListener(DocumentListener listener);
		void putProperty(object key, object value);

		public static class __Fields
		{
			public const string StreamDescriptionProperty = "stream";
		}
	}

	public interface AttributeSet { }
	public interface StyledDocument : Document { }

	[Serializable]
	public class BadLocationException : java.lang.Exception
	{
		readonly int offs;
		public BadLocationException(string s, int offs) : base(s) { this.offs = offs; }
	}

	[Serializable]
	public abstract class AbstractDocument : java.lang.Object, Document
	{
		internal readonly StringBuilder content = new StringBuilder();
		readonly Dictionary<object, object> properties = new Dictionary<object, object>();
		readonly List<DocumentListener> documentListeners = new List<DocumentListener>();
		DocumentFilter filter;

		protected AbstractDocument() { }

		public virtual int getLength() { lock (content) return content.Length; }
		public virtual string getText(int offset, int length)
		{
			lock (content)
			{
				if (offset < 0 || length < 0 || offset + length > content.Length) throw new BadLocationException("Invalid location", offset + length);
				return content.ToString(offset, length);
			}
		}
		public virtual void insertString(int offs, string str, AttributeSet a)
		{
			if (string.IsNullOrEmpty(str)) return;
			if (filter != null) { filter.insertString(new Bypass(this), offs, str, a); return; }
			doInsert(offs, str);
		}
		internal void doInsert(int offs, string str)
		{
			if (string.IsNullOrEmpty(str)) return;
			lock (content)
			{
				if (offs < 0 || offs > content.Length) throw new BadLocationException("Invalid insert", offs);
				content.Insert(offs, str);
			}
			var e = new DefaultDocumentEvent(offs, str.Length);
			fireInsertUpdate(e);
		}
		public virtual void remove(int offs, int len)
		{
			if (len <= 0) return;
			if (filter != null) { filter.remove(new Bypass(this), offs, len); return; }
			doRemove(offs, len);
		}
		internal void doRemove(int offs, int len)
		{
			if (len <= 0) return;
			lock (content)
			{
				if (offs < 0 || offs + len > content.Length) throw new BadLocationException("Invalid remove", offs + len);
				content.Remove(offs, len);
			}
			var e = new DefaultDocumentEvent(offs, len);
			fireRemoveUpdate(e);
		}
		public virtual void replace(int offset, int length, string text, AttributeSet attrs)
		{
			if (filter != null) { filter.replace(new Bypass(this), offset, length, text, attrs); return; }
			if (length > 0) remove(offset, length);
			if (!string.IsNullOrEmpty(text)) insertString(offset, text, attrs);
		}
		public virtual void putProperty(object key, object value) { lock (properties) { if (value == null) properties.Remove(key); else properties[key] = value; } }
		public virtual void addDocumentListener(DocumentListener l) { if (l != null) lock (documentListeners) documentListeners.Add(l); }
		public virtual void removeDocumentListener(DocumentListener l) { lock (documentListeners) documentListeners.Remove(l); }
		public virtual DocumentListener[] getDocumentListeners() { lock (documentListeners) return documentListeners.ToArray(); }
		/// <summary>
		/// Listeners run in the order they were added, and nothing stops a listener from changing
		/// the document during the callback; Swing notifies the last-added first and throws
		/// IllegalStateException on such a change.
		/// </summary>
		protected virtual void fireInsertUpdate(DocumentEvent e) { foreach (var l in getDocumentListeners()) l.insertUpdate(e); }
		protected virtual void fireRemoveUpdate(DocumentEvent e) { foreach (var l in getDocumentListeners()) l.removeUpdate(e); }

		sealed class Bypass : DocumentFilter.FilterBypass
		{
			readonly AbstractDocument d;
			internal Bypass(AbstractDocument d) { this.d = d; }
			public override void remove(int offset, int length) => d.doRemove(offset, length);
			/// <summary>
			/// The attributes are dropped and only the text goes into the single buffer, whereas
			/// Swing's documents pass them on to their element structure, where a styled document
			/// keeps them.
			/// </summary>
			public override void insertString(int offset, string str, AttributeSet attr) => d.doInsert(offset, str);
			public override void replace(int offset, int length, string text, AttributeSet attrs) { d.doRemove(offset, length); d.doInsert(offset, text); }
		}

		// the event of one change
		[Serializable]
		public class DefaultDocumentEvent : java.lang.Object, DocumentEvent
		{
			readonly int offset, length;
			internal DefaultDocumentEvent(int offs, int len) { offset = offs; length = len; }
			public virtual int getOffset() => offset;
			public virtual int getLength() => length;
		}
	}

	public abstract class DocumentFilter : java.lang.Object
	{
		public virtual void remove(FilterBypass fb, int offset, int length) => fb.remove(offset, length);
		public virtual void insertString(FilterBypass fb, int offset, string str, AttributeSet attr) => fb.insertString(offset, str, attr);
		public virtual void replace(FilterBypass fb, int offset, int length, string text, AttributeSet attrs) => fb.replace(offset, length, text, attrs);
		public abstract class FilterBypass : java.lang.Object
		{
			public abstract void remove(int offset, int length);
			public abstract void insertString(int offset, string str, AttributeSet attr);
			public abstract void replace(int offset, int length, string str, AttributeSet attrs);
		}
	}

	[Serializable]
	public class PlainDocument : AbstractDocument
	{
		public const string tabSizeAttribute = "tabSize";
		public PlainDocument() { putProperty(tabSizeAttribute, 8); }
	}

	[Serializable]
	public class DefaultStyledDocument : AbstractDocument, StyledDocument
	{
		public DefaultStyledDocument() { }
	}
}
