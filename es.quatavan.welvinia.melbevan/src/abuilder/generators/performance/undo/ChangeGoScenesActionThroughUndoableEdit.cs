using System;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	/// <summary>
	/// Undoable edit for the transition a scene-move action goes through, stored as strings.
	/// </summary>
	[System.Serializable]
	public class ChangeGoScenesActionThroughUndoableEdit : AbstractGoScenesActionUndoableEdit
	{
		public ChangeGoScenesActionThroughUndoableEdit(GoScenesAction model, string newTransition) : base(model)
		{
			if (model != null)
			{
				// The old transition must be read before the model changes; null is kept as a
				// valid old value.
				setOldTransition(model.getThrough());
			}
			else
			{
				setOldTransition(null);
			}
			setNewTransition(newTransition);
		}
		
		public override void doEdit()
		{
			// This does not guard against a null model, unlike undo.
			base.model.setThrough(newTransition);
		}
		
		/// <summary>
		/// The casts choose the three-argument constructor; all values are null.
		/// </summary>
		public ChangeGoScenesActionThroughUndoableEdit() : this(null, null, null)
		{
		}
		
		/// <summary> Constructor.
		/// 
		/// </summary>
		/// <param name="oldTransition">the old transition
		/// </param>
		/// <param name="model">the action generator
		/// </param>
		/// <param name="newTransition">the new transition
		/// </param>
		public ChangeGoScenesActionThroughUndoableEdit(System.String oldTransition, GoScenesAction model, System.String newTransition) : base(model)
		{
			setOldTransition(oldTransition);
			setNewTransition(newTransition);
		}
		
		/// <summary> Constructor.
		/// 
		/// </summary>
		/// <param name="oldTransition">the old transition
		/// </param>
		/// <param name="model">the action generator
		/// </param>
		public ChangeGoScenesActionThroughUndoableEdit(System.String oldTransition, GoScenesAction model) : base(model)
		{
			setOldTransition(oldTransition);
			if (model != null)
			{
				setNewTransition(model.getThrough());
			}
			else
			{
				setNewTransition(null);
			}
		}
		
		/// <summary> Returns the old transition.
		/// 
		/// </summary>
		/// <returns> the old transition
		/// </returns>
		public virtual System.String getOldTransition()
		{
			return oldTransition;
		}
		
		/// <summary> Returns the new transition.
		/// 
		/// </summary>
		/// <returns> the new transition
		/// </returns>
		public virtual System.String getNewTransition()
		{
			return newTransition;
		}
		
		/// <summary> Undo.
		/// 
		/// </summary>
		public override void  undo()
		{
			// The base undo runs before the old transition is written back; with a null model the
			// write is skipped.
			base.undo();
			if (model != null)
			{
				model.setThrough(oldTransition);
			}
		}
		
		/// <summary> Sets the old transition
		/// 
		/// </summary>
		/// <param name="oldTransition">the old transition
		/// </param>
		public virtual void  setOldTransition(System.String oldTransition)
		{
			this.oldTransition = oldTransition;
		}
		
		/// <summary> Sets the new transition
		/// 
		/// </summary>
		/// <param name="newTransition">the new transition
		/// </param>
		public virtual void  setNewTransition(System.String newTransition)
		{
			this.newTransition = newTransition;
		}
		
		/// <summary>The old transition. </summary>
		protected internal System.String oldTransition;
		
		/// <summary>The new transition. </summary>
		protected internal System.String newTransition;
	}
}
