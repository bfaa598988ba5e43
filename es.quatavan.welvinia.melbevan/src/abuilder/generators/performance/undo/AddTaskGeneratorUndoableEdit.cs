/*
 * Undoable edit that adds a TaskGenerator to a ProjectGenerator's task list and takes it out
 * again. doEdit appends the task and points it at the project. Undo finds that same instance,
 * removes it and sets its project to null. The task must be set through the constructor or setter
 * before doEdit.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	[Serializable]
	public class AddTaskGeneratorUndoableEdit : AbstractProjectGeneratorUndoableEdit
	{
		[LineNumberTable(new byte[] { 60, 105, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AddTaskGeneratorUndoableEdit(ProjectGenerator model, TaskGenerator generator)
			: base(model)
		{
			setTaskGenerator(generator);
		}

		/// <summary>
		/// When getTasks returns null, nothing is added and the task's project is not changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 126, 108, 131, 109, 177 })]
		public override void doEdit()
		{
			global::java.util.List tasks = model.getTasks();
			if (tasks != null)
			{
				tasks.add(generator);
				generator.setProject(model);
			}
		}

		/// <summary>
		/// The task being added; undo matches list entries against this exact instance.
		/// </summary>
		protected internal TaskGenerator generator;

		public virtual TaskGenerator getTaskGenerator()
		{
			return generator;
		}

		public virtual void setTaskGenerator(TaskGenerator generator)
		{
			this.generator = generator;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 45, 136 })]
		public AddTaskGeneratorUndoableEdit()
			: this(null, null)
		{
		}

		/// <summary>
		/// Reference match, first occurrence only. For example, with tasks [g, t2] and generator g,
		/// index 0 matches, leaving [t2], and g's project becomes null. If g is missing, the list
		/// and g stay unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 98, 102, 139, 108, 131, 103, 134, 109, 137, 104, 108, 226, 57, 230, 78 })]
		public override void undo()
		{
			base.undo();
			if (model != null)
			{
				global::java.util.List tasks = model.getTasks();
				if (tasks != null)
				{
					int size = tasks.size();
					int i = 0;
					while (true)
					{
						if (i >= size)
						{
							break;
						}
						TaskGenerator taskGenerator = (TaskGenerator)tasks.get(i);
						if (taskGenerator == generator)
						{
							tasks.remove(i);
							generator.setProject(null);
							break;
						}
						i++;
					}
				}
			}
		}

		[HideFromJava]
		protected AddTaskGeneratorUndoableEdit(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
