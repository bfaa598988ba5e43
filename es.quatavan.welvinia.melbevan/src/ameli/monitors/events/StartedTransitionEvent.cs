/*
 * Defines a conversation event type with no fields of its own, where the conversation attribute
 * given to the base is the transition. Each constructor only forwards its arguments, so equality,
 * hashing and text are inherited.
 */
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class StartedTransitionEvent : ConversationEvent
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			47,
			239,
			73
		})]
		public StartedTransitionEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, ConversationAttribute transition) : base(timeStamp, platform, federation, eInstitution, performativeStructureRef, transition)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			23,
			166
		})]
		public StartedTransitionEvent() : base()
		{
		}
		/// <summary>
		/// Only another event of this type can be the source, and all copying happens in the
		/// conversation event base.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			66,
			135
		})]
		public StartedTransitionEvent(StartedTransitionEvent @event) : base(@event)
		{
		}
	}
}
