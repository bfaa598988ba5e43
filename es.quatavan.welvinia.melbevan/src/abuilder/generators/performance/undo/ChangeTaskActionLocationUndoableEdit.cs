/*
 * Stores a task action generator's location string before and after a change, and switches the
 * model between them. doEdit writes newLocation through setLocation, and undo writes oldLocation
 * back. The constructor that takes a new location reads the current location as the old value. The
 * one that takes an old location reads the current location as the new value, so it fits a change
 * the model already holds.
 */
using System;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	using TaskActionGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskActionGenerator;
	using EditingException = es.quatavan.welvinia.melbevan.abuilder.undo.EditingException;
	
	/// <summary> Represents the undoable edit of changing the location of a task action
	/// generator.
	/// </summary>
	[Serializable]
	public class ChangeTaskActionLocationUndoableEdit:AbstractTaskActionGeneratorUndoableEdit
	{
		/// <summary>
		/// May be null, either when the model gave null or when no model was given; undo writes the
		/// value back as it is.
		/// </summary>
		protected internal System.String oldLocation;
		protected internal System.String newLocation;
		
		public override void  doEdit()
		{
			model.setLocation(newLocation);
		}
		
		public ChangeTaskActionLocationUndoableEdit():this(null, null, null)
		{
		}
		
		/// <summary>
		/// Reads the model's location before any change is made, so the edit must be built before
		/// doEdit runs for oldLocation to hold the prior value.
		/// </summary>
		public ChangeTaskActionLocationUndoableEdit(TaskActionGenerator model, System.String newLocation):base(model)
		{
			if (model != null)
			{
				setOldLocation(model.getLocation());
			}
			else
			{
				setOldLocation(null);
			}
			setNewLocation(newLocation);
		}
		
		public ChangeTaskActionLocationUndoableEdit(System.String oldLocation, TaskActionGenerator model, System.String newLocation):base(model)
		{
			setOldLocation(oldLocation);
			setNewLocation(newLocation);
		}
		
		/// <summary>
		/// Built after the model was changed: the caller keeps the earlier location, and the
		/// model's present location becomes newLocation.
		/// </summary>
		public ChangeTaskActionLocationUndoableEdit(System.String oldLocation, TaskActionGenerator model):base(model)
		{
			setOldLocation(oldLocation);
			if (model != null)
			{
				setNewLocation(model.getLocation());
			}
			else
			{
				setNewLocation(null);
			}
		}
		
		public virtual System.String getOldLocation()
		{
			return oldLocation;
		}
		
		public virtual System.String getNewLocation()
		{
			return newLocation;
		}
		
		public virtual void  setOldLocation(System.String oldLocation)
		{
			this.oldLocation = oldLocation;
		}
		
		public virtual void  setNewLocation(System.String newLocation)
		{
			this.newLocation = newLocation;
		}
		
		public override void  undo()
		{
			base.undo();
			if (model != null)
			{
				// Undo restores the old location only when a model exists; with no model it
				// changes nothing.
				model.setLocation(oldLocation);
			}
		}

        /// <summary>
        /// Deserialization constructor that only forwards the data to the base.
        /// </summary>
        protected ChangeTaskActionLocationUndoableEdit(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
