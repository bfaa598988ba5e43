using System;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	/// <summary>
	/// Undoable edit for a scene's name, keeping the old and the new name.
	/// </summary>
	[System.Serializable]
	public class ChangeSceneNameUndoableEdit : AbstractSceneGeneratorUndoableEdit
	{
		public ChangeSceneNameUndoableEdit(SceneGenerator model, System.String newName) : base(model)
		{
			if (model != null)
			{
				// The old name is read before the rename, so build this edit before calling the
				// model's name setter.
				setOldName(model.getName());
			}
			else
			{
				setOldName(null);
			}
			setNewName(newName);
		}
		
		public override void doEdit()
		{
			// The model is used without a null check, unlike in undo.
			base.model.setName(newName);
		}
		
		public ChangeSceneNameUndoableEdit() : this(null, null, null)
		{
		}
		
		/// <summary> Constructor.
		/// 
		/// </summary>
		/// <param name="oldName">the old name
		/// </param>
		/// <param name="model">the scene
		/// </param>
		/// <param name="newName">the new name
		/// </param>
		public ChangeSceneNameUndoableEdit(System.String oldName, SceneGenerator model, System.String newName) : base(model)
		{
			setOldName(oldName);
			setNewName(newName);
		}
		
		/// <summary> Constructor.
		/// 
		/// </summary>
		/// <param name="oldName">the old name
		/// </param>
		/// <param name="model">the scene
		/// </param>
		public ChangeSceneNameUndoableEdit(System.String oldName, SceneGenerator model) : base(model)
		{
			setOldName(oldName);
			if (model != null)
			{
				setNewName(model.getName());
			}
			else
			{
				setNewName(null);
			}
		}
		
		/// <summary> Returns the old name.
		/// 
		/// </summary>
		/// <returns> the old name
		/// </returns>
		public virtual System.String getOldName()
		{
			return oldName;
		}
		
		/// <summary> Returns the new name.
		/// 
		/// </summary>
		/// <returns> the new name
		/// </returns>
		public virtual System.String getNewName()
		{
			return newName;
		}
		
		/// <summary> Undo.
		/// 
		/// </summary>
		public override void  undo()
		{
			// The base undo runs first, then the old name is restored; a null model skips the
			// restore.
			base.undo();
			if (model != null)
			{
				model.setName(oldName);
			}
		}
		
		/// <summary> Sets the old name
		/// 
		/// </summary>
		/// <param name="oldName">the old name
		/// </param>
		public virtual void  setOldName(System.String oldName)
		{
			this.oldName = oldName;
		}
		
		/// <summary> Sets the new name
		/// 
		/// </summary>
		/// <param name="newName">the new name
		/// </param>
		public virtual void  setNewName(System.String newName)
		{
			this.newName = newName;
		}
		
		/// <summary>The old name. </summary>
		protected internal System.String oldName;
		
		/// <summary>The new name. </summary>
		protected internal System.String newName;
	}
}
