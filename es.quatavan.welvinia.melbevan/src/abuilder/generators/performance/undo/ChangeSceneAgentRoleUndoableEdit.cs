using System;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	/// <summary>
	/// Undoable edit for the role name that a scene generator uses.
	/// </summary>
	[System.Serializable]
	public class ChangeSceneAgentRoleUndoableEdit : AbstractSceneGeneratorUndoableEdit
	{
		public ChangeSceneAgentRoleUndoableEdit(SceneGenerator model, System.String newRole) : base(model)
		{
			if (model != null)
			{
				// The old role must be captured before the scene's role changes; a null model
				// leaves it null.
				setOldRole(model.getRole());
			}
			else
			{
				setOldRole(null);
			}
			setNewRole(newRole);
		}
		
		public override void doEdit()
		{
			// There is no null check on the model here, though undo does check.
			base.model.setRole(newRole);
		}
		
		public ChangeSceneAgentRoleUndoableEdit() : this(null, null, null)
		{
		}
		
		/// <summary> Constructor.
		/// 
		/// </summary>
		/// <param name="oldRole">the old role
		/// </param>
		/// <param name="model">the scene
		/// </param>
		/// <param name="newRole">the new role
		/// </param>
		public ChangeSceneAgentRoleUndoableEdit(System.String oldRole, SceneGenerator model, System.String newRole) : base(model)
		{
			setOldRole(oldRole);
			setNewRole(newRole);
		}
		
		/// <summary> Constructor.
		/// 
		/// </summary>
		/// <param name="oldRole">the old role
		/// </param>
		/// <param name="model">the scene
		/// </param>
		public ChangeSceneAgentRoleUndoableEdit(System.String oldRole, SceneGenerator model) : base(model)
		{
			setOldRole(oldRole);
			if (model != null)
			{
				setNewRole(model.getRole());
			}
			else
			{
				setNewRole(null);
			}
		}
		
		/// <summary> Returns the old role.
		/// 
		/// </summary>
		/// <returns> the old role
		/// </returns>
		public virtual System.String getOldRole()
		{
			return oldRole;
		}
		
		/// <summary> Returns the new role.
		/// 
		/// </summary>
		/// <returns> the new role
		/// </returns>
		public virtual System.String getNewRole()
		{
			return newRole;
		}
		
		/// <summary> Undo.
		/// 
		/// </summary>
		public override void  undo()
		{
			// The base undo runs first, then the old role is written back only when a model
			// exists.
			base.undo();
			if (model != null)
			{
				model.setRole(oldRole);
			}
		}
		
		/// <summary> Sets the old role
		/// 
		/// </summary>
		/// <param name="oldRole">the old role
		/// </param>
		public virtual void  setOldRole(System.String oldRole)
		{
			this.oldRole = oldRole;
		}
		
		/// <summary> Sets the new role
		/// 
		/// </summary>
		/// <param name="newRole">the new role
		/// </param>
		public virtual void  setNewRole(System.String newRole)
		{
			this.newRole = newRole;
		}
		
		/// <summary>The old role. </summary>
		protected internal System.String oldRole;
		
		/// <summary>The new role. </summary>
		protected internal System.String newRole;
	}
}
