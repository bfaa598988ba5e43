/*
 * Records a change to an automate agent type's institution properties as an undoable edit. The
 * constructors take the old and new values from their arguments or read them from the model's
 * current properties. This lets an edit be built either before or after the model is changed.
 * doEdit writes the new value into the model, and undo runs the base undo and then restores the
 * old value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.undo
{
	[Serializable]
	public class ChangeEInstitutionPropertiesUndoableEdit : AbstractAutomateAgentTypeUndoableEdit
	{
		protected internal EInstitutionProperties oldEInstitution;
		protected internal EInstitutionProperties newEInstitution;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChangeEInstitutionPropertiesUndoableEdit() : this(null, null, null)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChangeEInstitutionPropertiesUndoableEdit(AutomateAgentType model, EInstitutionProperties newEInstitution) : base(model)
		{
			// For use before the change: the model's current properties become the old value. With
			// no model, the old value is null.
			if (model != null)
			{
				this.setOldEInstitution(model.getEInstitutionProperties());
			}
			else
			{
				this.setOldEInstitution(null);
			}
			this.setNewEInstitution(newEInstitution);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChangeEInstitutionPropertiesUndoableEdit(EInstitutionProperties oldEInstitution, AutomateAgentType model, EInstitutionProperties newEInstitution) : base(model)
		{
			this.setOldEInstitution(oldEInstitution);
			this.setNewEInstitution(newEInstitution);
		}
		/// <summary>
		/// For use after the change: the model already holds the new properties, so they are read
		/// back as the new value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChangeEInstitutionPropertiesUndoableEdit(EInstitutionProperties oldEInstitution, AutomateAgentType model) : base(model)
		{
			this.setOldEInstitution(oldEInstitution);
			if (model != null)
			{
				this.setNewEInstitution(model.getEInstitutionProperties());
			}
			else
			{
				this.setNewEInstitution(null);
			}
		}
		[HideFromJava]
		protected ChangeEInstitutionPropertiesUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void doEdit()
		{
			// Expects a model to have been set through the constructor or setModel. Unlike undo,
			// this method does not check for null.
			this.model.setEInstitutionProperties(this.newEInstitution);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void undo()
		{
			// The base undo always runs first. The old value is restored only when a model is set,
			// so without one nothing beyond the base step happens.
			base.undo();
			if (this.model != null)
			{
				this.model.setEInstitutionProperties(this.oldEInstitution);
			}
		}
		public virtual void setOldEInstitution(EInstitutionProperties oldEInstitution)
		{
			this.oldEInstitution = oldEInstitution;
		}
		public virtual void setNewEInstitution(EInstitutionProperties newEInstitution)
		{
			this.newEInstitution = newEInstitution;
		}
		public virtual EInstitutionProperties getOldEInstitution()
		{
			return this.oldEInstitution;
		}
		public virtual EInstitutionProperties getNewEInstitution()
		{
			return this.newEInstitution;
		}
	}
}
