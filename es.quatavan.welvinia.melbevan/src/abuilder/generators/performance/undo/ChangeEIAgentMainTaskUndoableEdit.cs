using System;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	/// <summary>
	/// Undoable edit that swaps an agent's main task; it keeps both the old and the new task so
	/// undo can put the old one back.
	/// </summary>
	[System.Serializable]
	public class ChangeEIAgentMainTaskUndoableEdit : AbstractEIAgentGeneratorUndoableEdit
	{
		public ChangeEIAgentMainTaskUndoableEdit(EIAgentGenerator model, TaskGenerator newTask) : base(model)
		{
			// The old task is read from the model before anything changes, so this constructor
			// must be called before the new task is applied.
			if (model != null)
			{
				setOldTask(model.getMainTask());
			}
			else
			{
				setOldTask(null);
			}
			setNewTask(newTask);
		}
		
		public override void doEdit()
		{
			// Unlike undo, this does not check for a null model, so an edit built with a null
			// model fails here.
			base.model.setMainTask(newTask);
		}
		
		/// <summary>
		/// The parameterless constructor leaves the model and both tasks null, so undo does nothing
		/// until they are set.
		/// </summary>
		public ChangeEIAgentMainTaskUndoableEdit() : this(null, null, null)
		{
		}
		
		/// <summary> Constructor.
		/// 
		/// </summary>
		/// <param name="oldTask">the old task
		/// </param>
		/// <param name="model">the EI-Agent
		/// </param>
		/// <param name="newTask">the new task
		/// </param>
		public ChangeEIAgentMainTaskUndoableEdit(TaskGenerator oldTask, EIAgentGenerator model, TaskGenerator newTask) : base(model)
		{
			setOldTask(oldTask);
			setNewTask(newTask);
		}
		
		/// <summary> Constructor.
		/// 
		/// </summary>
		/// <param name="oldTask">the old task
		/// </param>
		/// <param name="model">the EI-Agent
		/// </param>
		public ChangeEIAgentMainTaskUndoableEdit(TaskGenerator oldTask, EIAgentGenerator model) : base(model)
		{
			setOldTask(oldTask);
			if (model != null)
			{
				setNewTask(model.getMainTask());
			}
			else
			{
				setNewTask(null);
			}
		}
		
		/// <summary> Returns the old task.
		/// 
		/// </summary>
		/// <returns> the old task
		/// </returns>
		public virtual TaskGenerator getOldTask()
		{
			return oldTask;
		}
		
		/// <summary> Returns the new task.
		/// 
		/// </summary>
		/// <returns> the new task
		/// </returns>
		public virtual TaskGenerator getNewTask()
		{
			return newTask;
		}
		
		/// <summary> Undo.
		/// 
		/// </summary>
		public override void  undo()
		{
			// The base undo runs first, then the old task is restored; with a null model only the
			// base step happens.
			base.undo();
			if (model != null)
			{
				model.setMainTask(oldTask);
			}
		}
		
		/// <summary> Sets the old task
		/// 
		/// </summary>
		/// <param name="oldTask">the old task
		/// </param>
		public virtual void  setOldTask(TaskGenerator oldTask)
		{
			this.oldTask = oldTask;
		}
		
		/// <summary> Sets the new task
		/// 
		/// </summary>
		/// <param name="newTask">the new task
		/// </param>
		public virtual void  setNewTask(TaskGenerator newTask)
		{
			this.newTask = newTask;
		}
		
		/// <summary>The old task. </summary>
		protected internal TaskGenerator oldTask;
		
		/// <summary>The new task. </summary>
		protected internal TaskGenerator newTask;
	}
}
