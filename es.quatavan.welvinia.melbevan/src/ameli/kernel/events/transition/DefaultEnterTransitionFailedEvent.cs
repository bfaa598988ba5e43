/*
 * Represents the failed outcome of an EnterTransitionEvent, with the action, reason and optional
 * timestamp held by the base failure class. It adds no fields, so the constructors only forward
 * their arguments. equals narrows the base comparison to the EnterTransitionFailedEvent type, and
 * hashCode is inherited.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli.content;
using java.lang;


namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	/// <summary>
	/// Failure result for an EnterTransitionEvent; equality comes from the base class once the type
	/// matches.
	/// </summary>
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnterTransitionFailedEvent"
	})]
	public class DefaultEnterTransitionFailedEvent : DefaultFailEvent, EnterTransitionFailedEvent, FailEvent, ResultEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANFailedEvent, TransitionEvent
	{
		// The action parameter is typed as EnterTransitionEvent, so this failure can only be built
		// for that kind of request.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			46, 136
		})]
		public DefaultEnterTransitionFailedEvent(EnterTransitionEvent action, Reason reason) : base(action, reason)
		{
		}

		[LineNumberTable(new byte[]
		{
			29, 134
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultEnterTransitionFailedEvent()
		{
		}

		// Variant that also passes the given timestamp to the base.
		[LineNumberTable(new byte[]
		{
			64, 137
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultEnterTransitionFailedEvent(long timeStamp, EnterTransitionEvent action, Reason reason) : base(timeStamp, action, reason)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(137)]
		public override bool equals(object @object)
		{
			// Both checks must pass, so an EnterAgentsFailedEvent with the same action and reason
			// still fails the type test.
			return @object is EnterTransitionFailedEvent && base.equals(@object);
		}

		// The action is printed through its own toString, so the request's full text is nested
		// inside this one.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(148)]
		public override string toString()
		{
			// The label reads "EnterTransitionFailed" without "Event", unlike the other failure
			// events.
			return new java.lang.StringBuilder().append("EnterTransitionFailed(action:").append(this.action).append(", reason:").append(this.reason).append(", timeStamp: ").append(this.timeStamp).append(")").toString();
		}
	}
}
