using System;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	/// <summary>
	/// Undoable edit for the exit role of a scene-move action, keeping the old and the new role.
	/// </summary>
	[System.Serializable]
	public class ChangeGoScenesActionOutRoleUndoableEdit : AbstractGoScenesActionUndoableEdit
	{
		public ChangeGoScenesActionOutRoleUndoableEdit(GoScenesAction model, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute newRole) : base(model)
		{
			if (model != null)
			{
				// The old role is captured from the model at construction, before the change, so
				// the order of calls matters.
				setOldRole(model.getOutRole());
			}
			else
			{
				setOldRole(null);
			}
			setNewRole(newRole);
		}
		
		public override void doEdit()
		{
			// The model is used without a null check, so an edit with a null model throws here,
			// while undo only skips the restore.
			base.model.setOutRole(newRole);
		}
		
		/// <summary>
		/// All values are null here, so this edit is inert for undo until its fields are filled.
		/// </summary>
		public ChangeGoScenesActionOutRoleUndoableEdit() : this(null, null, null)
		{
		}
		
		/// <summary> Constructor.
		/// 
		/// </summary>
		/// <param name="oldRole">the old role
		/// </param>
		/// <param name="model">the action generator
		/// </param>
		/// <param name="newRole">the new role
		/// </param>
		public ChangeGoScenesActionOutRoleUndoableEdit(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute oldRole, GoScenesAction model, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute newRole) : base(model)
		{
			setOldRole(oldRole);
			setNewRole(newRole);
		}
		
		/// <summary> Constructor.
		/// 
		/// </summary>
		/// <param name="oldRole">the old role
		/// </param>
		/// <param name="model">the action generator
		/// </param>
		public ChangeGoScenesActionOutRoleUndoableEdit(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute oldRole, GoScenesAction model) : base(model)
		{
			setOldRole(oldRole);
			if (model != null)
			{
				setNewRole(model.getOutRole());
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
		public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute getOldRole()
		{
			return oldRole;
		}
		
		/// <summary> Returns the new role.
		/// 
		/// </summary>
		/// <returns> the new role
		/// </returns>
		public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute getNewRole()
		{
			return newRole;
		}
		
		/// <summary> Undo.
		/// 
		/// </summary>
		public override void  undo()
		{
			// The base undo is called first, then the old role is restored only when a model
			// exists.
			base.undo();
			if (model != null)
			{
				model.setOutRole(oldRole);
			}
		}
		
		/// <summary> Sets the old role
		/// 
		/// </summary>
		/// <param name="oldRole">the old role
		/// </param>
		public virtual void  setOldRole(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute oldRole)
		{
			this.oldRole = oldRole;
		}
		
		/// <summary> Sets the new role
		/// 
		/// </summary>
		/// <param name="newRole">the new role
		/// </param>
		public virtual void  setNewRole(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute newRole)
		{
			this.newRole = newRole;
		}
		
		/// <summary>The old role. </summary>
		protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute oldRole;
		
		/// <summary>The new role. </summary>
		protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute newRole;
	}
}
