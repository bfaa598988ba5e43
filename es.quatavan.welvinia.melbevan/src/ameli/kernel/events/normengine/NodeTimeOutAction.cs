/*
 * Represents a norm-engine action signalling that a conversation node timed out, holding a
 * conversation and a timestamp. All constructors end in the two-argument form, which hands time
 * and conversation to the conversation event base in that order. Equality narrows the base
 * comparison to NodeTimeOutAction instances and subclasses, and hashCode is inherited.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using java.io;
using java.util;
using java.lang;
using Debug = System.Diagnostics.Debug;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineAction" })]
	public class NodeTimeOutAction : DefaultConversationEvent, NormEngineAction, NormEngineEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, ActionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NodeTimeOutAction(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation)
			: this(conversation, java.lang.System.currentTimeMillis())
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NodeTimeOutAction(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, long time)
			: base(time, conversation)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NodeTimeOutAction()
			: this(null)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			// A FinishedNodeAction with the same conversation and time is still unequal, because
			// the type test fails first.
			return @object is NodeTimeOutAction && base.equals(@object) ? true : false;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return $"NodeTimeOutAction [conversation={(object) conversation ?? "null"}, timeStamp={this.timeStamp}]";
		}
	}
}
