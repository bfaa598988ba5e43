/*
 * Narrows the model-based undo filter so that an edit must also be an instance of a given class.
 */
#pragma warning disable 626
namespace es.quatavan.welvinia.renvilor.app
{
	using System;
	using java = global::java;
	
	
	
	public class ClassAndModelUndoableEditFilter:ModelUndoableEditFilter
	{
		
		
		
		
		protected internal java.lang.Class editClass;
		
		
		
		
		public virtual java.lang.Class getEditClass()
		{
			return editClass;
		}
		
        public virtual void setEditClass(java.lang.Class editClass)
        {
            this.editClass = editClass;
        }

        public ClassAndModelUndoableEditFilter(java.lang.Class editClass, System.Object model) : base(model)
        {
            setEditClass(editClass);
        }
		
		
		
		/// <summary>
		/// With no class set, only a null edit passes. Otherwise isInstance rejects null, and the
		/// model check runs only for edits of the right class.
		/// </summary>
		public override bool apply(javax.swing.undo.UndoableEdit edit)
		{
			if (editClass == null)
			{
				return (edit == null);
			}
			return editClass.isInstance(edit) && base.apply(edit);
		}
		
	}
}
