// Stand-ins for javax.swing.undo (UndoableEdit, AbstractUndoableEdit, CompoundEdit, UndoManager, CannotUndoException, CannotRedoException): the real undo/redo bookkeeping.
using System;
using System.Runtime.Serialization;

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
	}

	[Serializable]
	public class CannotUndoException : java.lang.RuntimeException
	{
		public CannotUndoException() { }
	}

	[Serializable]
	public class CannotRedoException : java.lang.RuntimeException
	{
		public CannotRedoException() { }
	}

	[Serializable]
	public class AbstractUndoableEdit : java.lang.Object, UndoableEdit
	{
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
		public override string toString() => base.toString() + " hasBeenDone: " + hasBeenDone + " alive: " + alive;
	}

	[Serializable]
	public class CompoundEdit : AbstractUndoableEdit
	{
		/// <summary>
		/// No end() method exists here, so inProgress never becomes false. A CompoundEdit keeps
		/// accepting edits, and its canUndo and canRedo always return false, whereas Swing's end()
		/// closes the edit. UndoManager therefore always takes its in-progress branch.
		/// </summary>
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
		public override bool canUndo() => !isInProgress() && base.canUndo();
		public override bool canRedo() => !isInProgress() && base.canRedo();
		public virtual bool isInProgress() => inProgress;
		public override bool isSignificant() { for (int i = 0; i < edits.size(); i++) if (at(i).isSignificant()) return true; return false; }
	}

	/// <summary>
	/// Unlike Swing's UndoManager, this class does not implement UndoableEditListener, so it cannot
	/// be registered on a document; edits reach it only through addEdit.
	/// </summary>
	[Serializable]
	public class UndoManager : CompoundEdit
	{
		/// <summary>
		/// The limit stays at 100, Swing's default, because no setLimit exists here.
		/// </summary>
		int indexOfNextAdd, limit = 100;
		public UndoManager() { }
		protected UndoManager(SerializationInfo info, StreamingContext context) : base(info, context) { }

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
		public virtual void discardAllEdits()
		{
			lock (this)
			{
				for (int i = 0; i < edits.size(); i++) at(i).die();
				edits = new java.util.Vector();
				indexOfNextAdd = 0;
			}
		}
		public override string toString() => base.toString() + " limit: " + limit + " indexOfNextAdd: " + indexOfNextAdd;
	}
}
