/*
 * Undoable removal of one element from a list; it remembers the element's position so undo puts it
 * back where it was.
 */
#pragma warning disable 626
namespace es.quatavan.welvinia.renvilor.app
{
	using System;
	using global::java.util;
	using java = global::java;
	
	
	
	[Serializable]
	public class RemoveListElementUndoableEdit:AbstractListElementUndoableEdit
	{
		
		
		
		
		private const long serialVersionUID = 1L;
		
		
		
		
		protected internal int index;
		
		
		
		public RemoveListElementUndoableEdit(List list, System.Object element, int index):base(list, element)
		{
			setIndex(index);
		}
		
		public virtual void  setIndex(int index)
		{
			this.index = index;
		}
		
		
		
		protected internal RemoveListElementUndoableEdit():this(null, null, 0)
		{
		}
		
		
		
		/// <summary>
		/// Takes the index of the element's first occurrence at construction time.
		/// </summary>
		public RemoveListElementUndoableEdit(List list, System.Object element):base(list, element)
		{
			setIndex(((List) model).indexOf(element));
		}
		
		
		
		
		public virtual int getIndex()
		{
			return index;
		}
		
		
		
		public override void  doEdit()
		{
			((List) model).remove(element);
		}
		
		
		
		/// <summary>
		/// Reinserts at the stored index rather than appending, so the list order is restored.
		/// </summary>
		public override void  undo()
		{
			base.undo();
			((List) model).add(index, element);
		}
	}
}
