/*
 * Moves one task action generator to a new index in a task generator's list of task actions, and
 * moves it back. doEdit removes the element at oldPosition and reinserts it at newPosition. Undo
 * removes from newPosition and reinserts at oldPosition, the exact reverse of doEdit, which
 * restores the original order. Both positions are indexes into the live list returned by
 * getTaskActions, and both operations lock that list object while they change it.
 */
using System;
using System.Runtime.Serialization;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
    using TaskActionGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskActionGenerator;
    using TaskGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator;
    using EditingException = es.quatavan.welvinia.melbevan.abuilder.undo.EditingException;

    /// <summary> Represents the undoable edit of moving a task action generator inside a
    /// task generator.
    /// </summary>
    [Serializable]
    public class MoveTaskActionGeneratorUndoableEdit : AbstractTaskGeneratorUndoableEdit
    {
        protected internal TaskActionGenerator taskActionGenerator;
        /// <summary>
        /// Index of the moved element before the edit; it must lie within the list's bounds, or
        /// remove throws.
        /// </summary>
        protected internal int oldPosition;
        /// <summary>
        /// Index the element ends up at, counted in the list after the removal, so it ranges from 0
        /// to size minus one.
        /// </summary>
        protected internal int newPosition;

        public override void doEdit()
        {
            java.util.List children = model.getTaskActions();
            // Locking the list object keeps the remove and add from interleaving with other code
            // that locks the same list.
            lock (children)
            {
                TaskActionGenerator child = (TaskActionGenerator)children.remove(oldPosition);
                // Example: [A,B,C] with oldPosition 0 and newPosition 2 becomes [B,C] after the
                // removal and [B,C,A] after the insert.
                children.add(newPosition, child);
            }
        }

        public MoveTaskActionGeneratorUndoableEdit()
            : this(null, null, 0, 0)
        {
        }

        public MoveTaskActionGeneratorUndoableEdit(TaskGenerator model, TaskActionGenerator taskActionGenerator, int oldPosition, int newPosition)
            : base(model)
        {
            setTaskActionGenerator(taskActionGenerator);
            setOldPosition(oldPosition);
            setNewPosition(newPosition);
        }

        public virtual TaskActionGenerator getTaskActionGenerator()
        {
            return taskActionGenerator;
        }

        public virtual int getOldPosition()
        {
            return oldPosition;
        }

        public virtual int getNewPosition()
        {
            return newPosition;
        }

        public virtual void setTaskActionGenerator(TaskActionGenerator taskActionGenerator)
        {
            this.taskActionGenerator = taskActionGenerator;
        }

        public virtual void setOldPosition(int oldPosition)
        {
            this.oldPosition = oldPosition;
        }

        public virtual void setNewPosition(int newPosition)
        {
            this.newPosition = newPosition;
        }

        public override void undo()
        {
            base.undo();
            if (model != null)
            {
                java.util.List children = model.getTaskActions();
                lock (children)
                {
                    // Reversing the example: removing index 2 from [B,C,A] yields A, and inserting
                    // it at 0 gives [A,B,C] again.
                    TaskActionGenerator child = (TaskActionGenerator)children.remove(newPosition);
                    children.add(oldPosition, child);
                }
            }
        }

        /// <summary>
        /// Deserialization constructor; the positions are not read here.
        /// </summary>
        protected MoveTaskActionGeneratorUndoableEdit(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
