/*
 * Removes an electronic institution from its federation as an undoable edit, applying it first and
 * then recording it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using IKVM.Internal;
namespace es.quatavan.welvinia.melbevan.abuilder.action
{
	[Serializable]
	public class RemoveEInstitutionAction : AbstractEInstitutionPropertiesAction
	{
		[LineNumberTable(new byte[] { 34, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemoveEInstitutionAction(AgentBuilder agentBuilder) : base(agentBuilder)
		{
		}

		[LineNumberTable(new byte[] { 51, 210, 102, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void doEInstitutionAction()
		{
			// Both the federation and the institution come from the base class fields; the removal
			// happens in doEdit, and addEdit only keeps the edit for undo.
			es.quatavan.welvinia.melbevan.abuilder.undo.RemoveEInstitutionUndoableEdit removeEInstitutionUndoableEdit = new es.quatavan.welvinia.melbevan.abuilder.undo.RemoveEInstitutionUndoableEdit(base.federation, base.eInstitution);
			removeEInstitutionUndoableEdit.doEdit();
			this.addEdit(removeEInstitutionUndoableEdit);
		}

		[HideFromJava]
		protected RemoveEInstitutionAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
