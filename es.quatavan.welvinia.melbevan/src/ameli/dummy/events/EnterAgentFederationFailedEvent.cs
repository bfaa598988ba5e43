/*
 * Records a failed attempt by an agent to enter a federation, adding no fields to
 * AgentFederationEvent and carrying the MELBEVANFailedEvent marker. It is built from the attempt,
 * from explicit values, or from another failure event.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.common.events;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.events
{
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.common.events.MELBEVANFailedEvent"
	})]
	public class EnterAgentFederationFailedEvent : AgentFederationEvent, MELBEVANFailedEvent, MELBEVANEvent
	{
		[LineNumberTable(new byte[]
		{
			94,
			105,
			139
		})]
		public EnterAgentFederationFailedEvent(EnterAgentFederationEvent action)
			: base(action)
		{
			// The time copied from the attempt is replaced by this event's creation time.
			base.timeStamp = java.lang.System.currentTimeMillis();
		}

		[LineNumberTable(new byte[]
		{
			29,
			134
		})]
		public EnterAgentFederationFailedEvent()
		{
		}

		[LineNumberTable(new byte[]
		{
			46,
			139
		})]
		public EnterAgentFederationFailedEvent(long timeStamp, string platform, string federation, string agent)
			: base(timeStamp, platform, federation, agent)
		{
		}

		// Calls the base's three-argument constructor, which receives no time stamp from here;
		// what time this event carries is decided there.
		[LineNumberTable(new byte[]
		{
			64,
			137
		})]
		public EnterAgentFederationFailedEvent(string platform, string federation, string agent)
			: base(platform, federation, agent)
		{
		}

		[LineNumberTable(new byte[]
		{
			79,
			135
		})]
		public EnterAgentFederationFailedEvent(EnterAgentFederationFailedEvent @event)
			: base(@event)
		{
		}
	}
}
