/*
 * Records an agent entering a federation, with no fields beyond AgentFederationEvent, and carries
 * the MELBEVANActionEvent marker. Its constructors copy another event of this class or pass
 * explicit values to the base.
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
	public class EnterAgentFederationEvent : AgentFederationEvent, MELBEVANActionEvent, MELBEVANEvent
	{
		[LineNumberTable(new byte[]
		{
			77,
			135
		})]
		public EnterAgentFederationEvent(EnterAgentFederationEvent @event)
			: base(@event)
		{
		}

		[LineNumberTable(new byte[]
		{
			31,
			134
		})]
		public EnterAgentFederationEvent()
		{
		}

		[LineNumberTable(new byte[]
		{
			48,
			139
		})]
		public EnterAgentFederationEvent(long timeStamp, string platform, string federation, string agent)
			: base(timeStamp, platform, federation, agent)
		{
		}

		// Without a time stamp argument, the base receives the current time in milliseconds.
		[LineNumberTable(new byte[]
		{
			65,
			142
		})]
		public EnterAgentFederationEvent(string platform, string federation, string agent)
			: base(java.lang.System.currentTimeMillis(), platform, federation, agent)
		{
		}
	}
}
