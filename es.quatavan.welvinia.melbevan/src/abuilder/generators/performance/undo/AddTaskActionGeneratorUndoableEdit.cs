/*
 * Undoable edit that adds a TaskActionGenerator to a TaskGenerator. doEdit hands the action to the
 * task's own add method. Undo scans the task's action list directly and removes the first entry
 * that is that same instance. Unlike the project-level add edits, nothing here sets or clears a
 * back-reference on the action.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	[Serializable]
	public class AddTaskActionGeneratorUndoableEdit : AbstractTaskGeneratorUndoableEdit
	{
		[LineNumberTable(new byte[] { 60, 105, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AddTaskActionGeneratorUndoableEdit(TaskGenerator model, TaskActionGenerator taskActionGenerator)
			: base(model)
		{
			setTaskActionGenerator(taskActionGenerator);
		}

		/// <summary>
		/// Adding is left entirely to TaskGenerator.addTaskActionGenerator; this edit keeps no
		/// other state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 127, 146 })]
		public override void doEdit()
		{
			model.addTaskActionGenerator(taskActionGenerator);
		}

		/// <summary>
		/// The action being added; undo compares list entries against this exact instance.
		/// </summary>
		protected internal TaskActionGenerator taskActionGenerator;

		public virtual void setTaskActionGenerator(TaskActionGenerator taskActionGenerator)
		{
			this.taskActionGenerator = taskActionGenerator;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 45, 136 })]
		public AddTaskActionGeneratorUndoableEdit()
			: this(null, null)
		{
		}

		public virtual TaskActionGenerator getTaskActionGenerator()
		{
			return taskActionGenerator;
		}

		/// <summary>
		/// The scan and removal run while holding the list's monitor, so other code that locks the
		/// same list cannot change it mid-scan. For example, with actions [x, t] and t stored here,
		/// index 1 matches and the list becomes [x]. If t is absent, nothing is removed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 98, 102, 139, 108, 136, 103, 134, 142, 138, 104, 226, 57, 230, 76, 175 })]
		public override void undo()
		{
			base.undo();
			if (model != null)
			{
				global::java.util.List taskActions = model.getTaskActions();
				lock (taskActions)
				{
					int size = taskActions.size();
					int i = 0;
					while (true)
					{
						if (i >= size)
						{
							break;
						}
						TaskActionGenerator taskActionGenerator = (TaskActionGenerator)taskActions.get(i);
						if (taskActionGenerator == this.taskActionGenerator)
						{
							taskActions.remove(i);
							break;
						}
						i++;
					}
				}
			}
		}

		[HideFromJava]
		protected AddTaskActionGeneratorUndoableEdit(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
