/*
 * Defines a sub-performative-structure event type with no fields of its own. Every constructor
 * forwards to the base, so equality, hashing and text are inherited. Besides its own copy
 * constructor, one constructor takes the wider performative structure event type and passes it to
 * the base.
 */
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class StartedPerformativeStructureEvent : SubPerformativeStructureMonitorEvent
	{
		/// <summary>
		/// Both conversation attributes go to the base unchanged, the structure reference first and
		/// this event's own attribute second.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			46,
			239,
			73
		})]
		public StartedPerformativeStructureEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, ConversationAttribute myConversationAttribute) : base(timeStamp, platform, federation, eInstitution, performativeStructureRef, myConversationAttribute)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			22,
			134
		})]
		public StartedPerformativeStructureEvent() : base()
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			68,
			135
		})]
		public StartedPerformativeStructureEvent(StartedPerformativeStructureEvent @event) : base(@event)
		{
		}
		/// <summary>
		/// The parameter is the wider performative structure event, not the base type, and the base
		/// constructor receives it as it is.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			82,
			135
		})]
		public StartedPerformativeStructureEvent(PerformativeStructureMonitorEvent @event) : base(@event)
		{
		}
	}
}
