/*
 * Records that an unblock-properties action failed, keeping the action, a reason and a timestamp
 * in the DefaultFailEvent base. The constructors only forward to that base, equals adds an
 * interface check, and toString prints the inherited fields.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using Reason = es.quatavan.welvinia.melbevan.ameli.content.Reason;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
	[Implements(new string[]{"es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockPropertiesFailedEvent"})]
	public class DefaultUnblockPropertiesFailedEvent : DefaultFailEvent, UnblockPropertiesFailedEvent
	{
		[LineNumberTable(new byte[]{
			31, 166
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultUnblockPropertiesFailedEvent() : base()
		{
		}

		[LineNumberTable(new byte[]{
			66, 137
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultUnblockPropertiesFailedEvent(long timeStamp, UnblockPropertiesEvent action, Reason reason) : base(timeStamp, action, reason)
		{
		}

		// Omits the timestamp and leaves it to the base constructor.
		[LineNumberTable(new byte[]{
			48, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultUnblockPropertiesFailedEvent(UnblockPropertiesEvent action, Reason reason) : base(action, reason)
		{
		}

		[LineNumberTable((ushort)138)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			// The test is against the interface, so null or any object that does not implement it
			// yields false before base.equals runs.
			return @object is UnblockPropertiesFailedEvent && base.equals(@object);
		}

		[LineNumberTable((ushort)149)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Fields print in the order action, reason, timeStamp; a timestamp of 42 ends the text
			// with ", timeStamp:42)".
			return new StringBuilder().append("UnblockPropertiesFailedEvent(action:").append(action).append(", reason:").append(reason).append(", timeStamp:").append(this.timeStamp).append(")").toString();
		}
	}
}
