/*
 * Filters undoable edits by the model they act on.
 */
#pragma warning disable 626
namespace es.quatavan.welvinia.renvilor.app
{
	using System;
	using java = global::java;
	
	
	
    public class ModelUndoableEditFilter : java.lang.Object, UndoableEditFilter
	{
		
		
		
		protected internal System.Object model;
		
		
		
		
		public virtual System.Object getModel()
		{
			return model;
		}

        public ModelUndoableEditFilter(System.Object model)
        {
            this.setModel(model);
        }

        /// <summary>
        /// Passes only ModelUndoableEdit instances whose model is this same object by reference,
        /// not by Equals. Any other edit, null included, fails.
        /// </summary>
        public virtual bool apply(javax.swing.undo.UndoableEdit edit)
        {
            if (edit is ModelUndoableEdit)
            {
                var e = (ModelUndoableEdit)edit;
                return this.model == e.getModel();
            }
            return false;
        }
		
		
		
		public virtual void  setModel(System.Object model)
		{
			this.model = model;
		}
	}
}
