/*
 * Undoable edit that reads a performance agent type's institution properties when it is created
 * and keeps them beside the new value. doEdit sets the new value, and undo runs the base undo and
 * then puts the old value back.
 */
using System;
using System.Runtime.Serialization;
using es.quatavan.welvinia.melbevan.ameli.configuration;
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.undo
{
	/// <summary>
	/// Undoable edit that swaps a performance agent type's institution properties between an old
	/// and a new value.
	/// </summary>
	[Serializable]
	public class ChangeEInstitutionPropertiesUndoableEdit : AbstractPerformanceAgentTypeUndoableEdit
	{
		protected internal EInstitutionProperties oldEInstitution;
		protected internal EInstitutionProperties newEInstitution;
		public ChangeEInstitutionPropertiesUndoableEdit(PerformanceAgentType model, EInstitutionProperties newEInstitution) : base(model)
		{
			// The old value is read at construction, so the edit must be created before the model
			// changes; a null model gives a null old value.
			this.oldEInstitution = model != null ? model.getEInstitutionProperties() : null;
			this.newEInstitution = newEInstitution;
		}
		protected ChangeEInstitutionPropertiesUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		public override void doEdit()
		{
			this.model.setEInstitutionProperties(this.newEInstitution);
		}
		public override void undo()
		{
			base.undo();
			if (this.model != null)
			{
				this.model.setEInstitutionProperties(this.oldEInstitution);
			}
		}
	}
}
