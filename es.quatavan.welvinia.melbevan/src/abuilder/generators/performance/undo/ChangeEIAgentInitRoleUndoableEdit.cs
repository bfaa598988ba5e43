/*
 * Undoable edit that changes an EIAgentGenerator's initial role, storing the old and new role
 * strings. doEdit sets newRole on the model, and undo sets oldRole back after the base undo. The
 * two-argument constructors read the missing role from the model's current init role, so each must
 * be built at the matching moment, before or after the change.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	[Serializable]
	public class ChangeEIAgentInitRoleUndoableEdit : AbstractEIAgentGeneratorUndoableEdit
	{
		/// <summary>
		/// Meant for use before the change: the model's current init role becomes oldRole. A null
		/// model gives null.
		/// </summary>
		[LineNumberTable(new byte[] { 79, 105, 131, 206, 135, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChangeEIAgentInitRoleUndoableEdit(EIAgentGenerator model, string newRole)
			: base(model)
		{
			if (model != null)
				setOldRole(model.getInitRole());
			else
				setOldRole(null);
			setNewRole(newRole);
		}

		[LineNumberTable(new byte[] { 160, 122, 145 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void doEdit()
		{
			model.setInitRole(newRole);
		}

		/// <summary>
		/// Uses both roles as given and reads nothing from the model.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 60, 105, 103, 135 })]
		public ChangeEIAgentInitRoleUndoableEdit(string oldRole, EIAgentGenerator model, string newRole)
			: base(model)
		{
			setOldRole(oldRole);
			setNewRole(newRole);
		}

		protected internal string oldRole;

		protected internal string newRole;

		public virtual void setOldRole(string oldRole)
		{
			this.oldRole = oldRole;
		}

		public virtual void setNewRole(string newRole)
		{
			this.newRole = newRole;
		}

		/// <summary>
		/// Leaves model and both roles null; they must be filled in before the edit can act.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 43, 137 })]
		public ChangeEIAgentInitRoleUndoableEdit()
			: this(null, null, null)
		{
		}

		/// <summary>
		/// Meant for use after the change has been applied: the model's current init role becomes
		/// newRole. A null model gives null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 105, 105, 103, 131, 206, 167 })]
		public ChangeEIAgentInitRoleUndoableEdit(string oldRole, EIAgentGenerator model)
			: base(model)
		{
			setOldRole(oldRole);
			if (model != null)
				setNewRole(model.getInitRole());
			else
				setNewRole(null);
		}

		public virtual string getOldRole()
		{
			return oldRole;
		}

		public virtual string getNewRole()
		{
			return newRole;
		}

		/// <summary>
		/// Skipped when model is null. If oldRole was never set, undo writes null as the init role.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 109, 102, 136, 177 })]
		public override void undo()
		{
			base.undo();
			if (model != null)
				model.setInitRole(oldRole);
		}

		[HideFromJava]
		protected ChangeEIAgentInitRoleUndoableEdit(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
