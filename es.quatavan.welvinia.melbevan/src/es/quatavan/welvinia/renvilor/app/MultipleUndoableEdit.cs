/*
 * Groups child undoable edits so they undo, redo and die as one. Children are added only through
 * appendEdit. addEdit always refuses, so an edit offered by the undo framework is never absorbed
 * into the group.
 */
#pragma warning disable 626
namespace es.quatavan.welvinia.renvilor.app
{
	using System;
	using global::java.util;
	using java = global::java;
	
	
	
	[Serializable]
	public class MultipleUndoableEdit:javax.swing.undo.AbstractUndoableEdit
	{
		
		
		
		
		private const long serialVersionUID = 1L;
		
		
		
		
		protected internal List edits;

        public MultipleUndoableEdit()
        {
            this.edits = new ArrayList();
        }
		
		
		
		public virtual bool appendEdit(javax.swing.undo.UndoableEdit edit)
		{
			if (edit == null)
			{
				return false;
			}
			return edits.add(edit);
		}
		
		
		
		/// <summary>
		/// Inserts at index and shifts later edits; an index outside 0..size yields false instead
		/// of an exception.
		/// </summary>
		public virtual bool appendEdit(int index, javax.swing.undo.UndoableEdit edit)
		{
			if (edit == null)
			{
				return false;
			}
			try
			{
				edits.add(index, edit);
				return true;
			}
			catch (java.lang.IndexOutOfBoundsException)
			{
				return false;
			}
		}
		
		
		
		/// <summary>
		/// Returning false tells the caller that this edit did not take in the new one.
		/// </summary>
		public override bool addEdit(javax.swing.undo.UndoableEdit edit)
		{
			return false;
		}
		
		
		
		public virtual bool removeEdit(javax.swing.undo.UndoableEdit edit)
		{
			if (edit == null)
			{
				return false;
			}
			return edits.remove(edit);
		}
		
		
		
		/// <summary>
		/// An out-of-range index gives null, not an exception.
		/// </summary>
		public virtual javax.swing.undo.UndoableEdit getEdit(int index)
		{
			try
			{
				return (javax.swing.undo.UndoableEdit) edits.get(index);
			}
			catch (java.lang.IndexOutOfBoundsException)
			{
				return null;
			}
		}
		
		
		
		/// <summary>
		/// Child edits are undone in reverse of the order they were appended. Base undo runs
		/// last, so if a child throws, this edit's state is left unchanged.
		/// </summary>
		public override void  undo()
		{
			int editCount = this.edits.size();
			for (int i = editCount - 1; i >= 0; i--)
			{
				global::javax.swing.undo.UndoableEdit edit = (javax.swing.undo.UndoableEdit) this.edits.get(i);
				edit.undo();
			}
			base.undo();
		}
		
		
		
		/// <summary>
		/// Children redo in append order, the reverse of undo. Base redo runs after them, so a
		/// child that throws leaves this edit's state unchanged.
		/// </summary>
		public override void  redo()
		{
			int editCount = this.edits.size();
			for (int i = 0; i < editCount; i++)
			{
				global::javax.swing.undo.UndoableEdit edit = (javax.swing.undo.UndoableEdit) this.edits.get(i);
				edit.redo();
			}
			base.redo();
		}
		
		
		
		/// <summary>
		/// Every child is told to die before this edit itself.
		/// </summary>
		public override void  die()
		{
			int editCount = this.edits.size();
			for (int i = 0; i < editCount; i++)
			{
				global::javax.swing.undo.UndoableEdit edit = (javax.swing.undo.UndoableEdit) this.edits.get(i);
				edit.die();
			}
			base.die();
		}
		
		
		
		public virtual int getCountEdits()
		{
			return edits.size();
		}
	}
}
