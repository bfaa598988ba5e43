/*
 * Reports that a node-creation request failed by pairing the original CreateNodeEvent with a
 * Reason and, in one constructor, a timestamp. The base failure event keeps these values and
 * supplies hashing, while this class narrows equality and labels the text form.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	[Implements(new string[] {
		"es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.CreateNodeFailedEvent"
	})]
	public class DefaultCreateNodeFailedEvent : DefaultFailEvent, CreateNodeFailedEvent, FailEvent, ResultEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANFailedEvent, TransitionEvent
	{
		[LineNumberTable(new byte[] { 64, 137 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCreateNodeFailedEvent(long timeStamp, CreateNodeEvent action, es.quatavan.welvinia.melbevan.ameli.content.Reason reason) : base(timeStamp, action, reason)
		{
		}

		[LineNumberTable(new byte[] { 31, 166 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCreateNodeFailedEvent()
		{
		}

		[LineNumberTable(new byte[] { 47, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCreateNodeFailedEvent(CreateNodeEvent action, es.quatavan.welvinia.melbevan.ameli.content.Reason reason) : base(action, reason)
		{
		}

		[LineNumberTable(135)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			// Requires the other object to be a CreateNodeFailedEvent before deferring to
			// base.equals, so a failure of another kind with the same action and reason does not
			// match; unlike the request event, there is no identity shortcut.
			return (@object is CreateNodeFailedEvent) && base.equals(@object);
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(146)]
		public override string toString()
		{
			// action, reason and timeStamp are inherited fields.
			return new java.lang.StringBuilder().append("CreateNodeFailedEvent(action:").append(this.action).append(", reason:").append(this.reason).append(", timeStamp: ").append(this.timeStamp).append(")").toString();
		}
	}
}
