using System;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	/// <summary>
	/// Undoable edit that flips an agent's monitoring flag, keeping both the old and the new flag.
	/// </summary>
	[System.Serializable]
	public class ChangeEIAgentMonitorStatusUndoableEdit : AbstractEIAgentGeneratorUndoableEdit
	{
		public ChangeEIAgentMonitorStatusUndoableEdit(EIAgentGenerator model, bool newMonitor) : base(model)
		{
			if (model != null)
			{
				// The old flag must be read before the model is changed; with no model it defaults
				// to false.
				setOldMonitor(model.getMonitor());
			}
			else
			{
				setOldMonitor(false);
			}
			setNewMonitor(newMonitor);
		}
		
		public override void doEdit()
		{
			// There is no null check on the model here, unlike in undo.
			base.model.setMonitor(newMonitor);
		}
		
		/// <summary>
		/// The parameterless form records false as old and true as new, with no model, so doEdit
		/// would fail until a model is given.
		/// </summary>
		public ChangeEIAgentMonitorStatusUndoableEdit() : this(false, null, true)
		{
		}
		
		/// <summary> Constructor.
		/// 
		/// </summary>
		/// <param name="oldMonitor">the old monitor status
		/// </param>
		/// <param name="model">the EI-Agent
		/// </param>
		/// <param name="newMonitor">the new monitor status
		/// </param>
		public ChangeEIAgentMonitorStatusUndoableEdit(bool oldMonitor, EIAgentGenerator model, bool newMonitor) : base(model)
		{
			setOldMonitor(oldMonitor);
			setNewMonitor(newMonitor);
		}
		
		/// <summary> Constructor.
		/// 
		/// </summary>
		/// <param name="oldMonitor">the old monitor status
		/// </param>
		/// <param name="model">the EI-Agent
		/// </param>
		public ChangeEIAgentMonitorStatusUndoableEdit(bool oldMonitor, EIAgentGenerator model) : base(model)
		{
			setOldMonitor(oldMonitor);
			if (model != null)
			{
				setNewMonitor(model.getMonitor());
			}
			else
			{
				setNewMonitor(false);
			}
		}
		
		/// <summary> Returns the old monitor status.
		/// 
		/// </summary>
		/// <returns> the old monitor status
		/// </returns>
		public virtual bool getOldMonitor()
		{
			return oldMonitor;
		}
		
		/// <summary> Returns the new monitor status.
		/// 
		/// </summary>
		/// <returns> the new monitor status
		/// </returns>
		public virtual bool getNewMonitor()
		{
			return newMonitor;
		}
		
		/// <summary> Undo.
		/// 
		/// </summary>
		public override void  undo()
		{
			base.undo();
			if (model != null)
			{
				model.setMonitor(oldMonitor);
			}
		}
		
		/// <summary> Sets the old monitor status
		/// 
		/// </summary>
		/// <param name="oldMonitor">the old monitor status
		/// </param>
		public virtual void  setOldMonitor(bool oldMonitor)
		{
			this.oldMonitor = oldMonitor;
		}
		
		/// <summary> Sets the new monitor status
		/// 
		/// </summary>
		/// <param name="newMonitor">the new monitor status
		/// </param>
		public virtual void  setNewMonitor(bool newMonitor)
		{
			this.newMonitor = newMonitor;
		}
		
		/// <summary>The old monitor status. </summary>
		protected internal bool oldMonitor;
		
		/// <summary>The new monitor status. </summary>
		protected internal bool newMonitor;
	}
}
