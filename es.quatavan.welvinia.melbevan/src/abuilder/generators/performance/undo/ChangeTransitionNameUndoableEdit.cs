/*
 * Records the renaming of a transition generator and applies or reverts it through setName. doEdit
 * sets newName, and undo puts oldName back when a model is present. The constructor taking a new
 * name reads the model's current name as oldName. The one taking an old name reads the current
 * name as newName, for a rename that has already happened.
 */
using System;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	using TransitionGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.TransitionGenerator;
	using EditingException = es.quatavan.welvinia.melbevan.abuilder.undo.EditingException;
	
	/// <summary> Represents the undoable edit of changing the name of a transition generator.
	/// </summary>
	[Serializable]
	public class ChangeTransitionNameUndoableEdit:AbstractTransitionGeneratorUndoableEdit
	{
		/// <summary>
		/// Holds whatever the model reported before the rename, including null.
		/// </summary>
		protected internal System.String oldName;
		protected internal System.String newName;
		
		public override void  doEdit()
		{
			model.setName(newName);
		}
		
		public ChangeTransitionNameUndoableEdit():this(null, null, null)
		{
		}
		
		/// <summary>
		/// Must run before the rename is applied so that getName still returns the previous name.
		/// </summary>
		public ChangeTransitionNameUndoableEdit(TransitionGenerator model, System.String newName):base(model)
		{
			if (model != null)
			{
				setOldName(model.getName());
			}
			else
			{
				setOldName(null);
			}
			setNewName(newName);
		}
		
		public ChangeTransitionNameUndoableEdit(System.String oldName, TransitionGenerator model, System.String newName):base(model)
		{
			setOldName(oldName);
			setNewName(newName);
		}
		
		/// <summary>
		/// Used after the model was already renamed; the caller supplies the earlier name.
		/// </summary>
		public ChangeTransitionNameUndoableEdit(System.String oldName, TransitionGenerator model):base(model)
		{
			setOldName(oldName);
			if (model != null)
			{
				setNewName(model.getName());
			}
			else
			{
				setNewName(null);
			}
		}
		
		public virtual System.String getOldName()
		{
			return oldName;
		}
		
		public virtual System.String getNewName()
		{
			return newName;
		}
		
		public virtual void  setOldName(System.String oldName)
		{
			this.oldName = oldName;
		}
		
		public virtual void  setNewName(System.String newName)
		{
			this.newName = newName;
		}
		
		public override void  undo()
		{
			base.undo();
			if (model != null)
			{
				// With no model, undo does nothing beyond the base step.
				model.setName(oldName);
			}
		}

        /// <summary>
        /// Deserialization constructor that hands all data to the base.
        /// </summary>
        protected ChangeTransitionNameUndoableEdit(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
