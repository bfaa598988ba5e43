/*
 * Holds the task action of a task action generator before and after a change, so the swap can be
 * applied and reverted. doEdit sets newAction on the model through setAction, and undo sets
 * oldAction back the same way. The constructors differ in which side they read from the model. The
 * form taking a new action reads the current action as the old one, which fits a change not yet
 * made, while the form taking an old action reads the current action as the new one, which fits a
 * change already made.
 */
using System;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	using TaskAction = es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskAction;
	using TaskActionGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskActionGenerator;
	using EditingException = es.quatavan.welvinia.melbevan.abuilder.undo.EditingException;
	
	/// <summary> Represents the undoable edit of changing the task action of a task action
	/// generator.
	/// </summary>
	[Serializable]
	public class ChangeTaskActionGeneratorActionUndoableEdit:AbstractTaskActionGeneratorUndoableEdit
	{
		/// <summary>
		/// Both fields hold references, not copies, so changes made inside the action objects
		/// themselves are not reverted by undo.
		/// </summary>
		protected internal TaskAction oldAction;
		protected internal TaskAction newAction;
		
		public override void  doEdit()
		{
			model.setAction(newAction);
		}
		
		public ChangeTaskActionGeneratorActionUndoableEdit():this(null, null, null)
		{
		}
		
		public ChangeTaskActionGeneratorActionUndoableEdit(TaskActionGenerator model, TaskAction newAction):base(model)
		{
			if (model != null)
			{
				setOldAction(model.getAction());
			}
			else
			{
				setOldAction(null);
			}
			setNewAction(newAction);
		}
		
		public ChangeTaskActionGeneratorActionUndoableEdit(TaskAction oldAction, TaskActionGenerator model, TaskAction newAction):base(model)
		{
			setOldAction(oldAction);
			setNewAction(newAction);
		}
		
		public ChangeTaskActionGeneratorActionUndoableEdit(TaskAction oldAction, TaskActionGenerator model):base(model)
		{
			setOldAction(oldAction);
			if (model != null)
			{
				setNewAction(model.getAction());
			}
			else
			{
				setNewAction(null);
			}
		}
		
		public virtual TaskAction getOldAction()
		{
			return oldAction;
		}
		
		public virtual TaskAction getNewAction()
		{
			return newAction;
		}
		
		public virtual void  setOldAction(TaskAction oldAction)
		{
			this.oldAction = oldAction;
		}
		
		public virtual void  setNewAction(TaskAction newAction)
		{
			this.newAction = newAction;
		}
		
		public override void  undo()
		{
			base.undo();
			if (model != null)
			{
				// A null oldAction is passed on as it is, so undoing an edit built with no old
				// action sets the model's action to null.
				model.setAction(oldAction);
			}
		}

        /// <summary>
        /// Deserialization constructor; the base receives the data and this class restores none of
        /// its fields here.
        /// </summary>
        protected ChangeTaskActionGeneratorActionUndoableEdit(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
