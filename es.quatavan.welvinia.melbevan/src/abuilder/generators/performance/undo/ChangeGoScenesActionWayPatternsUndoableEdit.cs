using System;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	/// <summary>
	/// Undoable edit that replaces a scene-move action's way patterns as a whole array.
	/// </summary>
	[System.Serializable]
	public class ChangeGoScenesActionWayPatternsUndoableEdit : AbstractGoScenesActionUndoableEdit
	{
		public ChangeGoScenesActionWayPatternsUndoableEdit(GoScenesAction model, WayAttributePattern[] newWayPatterns) : base(model)
		{
			if (model != null)
			{
				// The old array is kept by reference, not copied, so changes made to that array
				// elsewhere also change what undo restores.
				setOldWayPatterns(model.getWayPatterns());
			}
			else
			{
				setOldWayPatterns(null);
			}
			setNewWayPatterns(newWayPatterns);
		}
		
		public override void doEdit()
		{
			// This passes the stored array to the model without a null check on the model.
			base.model.setWayPatterns(newWayPatterns);
		}
		
		/// <summary>
		/// The casts choose the three-argument constructor; with a null model and null arrays, undo
		/// does nothing.
		/// </summary>
		public ChangeGoScenesActionWayPatternsUndoableEdit() : this(null, null, null)
		{
		}
		
		/// <summary> Constructor.
		/// 
		/// </summary>
		/// <param name="oldWayPatterns">the old way patterns
		/// </param>
		/// <param name="model">the action generator
		/// </param>
		/// <param name="newWayPatterns">the new way patterns
		/// </param>
		public ChangeGoScenesActionWayPatternsUndoableEdit(WayAttributePattern[] oldWayPatterns, GoScenesAction model, WayAttributePattern[] newWayPatterns) : base(model)
		{
			setOldWayPatterns(oldWayPatterns);
			setNewWayPatterns(newWayPatterns);
		}
		
		/// <summary> Constructor.
		/// 
		/// </summary>
		/// <param name="oldWayPatterns">the old way patterns
		/// </param>
		/// <param name="model">the action generator
		/// </param>
		public ChangeGoScenesActionWayPatternsUndoableEdit(WayAttributePattern[] oldWayPatterns, GoScenesAction model) : base(model)
		{
			setOldWayPatterns(oldWayPatterns);
			if (model != null)
			{
				setNewWayPatterns(model.getWayPatterns());
			}
			else
			{
				setNewWayPatterns(null);
			}
		}
		
		/// <summary> Returns the old way patterns.
		/// 
		/// </summary>
		/// <returns> the old way patterns
		/// </returns>
		public virtual WayAttributePattern[] getOldWayPatterns()
		{
			return oldWayPatterns;
		}
		
		/// <summary> Returns the new way patterns.
		/// 
		/// </summary>
		/// <returns> the new way patterns
		/// </returns>
		public virtual WayAttributePattern[] getNewWayPatterns()
		{
			return newWayPatterns;
		}
		
		/// <summary> Undo.
		/// 
		/// </summary>
		public override void  undo()
		{
			// The base undo runs first, then the old array is restored when there is a model.
			base.undo();
			if (model != null)
			{
				model.setWayPatterns(oldWayPatterns);
			}
		}
		
		/// <summary> Sets the old way patterns
		/// 
		/// </summary>
		/// <param name="oldWayPatterns">the old way patterns
		/// </param>
		public virtual void  setOldWayPatterns(WayAttributePattern[] oldWayPatterns)
		{
			this.oldWayPatterns = oldWayPatterns;
		}
		
		/// <summary> Sets the new way patterns
		/// 
		/// </summary>
		/// <param name="newWayPatterns">the new way patterns
		/// </param>
		public virtual void  setNewWayPatterns(WayAttributePattern[] newWayPatterns)
		{
			this.newWayPatterns = newWayPatterns;
		}
		
		/// <summary>The old way patterns. </summary>
		protected internal WayAttributePattern[] oldWayPatterns;
		
		/// <summary>The new way patterns. </summary>
		protected internal WayAttributePattern[] newWayPatterns;
	}
}
