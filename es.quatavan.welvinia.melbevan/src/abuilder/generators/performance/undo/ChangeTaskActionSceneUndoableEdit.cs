/*
 * Keeps the old and new scene name of a task action generator so the change can be redone and
 * reverted through setScene. doEdit sets newScene and undo restores oldScene. The two shorter
 * constructors fill the missing side from the model's current scene: before the change it becomes
 * oldScene, and after the change it becomes newScene. With no model, that missing side stays null.
 */
using System;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	using TaskActionGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskActionGenerator;
	using EditingException = es.quatavan.welvinia.melbevan.abuilder.undo.EditingException;
	
	/// <summary> Represents the undoable edit of changing the scene of a task action
	/// generator.
	/// </summary>
	[Serializable]
	public class ChangeTaskActionSceneUndoableEdit:AbstractTaskActionGeneratorUndoableEdit
	{
		/// <summary>
		/// Scene names are stored as plain strings, so undo restores the name and not any scene
		/// object.
		/// </summary>
		protected internal System.String oldScene;
		protected internal System.String newScene;
		
		public override void  doEdit()
		{
			model.setScene(newScene);
		}
		
		public ChangeTaskActionSceneUndoableEdit():this(null, null, null)
		{
		}
		
		/// <summary>
		/// The model's scene is read here, at construction time, so building the edit after calling
		/// setScene would record the new value as the old one.
		/// </summary>
		public ChangeTaskActionSceneUndoableEdit(TaskActionGenerator model, System.String newScene):base(model)
		{
			if (model != null)
			{
				setOldScene(model.getScene());
			}
			else
                {
                    setOldScene(null);
                }
			setNewScene(newScene);
		}
		
		public ChangeTaskActionSceneUndoableEdit(System.String oldScene, TaskActionGenerator model, System.String newScene):base(model)
		{
			setOldScene(oldScene);
			setNewScene(newScene);
		}
		
		/// <summary>
		/// For a change already applied, the caller passes the earlier scene, and the model's
		/// current scene becomes newScene.
		/// </summary>
		public ChangeTaskActionSceneUndoableEdit(System.String oldScene, TaskActionGenerator model):base(model)
		{
			setOldScene(oldScene);
			if (model != null)
			{
				setNewScene(model.getScene());
			}
			else
                {
                    setNewScene(null);
                }
		}
		
		public virtual System.String getOldScene()
		{
			return oldScene;
		}
		
		public virtual System.String getNewScene()
		{
			return newScene;
		}
		
		public virtual void  setOldScene(System.String oldScene)
		{
			this.oldScene = oldScene;
		}
		
		public virtual void  setNewScene(System.String newScene)
		{
			this.newScene = newScene;
		}
		
		public override void  undo()
		{
			base.undo();
			if (model != null)
			{
				// A null oldScene is written back unchanged, so an edit built without a model
				// undoes to a null scene.
				model.setScene(oldScene);
			}
		}

        /// <summary>
        /// Deserialization constructor; this class itself reads nothing from the info.
        /// </summary>
        protected ChangeTaskActionSceneUndoableEdit(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
