// Stand-ins for javax.swing.undo (UndoableEdit, AbstractUndoableEdit, CompoundEdit, UndoManager, CannotUndoException, CannotRedoException, UndoableEditSupport): the real undo/redo bookkeeping.
using System;
using System.Runtime.Serialization;
using javax.swing.@event;

namespace javax.swing.undo
{
	public interface UndoableEdit
	{
		void undo();
		bool canUndo();
		void redo();
		bool canRedo();
		void die();
		bool addEdit(UndoableEdit anEdit);
		bool replaceEdit(UndoableEdit anEdit);
		bool isSignificant();
		string getPresentationName();
		string getUndoPresentationName();
		string getRedoPresentationName();
	}

	[Serializable]
	public class CannotUndoException : java.lang.RuntimeException
	{
		protected CannotUndoException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
		public CannotUndoException() { }
	}

	[Serializable]
	public class CannotRedoException : java.lang.RuntimeException
	{
		protected CannotRedoException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
		public CannotRedoException() { }
	}

	[Serializable]
	public class AbstractUndoableEdit : java.lang.Object, UndoableEdit
	{
		protected internal const string UndoName = "Undo", RedoName = "Redo";
		bool hasBeenDone = true, alive = true;
		public AbstractUndoableEdit() { }
		protected AbstractUndoableEdit(SerializationInfo info, StreamingContext context) { }
		public virtual void die() { alive = false; }
		public virtual void undo() { if (!canUndo()) throw new CannotUndoException(); hasBeenDone = false; }
		public virtual bool canUndo() => alive && hasBeenDone;
		public virtual void redo() { if (!canRedo()) throw new CannotRedoException(); hasBeenDone = true; }
		public virtual bool canRedo() => alive && !hasBeenDone;
		public virtual bool addEdit(UndoableEdit anEdit) => false;
		public virtual bool replaceEdit(UndoableEdit anEdit) => false;
		public virtual bool isSignificant() => true;
		public virtual string getPresentationName() => "";
		public virtual string getUndoPresentationName() { string n = getPresentationName(); return n == "" ? UndoName : UndoName + " " + n; }
		public virtual string getRedoPresentationName() { string n = getPresentationName(); return n == "" ? RedoName : RedoName + " " + n; }
		public override string toString() => base.toString() + " hasBeenDone: " + hasBeenDone + " alive: " + alive;
	}

	[Serializable]
	public class CompoundEdit : AbstractUndoableEdit
	{
		bool inProgress = true;
		protected internal java.util.Vector edits = new java.util.Vector();
		public CompoundEdit() { }
		protected CompoundEdit(SerializationInfo info, StreamingContext context) : base(info, context) { }
		internal UndoableEdit at(int i) => (UndoableEdit)edits.get(i);
		public override void undo() { base.undo(); for (int i = edits.size() - 1; i >= 0; i--) at(i).undo(); }
		public override void redo() { base.redo(); for (int i = 0; i < edits.size(); i++) at(i).redo(); }
		protected virtual UndoableEdit lastEdit() => edits.size() > 0 ? at(edits.size() - 1) : null;
		public override void die() { for (int i = edits.size() - 1; i >= 0; i--) at(i).die(); base.die(); }
		public override bool addEdit(UndoableEdit anEdit)
		{
			if (!inProgress) return false;
			UndoableEdit last = lastEdit();
			if (last == null) edits.add(anEdit);
			else if (!last.addEdit(anEdit)) { if (anEdit.replaceEdit(last)) edits.remove(edits.size() - 1); edits.add(anEdit); }
			return true;
		}
		public virtual void end() { inProgress = false; }
		public override bool canUndo() => !isInProgress() && base.canUndo();
		public override bool canRedo() => !isInProgress() && base.canRedo();
		public virtual bool isInProgress() => inProgress;
		public override bool isSignificant() { for (int i = 0; i < edits.size(); i++) if (at(i).isSignificant()) return true; return false; }
		public override string getPresentationName() { UndoableEdit last = lastEdit(); return last != null ? last.getPresentationName() : base.getPresentationName(); }
		public override string getUndoPresentationName() { UndoableEdit last = lastEdit(); return last != null ? last.getUndoPresentationName() : base.getUndoPresentationName(); }
		public override string getRedoPresentationName() { UndoableEdit last = lastEdit(); return last != null ? last.getRedoPresentationName() : base.getRedoPresentationName(); }
	}

