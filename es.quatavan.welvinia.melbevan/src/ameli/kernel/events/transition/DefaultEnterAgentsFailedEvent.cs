/*
 * Reports that an EnterAgentsEvent action failed, with a Reason, as a fail event whose action,
 * reason and time stamp live in the base class. Only equality and text output are redefined here,
 * and hashing is inherited unchanged.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli.content;
using java.lang;


namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnterAgentsFailedEvent"
	})]
	public class DefaultEnterAgentsFailedEvent : DefaultFailEvent, EnterAgentsFailedEvent, FailEvent, ResultEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANFailedEvent, TransitionEvent
	{
		[LineNumberTable(new byte[]
		{
			64, 137
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultEnterAgentsFailedEvent(long timeStamp, EnterAgentsEvent action, Reason reason) : base(timeStamp, action, reason)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			46, 136
		})]
		public DefaultEnterAgentsFailedEvent(EnterAgentsEvent action, Reason reason) : base(action, reason)
		{
		}

		[LineNumberTable(new byte[]
		{
			29, 134
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultEnterAgentsFailedEvent()
		{
		}

		// Requires the EnterAgentsFailedEvent interface before deferring to the base comparison,
		// so a failure event of another kind with the same action and reason does not match.
		[LineNumberTable(137)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			return @object is EnterAgentsFailedEvent && base.equals(@object);
		}

		[LineNumberTable(148)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// The time stamp follows the action and reason, for example
			// EnterAgentsFailedEvent(action:A, reason:R, timeStamp: 5).
			return new java.lang.StringBuilder().append("EnterAgentsFailedEvent(action:").append(this.action).append(", reason:").append(this.reason).append(", timeStamp: ").append(this.timeStamp).append(")").toString();
		}
	}
}
