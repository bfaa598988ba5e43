/*
 * Result event for a completed unblock-properties action, shaped like the agent-properties variant
 * but typed to UnblockPropertiesEvent. State sits in DefaultResultEvent, and this class only
 * forwards constructors, gates equality and formats output.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
	[Implements(new string[]{"es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockedPropertiesEvent"})]
	public class DefaultUnblockedPropertiesEvent : DefaultResultEvent, UnblockedPropertiesEvent
	{
		[LineNumberTable(new byte[]{
			29, 166
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultUnblockedPropertiesEvent() : base()
		{
		}

		// Hands the caller's timestamp straight to the base together with the action.
		[LineNumberTable(new byte[]{
			57, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultUnblockedPropertiesEvent(long timeStamp, UnblockPropertiesEvent action) : base(timeStamp, action)
		{
		}

		[LineNumberTable(new byte[]{
			42, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultUnblockedPropertiesEvent(UnblockPropertiesEvent action) : base(action)
		{
		}

		[LineNumberTable((ushort)129)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			// Only objects implementing UnblockedPropertiesEvent reach base.equals; null
			// short-circuits to false.
			return @object is UnblockedPropertiesEvent && base.equals(@object);
		}

		[LineNumberTable((ushort)140)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// The action is printed through its own toString, then the timestamp, giving e.g.
			// "UnblockedPropertiesEvent(action:..., timeStamp:7)".
			return new StringBuilder().append("UnblockedPropertiesEvent(action:").append(action).append(", timeStamp:").append(this.timeStamp).append(")").toString();
		}
	}
}