	[Serializable]
	public class UndoManager : CompoundEdit, UndoableEditListener
	{
		int indexOfNextAdd, limit = 100;
		public UndoManager() { }
		protected UndoManager(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual int getLimit() { lock (this) return limit; }
		public virtual void setLimit(int l) { lock (this) { if (!isInProgress()) throw new java.lang.RuntimeException("Attempt to call UndoManager.setLimit() after UndoManager.end() has been called"); limit = l; trimForLimit(); } }
		public virtual void discardAllEdits() { lock (this) { for (int i = 0; i < edits.size(); i++) at(i).die(); edits = new java.util.Vector(); indexOfNextAdd = 0; } }
		protected virtual void trimForLimit()
		{
			if (limit < 0) return;
			int size = edits.size();
			if (size <= limit) return;
			int halfLimit = limit / 2, keepFrom = indexOfNextAdd - 1 - halfLimit, keepTo = indexOfNextAdd - 1 + halfLimit;
			if (keepTo - keepFrom + 1 > limit) keepFrom++;
			if (keepFrom < 0) { keepTo -= keepFrom; keepFrom = 0; }
			if (keepTo >= size) { int delta = size - keepTo - 1; keepTo += delta; keepFrom += delta; }
			trimEdits(keepTo + 1, size - 1);
			trimEdits(0, keepFrom - 1);
		}
		protected virtual void trimEdits(int from, int to)
		{
			if (from > to) return;
			for (int i = to; from <= i; i--) { at(i).die(); edits.remove(i); }
			if (indexOfNextAdd > to) indexOfNextAdd -= to - from + 1;
			else if (indexOfNextAdd >= from) indexOfNextAdd = from;
		}
		protected virtual UndoableEdit editToBeUndone()
		{
			for (int i = indexOfNextAdd; i > 0;) { UndoableEdit e = at(--i); if (e.isSignificant()) return e; }
			return null;
		}
		protected virtual UndoableEdit editToBeRedone()
		{
			int count = edits.size();
			for (int i = indexOfNextAdd; i < count;) { UndoableEdit e = at(i++); if (e.isSignificant()) return e; }
			return null;
		}
		protected virtual void undoTo(UndoableEdit edit)
		{
			bool done = false;
			while (!done) { UndoableEdit next = at(--indexOfNextAdd); next.undo(); done = next == edit; }
		}
		protected virtual void redoTo(UndoableEdit edit)
		{
			bool done = false;
			while (!done) { UndoableEdit next = at(indexOfNextAdd++); next.redo(); done = next == edit; }
		}
		public virtual void undoOrRedo() { lock (this) { if (indexOfNextAdd == edits.size()) undo(); else redo(); } }
		public virtual bool canUndoOrRedo() { lock (this) return indexOfNextAdd == edits.size() ? canUndo() : canRedo(); }
		public override void undo()
		{
			lock (this)
			{
				if (isInProgress()) { UndoableEdit edit = editToBeUndone(); if (edit == null) throw new CannotUndoException(); undoTo(edit); }
				else base.undo();
			}
		}
		public override bool canUndo()
		{
			lock (this) { if (isInProgress()) { UndoableEdit edit = editToBeUndone(); return edit != null && edit.canUndo(); } return base.canUndo(); }
		}
		public override void redo()
		{
			lock (this)
			{
				if (isInProgress()) { UndoableEdit edit = editToBeRedone(); if (edit == null) throw new CannotRedoException(); redoTo(edit); }
				else base.redo();
			}
		}
		public override bool canRedo()
		{
			lock (this) { if (isInProgress()) { UndoableEdit edit = editToBeRedone(); return edit != null && edit.canRedo(); } return base.canRedo(); }
		}
		public override bool addEdit(UndoableEdit anEdit)
		{
			lock (this)
			{
				trimEdits(indexOfNextAdd, edits.size() - 1);
				bool retVal = base.addEdit(anEdit);
				if (isInProgress()) retVal = true;
				indexOfNextAdd = edits.size();
				trimForLimit();
				return retVal;
			}
		}
		public override void end() { lock (this) { base.end(); trimEdits(indexOfNextAdd, edits.size() - 1); } }
		public virtual string getUndoOrRedoPresentationName() { lock (this) return indexOfNextAdd == edits.size() ? getUndoPresentationName() : getRedoPresentationName(); }
		public override string getUndoPresentationName()
		{
			lock (this) { if (isInProgress()) return canUndo() ? editToBeUndone().getUndoPresentationName() : UndoName; return base.getUndoPresentationName(); }
		}
		public override string getRedoPresentationName()
		{
			lock (this) { if (isInProgress()) return canRedo() ? editToBeRedone().getRedoPresentationName() : RedoName; return base.getRedoPresentationName(); }
		}
		public virtual void undoableEditHappened(UndoableEditEvent e) => addEdit(e.getEdit());
		public override string toString() => base.toString() + " limit: " + limit + " indexOfNextAdd: " + indexOfNextAdd;
	}

	// Helps a class send its undoable edits to listeners, optionally grouped.
	public class UndoableEditSupport : java.lang.Object
	{
		protected internal int updateLevel;
		protected internal CompoundEdit compoundEdit;
		protected internal java.util.Vector listeners = new java.util.Vector();
		protected internal object realSource;
		public UndoableEditSupport() : this(null) { }
		public UndoableEditSupport(object r) { realSource = r ?? this; }
		public virtual void addUndoableEditListener(UndoableEditListener l) { lock (this) listeners.add(l); }
		public virtual void removeUndoableEditListener(UndoableEditListener l) { lock (this) listeners.remove(l); }
		protected virtual void _postEdit(UndoableEdit e)
		{
			var ev = new UndoableEditEvent(realSource, e);
			object[] ls; lock (this) ls = listeners.toArray();
			foreach (UndoableEditListener l in ls) l.undoableEditHappened(ev);
		}
		public virtual void postEdit(UndoableEdit e) { lock (this) { if (updateLevel > 0) { compoundEdit.addEdit(e); return; } } _postEdit(e); }
		public virtual void beginUpdate() { lock (this) { if (updateLevel == 0) compoundEdit = new CompoundEdit(); updateLevel++; } }
		public virtual void endUpdate()
		{
			CompoundEdit done = null;
			lock (this) { updateLevel--; if (updateLevel == 0) { compoundEdit.end(); done = compoundEdit; compoundEdit = null; } }
			if (done != null) _postEdit(done);
		}
		public virtual int getUpdateLevel() => updateLevel;
	}
}
