/*
 * Removes a federation from its platform through an undoable edit that is applied first and then
 * recorded for undo.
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
	public class RemoveFederationAction : AbstractFederationPropertiesAction
	{
		[LineNumberTable(new byte[] { 34, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemoveFederationAction(AgentBuilder agentBuilder) : base(agentBuilder)
		{
		}

		[LineNumberTable(new byte[] { 51, 210, 102, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void doFederationAction()
		{
			// The platform and the federation both come from base class fields; doEdit performs
			// the removal, and addEdit keeps the edit so it can be reversed.
			es.quatavan.welvinia.melbevan.abuilder.undo.RemoveFederationUndoableEdit removeFederationUndoableEdit = new es.quatavan.welvinia.melbevan.abuilder.undo.RemoveFederationUndoableEdit(base.platform, base.federation);
			removeFederationUndoableEdit.doEdit();
			this.addEdit(removeFederationUndoableEdit);
		}

		[HideFromJava]
		protected RemoveFederationAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
