// Stand-ins for javax.swing.text.Document, AbstractDocument, PlainDocument, DefaultStyledDocument, AttributeSet and BadLocationException (Swing): a real text store that fires DocumentEvents and undoable edits.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using javax.swing.@event;
using javax.swing.undo;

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
		void addUndoableEditListener(UndoableEditListener listener);
		void removeUndoableEditListener(UndoableEditListener listener);
		object getProperty(object key);
		void putProperty(object key, object value);

		public static class __Fields
		{
			public const string StreamDescriptionProperty = "stream", TitleProperty = "title";
		}
	}

	public interface AttributeSet { }
	public interface MutableAttributeSet : AttributeSet { }
	public interface StyledDocument : Document { }

	[Serializable]
	public class SimpleAttributeSet : java.lang.Object, MutableAttributeSet
	{
		public static readonly AttributeSet EMPTY = new SimpleAttributeSet();
		public SimpleAttributeSet() { }
		protected SimpleAttributeSet(SerializationInfo info, StreamingContext context) { }
	}

	[Serializable]
	public class BadLocationException : java.lang.Exception
	{
		protected BadLocationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
		protected BadLocationException() { }
		readonly int offs;
		public BadLocationException(string s, int offs) : base(s) { this.offs = offs; }
		public virtual int offsetRequested() => offs;
	}

	[Serializable]
	public abstract class AbstractDocument : java.lang.Object, Document
	{
		internal readonly StringBuilder content = new StringBuilder();
		readonly Dictionary<object, object> properties = new Dictionary<object, object>();
		protected internal EventListenerList listenerList = new EventListenerList();
		readonly List<DocumentListener> documentListeners = new List<DocumentListener>();
		readonly List<UndoableEditListener> undoListeners = new List<UndoableEditListener>();
		DocumentFilter filter;

		protected AbstractDocument() { }
		protected AbstractDocument(SerializationInfo info, StreamingContext context) { }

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
			var e = new DefaultDocumentEvent(this, offs, str.Length, DocumentEvent.EventType.INSERT, str);
			fireInsertUpdate(e);
			fireUndoableEditUpdate(new UndoableEditEvent(this, e));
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
			string removed;
			lock (content)
			{
				if (offs < 0 || offs + len > content.Length) throw new BadLocationException("Invalid remove", offs + len);
				removed = content.ToString(offs, len);
				content.Remove(offs, len);
			}
			var e = new DefaultDocumentEvent(this, offs, len, DocumentEvent.EventType.REMOVE, removed);
			fireRemoveUpdate(e);
			fireUndoableEditUpdate(new UndoableEditEvent(this, e));
		}
		public virtual void replace(int offset, int length, string text, AttributeSet attrs)
		{
			if (filter != null) { filter.replace(new Bypass(this), offset, length, text, attrs); return; }
			if (length > 0) remove(offset, length);
			if (!string.IsNullOrEmpty(text)) insertString(offset, text, attrs);
		}
		public virtual DocumentFilter getDocumentFilter() => filter;
		public virtual void setDocumentFilter(DocumentFilter f) { filter = f; }
		public virtual object getProperty(object key) { lock (properties) return key != null && properties.TryGetValue(key, out object v) ? v : null; }
		public virtual void putProperty(object key, object value) { lock (properties) { if (value == null) properties.Remove(key); else properties[key] = value; } }
		public virtual void addDocumentListener(DocumentListener l) { if (l != null) lock (documentListeners) documentListeners.Add(l); }
		public virtual void removeDocumentListener(DocumentListener l) { lock (documentListeners) documentListeners.Remove(l); }
		public virtual DocumentListener[] getDocumentListeners() { lock (documentListeners) return documentListeners.ToArray(); }
		public virtual void addUndoableEditListener(UndoableEditListener l) { if (l != null) lock (undoListeners) undoListeners.Add(l); }
		public virtual void removeUndoableEditListener(UndoableEditListener l) { lock (undoListeners) undoListeners.Remove(l); }
		public virtual UndoableEditListener[] getUndoableEditListeners() { lock (undoListeners) return undoListeners.ToArray(); }
		protected virtual void fireInsertUpdate(DocumentEvent e) { foreach (var l in getDocumentListeners()) l.insertUpdate(e); }
		protected virtual void fireRemoveUpdate(DocumentEvent e) { foreach (var l in getDocumentListeners()) l.removeUpdate(e); }
		protected virtual void fireChangedUpdate(DocumentEvent e) { foreach (var l in getDocumentListeners()) l.changedUpdate(e); }
		protected virtual void fireUndoableEditUpdate(UndoableEditEvent e) { foreach (var l in getUndoableEditListeners()) l.undoableEditHappened(e); }

		sealed class Bypass : DocumentFilter.FilterBypass
		{
			readonly AbstractDocument d;
			internal Bypass(AbstractDocument d) { this.d = d; }
			public override Document getDocument() => d;
			public override void remove(int offset, int length) => d.doRemove(offset, length);
			public override void insertString(int offset, string str, AttributeSet attr) => d.doInsert(offset, str);
			public override void replace(int offset, int length, string text, AttributeSet attrs) { d.doRemove(offset, length); d.doInsert(offset, text); }
		}

		// the event of one change, which is also its undoable edit
		[Serializable]
		public class DefaultDocumentEvent : CompoundEdit, DocumentEvent
		{
			protected DefaultDocumentEvent() { }
			readonly AbstractDocument doc; readonly int offset, length; readonly DocumentEvent.EventType type; readonly string text;
			internal DefaultDocumentEvent(AbstractDocument doc, int offs, int len, DocumentEvent.EventType type, string text) { this.doc = doc; offset = offs; length = len; this.type = type; this.text = text; end(); }
			protected DefaultDocumentEvent(SerializationInfo info, StreamingContext context) : base(info, context) { }
			public virtual int getOffset() => offset;
			public virtual int getLength() => length;
			public virtual Document getDocument() => doc;
			public virtual DocumentEvent.EventType getType() => type;
			public override bool isSignificant() => true;
			public override string getPresentationName() => type == DocumentEvent.EventType.REMOVE ? "deletion" : type == DocumentEvent.EventType.INSERT ? "addition" : "style change";
			public override void undo()
			{
				base.undo();
				if (type == DocumentEvent.EventType.INSERT) doc.doRemoveQuiet(offset, length, this);
				else if (type == DocumentEvent.EventType.REMOVE) doc.doInsertQuiet(offset, text, this);
			}
			public override void redo()
			{
				base.redo();
				if (type == DocumentEvent.EventType.INSERT) doc.doInsertQuiet(offset, text, this);
				else if (type == DocumentEvent.EventType.REMOVE) doc.doRemoveQuiet(offset, length, this);
			}
		}
		// undo/redo change the text and tell the document listeners, but make no new undoable edit
		internal void doInsertQuiet(int offs, string str, DefaultDocumentEvent origin)
		{
			lock (content) content.Insert(offs, str);
			fireInsertUpdate(new DefaultDocumentEvent(this, offs, str.Length, DocumentEvent.EventType.INSERT, str));
		}
		internal void doRemoveQuiet(int offs, int len, DefaultDocumentEvent origin)
		{
			string removed;
			lock (content) { removed = content.ToString(offs, len); content.Remove(offs, len); }
			fireRemoveUpdate(new DefaultDocumentEvent(this, offs, len, DocumentEvent.EventType.REMOVE, removed));
		}
	}

	public abstract class DocumentFilter : java.lang.Object
	{
		protected DocumentFilter() { }
		public virtual void remove(FilterBypass fb, int offset, int length) => fb.remove(offset, length);
		public virtual void insertString(FilterBypass fb, int offset, string str, AttributeSet attr) => fb.insertString(offset, str, attr);
		public virtual void replace(FilterBypass fb, int offset, int length, string text, AttributeSet attrs) => fb.replace(offset, length, text, attrs);
		public abstract class FilterBypass : java.lang.Object
		{
			public abstract Document getDocument();
			public abstract void remove(int offset, int length);
			public abstract void insertString(int offset, string str, AttributeSet attr);
			public abstract void replace(int offset, int length, string str, AttributeSet attrs);
		}
	}

	[Serializable]
	public class PlainDocument : AbstractDocument
	{
		public const string tabSizeAttribute = "tabSize", lineLimitAttribute = "lineLimit";
		public PlainDocument() { putProperty(tabSizeAttribute, 8); }
		protected PlainDocument(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class DefaultStyledDocument : AbstractDocument, StyledDocument
	{
		public DefaultStyledDocument() { }
		protected DefaultStyledDocument(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public override void addDocumentListener(DocumentListener l) => base.addDocumentListener(l);
		public override void removeDocumentListener(DocumentListener l) => base.removeDocumentListener(l);
	}
}
