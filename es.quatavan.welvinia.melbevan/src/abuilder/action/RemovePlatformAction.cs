/*
 * Removes a platform from the current project as an undoable edit, applying it and then recording
 * it.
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
	public class RemovePlatformAction : AbstractPlatformPropertiesAction
	{
		[LineNumberTable(new byte[] { 34, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemovePlatformAction(AgentBuilder agentBuilder) : base(agentBuilder)
		{
		}

		[LineNumberTable(new byte[] { 51, 215, 102, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void doPlatformAction()
		{
			// The project is read from agentBuilder at action time and the platform comes from the
			// base class; the change is made in doEdit before addEdit records it.
			es.quatavan.welvinia.melbevan.abuilder.undo.RemovePlatformUndoableEdit removePlatformUndoableEdit = new es.quatavan.welvinia.melbevan.abuilder.undo.RemovePlatformUndoableEdit(agentBuilder.getCurrentProject(), base.platform);
			removePlatformUndoableEdit.doEdit();
			this.addEdit(removePlatformUndoableEdit);
		}

		[HideFromJava]
		protected RemovePlatformAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
