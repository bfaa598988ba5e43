/*
 * Records, as a norm-engine action, that a conversation node has finished, carrying only a
 * conversation and a timestamp. Every constructor chains down to the two-argument one, which
 * passes time first and conversation second to the conversation event base. equals only adds a
 * type test on top of the base comparison, and hashCode is inherited unchanged.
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
	public class FinishedNodeAction : DefaultConversationEvent, NormEngineAction, NormEngineEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, ActionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FinishedNodeAction(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation)
			: this(conversation, java.lang.System.currentTimeMillis())
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FinishedNodeAction(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, long time)
			: base(time, conversation)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FinishedNodeAction()
			: this(null)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			// The type test comes first, so an event of another type is never equal, even with the
			// same conversation and time.
			return @object is FinishedNodeAction && base.equals(@object) ? true : false;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return $"FinishedNodeAction [conversation={(object) conversation ?? "null"}, timeStamp={this.timeStamp}]";
		}
	}
}
