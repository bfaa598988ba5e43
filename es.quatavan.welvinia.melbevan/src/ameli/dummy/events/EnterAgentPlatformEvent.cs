/*
 * Records an agent entering a platform, with only the platform, agent and time stamp held by
 * AgentPlatformEvent. It carries the MELBEVANActionEvent marker and adds no behaviour of its own.
 */
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.common.events;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.events
{
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent"
	})]
	public class EnterAgentPlatformEvent : AgentPlatformEvent, MELBEVANActionEvent, MELBEVANEvent
	{
		[LineNumberTable(new byte[]
		{
			72,
			135
		})]
		public EnterAgentPlatformEvent(EnterAgentPlatformEvent @event)
			: base(@event)
		{
		}

		[LineNumberTable(new byte[]
		{
			30,
			134
		})]
		public EnterAgentPlatformEvent()
		{
		}

		[LineNumberTable(new byte[]
		{
			46,
			137
		})]
		public EnterAgentPlatformEvent(long timeStamp, string platform, string agent)
			: base(timeStamp, platform, agent)
		{
		}

		// Passes the current time in milliseconds to the base when the caller gives no time stamp.
		[LineNumberTable(new byte[]
		{
			60,
			141
		})]
		public EnterAgentPlatformEvent(string platform, string agent)
			: base(java.lang.System.currentTimeMillis(), platform, agent)
		{
		}
	}
}
