/*
 * Records a replacement of a task action generator's constraint list so that it can be applied and
 * reverted in place. The constructors take either side from the model as a copied snapshot. doEdit
 * clears the model's live list and refills it with newConstraints, and undo clears it again and
 * refills it with oldConstraints. Both steps change the list returned by getConstraints instead of
 * setting a new one, so the stored snapshots must be lists of their own.
 */
using System;
using System.Runtime.Serialization;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	using EditingException = es.quatavan.welvinia.melbevan.abuilder.undo.EditingException;
	
	/// <summary> Represents the undoable action of changing the constraints of a task action
	/// generator.
	/// </summary>
	[Serializable]
	public class ChangeTaskActionConstraintsUndoableEdit:AbstractTaskActionGeneratorUndoableEdit
	{
		/// <summary>
		/// Snapshot of the constraints before the change; when it is null, undo leaves the model's
		/// list empty.
		/// </summary>
		protected internal java.util.List oldConstraints;
		protected internal java.util.List newConstraints;
		
		public override void  doEdit()
		{
			java.util.List currentConstraints = model.getConstraints();
			if (currentConstraints != null)
			{
				// Clearing first makes the result equal newConstraints exactly, so a current [a,b]
				// with newConstraints [c] ends as [c], not [a,b,c].
				currentConstraints.clear();
				currentConstraints.addAll(newConstraints);
		}
		}
		
		public ChangeTaskActionConstraintsUndoableEdit():this(null, null, null)
		{
		}
		
		public ChangeTaskActionConstraintsUndoableEdit(TaskActionGenerator model, java.util.List newConstraints):base(model)
		{
			if (model != null)
			{
				java.util.List oldConstraints = model.getConstraints();
				if (oldConstraints != null)
				{
					// Copied because doEdit clears the model's live list, and a plain reference to
					// that list would leave this snapshot empty after the edit.
					oldConstraints = new java.util.ArrayList(oldConstraints);
				}
				setOldConstraints(oldConstraints);
			}
			else
                {
                    setOldConstraints(null);
                }
			setNewConstraints(newConstraints);
		}
		
		public ChangeTaskActionConstraintsUndoableEdit(java.util.List oldConstraints, TaskActionGenerator model, java.util.List newConstraints):base(model)
		{
			setOldConstraints(oldConstraints);
			setNewConstraints(newConstraints);
		}
		
		/// <summary>
		/// For edits already made to the model, the caller supplies the prior constraints and the
		/// model's current list becomes the new state.
		/// </summary>
		public ChangeTaskActionConstraintsUndoableEdit(java.util.List oldConstraints, TaskActionGenerator model):base(model)
		{
			setOldConstraints(oldConstraints);
			if (model != null)
			{
				java.util.List newConstraints = model.getConstraints();
				if (newConstraints != null)
				{
					// Copied for the same reason: undo clears the live list, which would otherwise
					// empty this snapshot too and leave a later doEdit with nothing to add back.
					newConstraints = new java.util.ArrayList(newConstraints);
				}
				setNewConstraints(newConstraints);
			}
			else
                {
                    setNewConstraints(null);
                }
		}
		
		public virtual java.util.List getOldConstraints()
		{
			return oldConstraints;
		}
		
		public virtual java.util.List getNewConstraints()
		{
			return newConstraints;
		}
		
		public virtual void  setOldConstraints(java.util.List oldConstraints)
		{
			this.oldConstraints = oldConstraints;
		}
		
		public virtual void  setNewConstraints(java.util.List newConstraints)
		{
			this.newConstraints = newConstraints;
		}
		
		public override void  undo()
		{
			base.undo();
			if (model != null)
			{
				java.util.List currentConstraints = model.getConstraints();
				if (currentConstraints != null)
				{
					// When oldConstraints is null, the model's list is only cleared and not
					// refilled.
					currentConstraints.clear();
					if (oldConstraints != null)
					{
						currentConstraints.addAll(oldConstraints);
					}
				}
			}
		}

        /// <summary>
        /// Deserialization constructor that passes the data to the base and reads no fields of this
        /// class itself.
        /// </summary>
        protected ChangeTaskActionConstraintsUndoableEdit(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
