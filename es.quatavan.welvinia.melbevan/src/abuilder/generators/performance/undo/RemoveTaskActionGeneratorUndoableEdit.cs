/*
 * Removes one task action generator from a task generator's list of task actions and puts it back
 * on undo. doEdit scans the live list while locking it, matches the target by reference and
 * removes the first match. Undo passes the same object to the task generator's
 * addTaskActionGenerator method instead of editing the list directly. Unlike the project-level
 * removals, no back-reference on the removed object is changed here.
 */
using System;
using System.Runtime.Serialization;
using TaskActionGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskActionGenerator;
using TaskGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator;
using EditingException = es.quatavan.welvinia.melbevan.abuilder.undo.EditingException;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	
	
	/// <summary> Represents the undo-able edit of removing a task action generator from a
	/// task generator.
	/// </summary>
	[Serializable]
	public class RemoveTaskActionGeneratorUndoableEdit:AbstractTaskGeneratorUndoableEdit
	{
		protected internal TaskActionGenerator taskActionGenerator;
		
		public override void  doEdit()
		{
			java.util.List children = model.getTaskActions();
			// The lock covers the whole scan and removal, so other code locking this list cannot
			// change it between the search and the remove.
			lock (children)
			{
				int n = children.size();
				for (int i = 0; i < n; i++)
				{
					TaskActionGenerator child = (TaskActionGenerator) children.get(i);
					// Reference equality, so only this exact instance is removed, and only its
					// first occurrence.
					if (child == taskActionGenerator)
					{
						children.remove(i);
						// Leaving the loop right away avoids reading past the end, since n still
						// holds the size from before the removal.
						break;
					}
				}
			}
		}
		
		public RemoveTaskActionGeneratorUndoableEdit():this(null, null)
		{
		}
		
		public RemoveTaskActionGeneratorUndoableEdit(TaskGenerator model, TaskActionGenerator taskActionGenerator):base(model)
		{
			setTaskActionGenerator(taskActionGenerator);
		}
		
		public virtual TaskActionGenerator getTaskActionGenerator()
		{
			return taskActionGenerator;
		}
		
		public virtual void  setTaskActionGenerator(TaskActionGenerator taskActionGenerator)
		{
			this.taskActionGenerator = taskActionGenerator;
		}
		
		public override void  undo()
		{
			base.undo();
			if (model != null)
			{
				// Where the generator lands in the list is decided by addTaskActionGenerator, not
				// by its old index.
				model.addTaskActionGenerator(taskActionGenerator);
			}
		}

        /// <summary>
        /// Deserialization constructor that only calls the base.
        /// </summary>
        protected RemoveTaskActionGeneratorUndoableEdit(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
