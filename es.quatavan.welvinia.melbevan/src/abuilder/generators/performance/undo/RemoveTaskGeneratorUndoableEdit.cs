/*
 * doEdit removes the generator from the project's task list and clears its project; undo, after
 * the base undo, appends it to the list again and points it back at the project.
 */
using System;
using System.Runtime.Serialization;
using ProjectGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator;
using TaskGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	/// <summary>
	/// Removes a task generator from its project; undo puts it back at the end.
	/// </summary>
	[Serializable]
	public class RemoveTaskGeneratorUndoableEdit : AbstractProjectGeneratorUndoableEdit
	{
		protected internal TaskGenerator generator;

		public RemoveTaskGeneratorUndoableEdit() : this(null, null)
		{
		}

		public RemoveTaskGeneratorUndoableEdit(ProjectGenerator model, TaskGenerator generator) : base(model)
		{
			setTaskGenerator(generator);
		}

		public virtual TaskGenerator getTaskGenerator()
		{
			return generator;
		}

		public virtual void setTaskGenerator(TaskGenerator generator)
		{
			this.generator = generator;
		}

		public override void doEdit()
		{
			java.util.List children = model.getTasks();
			if (children != null)
			{
				int n = children.size();
				for (int i = 0; i < n; i++)
				{
					// The match is by reference, so a different but equal generator is left in
					// place.
					if (children.get(i) == generator)
					{
						children.remove(i);
						generator.setProject(null);
						// Stopping at the first match removes only one entry.
						break;
					}
				}
			}
		}

		public override void undo()
		{
			base.undo();
			if (model != null)
			{
				java.util.List children = model.getTasks();
				if (children != null)
				{
					// Appending puts the task last, so a generator removed from the middle comes
					// back in a new position.
					children.add(generator);
					generator.setProject(model);
				}
			}
		}

		protected RemoveTaskGeneratorUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
