/*
 * Conversation transition event for accessing scenes, carrying a ConversationAttribute and a
 * timestamp kept by DefaultConversationEvent. The constructors forward to that base, equals adds a
 * check for the AccessScenesEvent interface, and toString renders both fields.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	[Implements(new string[]{"es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.AccessScenesEvent"})]
	public class DefaultAccessScenesEvent : DefaultConversationEvent, AccessScenesEvent
	{
		[LineNumberTable(new byte[]{
			31, 134
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultAccessScenesEvent() : base()
		{
		}

		[LineNumberTable(new byte[]{
			62, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultAccessScenesEvent(long timeStamp, ConversationAttribute conversation) : base(timeStamp, conversation)
		{
		}

		// Takes only the conversation and leaves the timestamp to the base constructor.
		[LineNumberTable(new byte[]{
			45, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultAccessScenesEvent(ConversationAttribute conversation) : base(conversation)
		{
		}

		[LineNumberTable((ushort)134)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			// Null and objects that do not implement AccessScenesEvent return false; base.equals
			// decides the rest.
			return @object is AccessScenesEvent && base.equals(@object);
		}

		[LineNumberTable((ushort)145)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// The separator here is ", timeStamp: " with a trailing space, so output reads e.g.
			// "..., timeStamp: 5)", unlike the system events.
			return new StringBuilder().append("AccessScenesEvent(conversation:").append(conversation).append(", timeStamp: ").append(this.timeStamp).append(")").toString();
		}
	}
}
